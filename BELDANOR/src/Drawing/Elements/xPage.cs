using System;
using System.Globalization;
using BELDANOR.Enums;
using BELDANOR.Helper;

namespace BELDANOR.Drawing.Elements
{
    /// <summary>
    /// The settings of the page open in the designer (Designer.DefaultPage), stored as the page's
    /// xPage record: X01 snap grid, X02 scale (canvas units per page unit), X03 height, X04 width,
    /// X05 unit, X06 component docks shown, X07 background, X08 to X13 which lists the component
    /// info boxes show (datapoints, wires, interfaces, articles, additional articles, ports).
    /// </summary>
    public class xPage
    {
        public xPage()
        {
            Name = "";
            Snap = 5;
            Scale = 1;
            Height = 1123;
            Width = 1587;
            Unit = Units.mm;
            Dock = true;
            Background = "";
            InfoDatapoints = true;
            InfoWires = true;
            InfoInterfaces = true;
            InfoArticles = true;
            InfoAdditionalArticles = true;
            InfoPorts = true;
        }

        public xPage(BELDANOR.Sql.SqlElement sql) : this()
        {
            Name = sql.Name;
            if (sql.X01 != "") Snap = double.Parse(sql.X01, CultureInfo.InvariantCulture);
            if (sql.X02 != "") Scale = double.Parse(sql.X02, CultureInfo.InvariantCulture);
            if (sql.X03 != "") Height = double.Parse(sql.X03, CultureInfo.InvariantCulture);
            if (sql.X04 != "") Width = double.Parse(sql.X04, CultureInfo.InvariantCulture);
            Unit = UnitSerializer.Deserialize(sql.X05);
            Dock = sql.X06 != "0";
            Background = sql.X07;
            InfoDatapoints = sql.X08 != "0";
            InfoWires = sql.X09 != "0";
            InfoInterfaces = sql.X10 != "0";
            InfoArticles = sql.X11 != "0";
            InfoAdditionalArticles = sql.X12 != "0";
            InfoPorts = sql.X13 != "0";
        }

        public string Name { get; set; }
        public double Snap { get; set; }
        public double Scale { get; set; }
        public double Height { get; set; }
        public double Width { get; set; }
        public Units Unit { get; set; }
        public bool Dock { get; set; }
        public string Background { get; set; }
        public bool InfoDatapoints { get; set; }
        public bool InfoWires { get; set; }
        public bool InfoInterfaces { get; set; }
        public bool InfoArticles { get; set; }
        public bool InfoAdditionalArticles { get; set; }
        public bool InfoPorts { get; set; }

        public BELDANOR.Sql.SqlElement GetSql(Guid pid)
        {
            return new BELDANOR.Sql.SqlElement
            {
                Type = xType.xPage,
                Pid = pid,
                Name = Name,
                X01 = Snap.ToString(CultureInfo.InvariantCulture),
                X02 = Scale.ToString(CultureInfo.InvariantCulture),
                X03 = Height.ToString(CultureInfo.InvariantCulture),
                X04 = Width.ToString(CultureInfo.InvariantCulture),
                X05 = UnitSerializer.Serialize(Unit),
                X06 = Dock ? "1" : "0",
                X07 = Background,
                X08 = InfoDatapoints ? "1" : "0",
                X09 = InfoWires ? "1" : "0",
                X10 = InfoInterfaces ? "1" : "0",
                X11 = InfoArticles ? "1" : "0",
                X12 = InfoAdditionalArticles ? "1" : "0",
                X13 = InfoPorts ? "1" : "0",
            };
        }
    }
}
