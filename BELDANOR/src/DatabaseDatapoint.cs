/*
 * Holds one datapoint's fields, mostly strings plus a Hidden flag, and converts them between a
 * "datapoint" XML element, a Classes.Datapoint, an ExcelDatapoint and this object. ComponentID and
 * MakroID are copied unchanged by every conversion. Only the parameterless constructor creates a
 * new identity, a GUID string; every other constructor keeps the source's DatapointID. PageID
 * starts empty in every constructor, and the save methods take the page from their argument. Each
 * constructor sets Modul_Info to empty, and XSave never writes it.
 */
using System;
using BELDANOR.Classes;
using System.Xml.Linq;

namespace BELDANOR
{
    public class DatabaseDatapoint
    {
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string DatapointID { get; set; }
        public string Type { get; set; }
        public string Communication { get; set; }
        public string Key { get; set; }
        public string Counter { get; set; }
        public string Signal { get; set; }
        public string LVB { get; set; }
        public string Function { get; set; }
        public string FunctionShort { get; set; }
        public string FunctionLong { get; set; }
        public string Note { get; set; }
        public string Comment { get; set; }
        public string Mark { get; set; }
        public string Function_Source { get; set; }
        public string Function_Name { get; set; }
        public string Function_Note { get; set; }
        public string Modul_Info { get; set; }
        /// <summary>
        /// Kept in XML as "true" or "false"; only the exact lowercase "true" reads back as true.
        /// </summary>
        public bool Hidden { get; set; }
        public string MakroID { get; set; }
        /// <summary>
        /// This is the only field whose XML attribute may be missing; the XElement constructor
        /// falls back to the empty string.
        /// </summary>
        public string Option { get; set; }
        /// <summary>
        /// Defaults for a new datapoint: Key and Counter are "?", Type is "BI", Communication is
        /// "IO" and Function_Source is "Local". All other strings are empty, so XSave can write the
        /// datapoint straight away.
        /// </summary>
        public DatabaseDatapoint()
        {
            // Each new instance gets a distinct ID. Copies made through the other constructors
            // reuse the source's ID, so a copy and its source share one.
            DatapointID = Guid.NewGuid().ToString();
            MakroID = "";
            ComponentID = "";
            PageID = "";
            Key = "?";
            Counter = "?";
            Function = "";
            FunctionShort = "";
            FunctionLong = "";
            Comment = "";
            Note = "";
            LVB = "";
            Type = "BI";
            Communication = "IO";
            Signal = "";
            Mark = "";
            Function_Name = "";
            Function_Source = "Local";
            Function_Note = "";
            Modul_Info = "";
            Hidden = false;
            Option = "";
        }
        /// <summary>
        /// Every attribute read without a null check must exist on the element, since .Value on the
        /// null returned for a missing attribute throws NullReferenceException; "option" is the one
        /// optional attribute.
        /// </summary>
        public DatabaseDatapoint(XElement _xElement)
        {
            PageID = "";
            DatapointID = _xElement.Attribute("id").Value;
            ComponentID = _xElement.Attribute("component").Value;
            MakroID = _xElement.Attribute("macro").Value;
            Type = _xElement.Attribute("type").Value;
            Communication = _xElement.Attribute("communication").Value;
            Key = _xElement.Attribute("key").Value;
            Counter = _xElement.Attribute("counter").Value;
            Signal = _xElement.Attribute("signal").Value;
            LVB = _xElement.Attribute("lvb").Value;
            Function = _xElement.Attribute("function").Value;
            FunctionShort = _xElement.Attribute("functionshort").Value;
            FunctionLong = _xElement.Attribute("functionlong").Value;
            Mark = _xElement.Attribute("mark").Value;
            Note = _xElement.Attribute("note").Value;
            Comment = _xElement.Attribute("comment").Value;
            Function_Source = _xElement.Attribute("function_source").Value;
            Function_Name = _xElement.Attribute("function_name").Value;
            Function_Note = _xElement.Attribute("function_note").Value;
            // Any text other than exactly "true", including "True", gives false.
            Hidden = _xElement.Attribute("hidden").Value == "true" ? true : false;
            // mark is read a second time with the same result as above, so Mark ends up the same
            // either way.
            Mark = _xElement.Attribute("mark").Value;
            Option = "";
            // The null check lets elements without an option attribute load with Option empty
            // instead of throwing.
            if (_xElement.Attribute("option") != null)
            {
                Option = _xElement.Attribute("option").Value;
            }
            // Modul_Info has no XML attribute, so it is always empty after loading.
            Modul_Info = "";
        }
        /// <summary>
        /// Writes every attribute the XElement constructor reads, so the output loads back.
        /// reference, switch, medium, unit and the amev_* attributes are always written empty, and
        /// PageID and Modul_Info are not written.
        /// </summary>
        public XElement XSave()
        {
            XElement vResult = new XElement("datapoint");
            vResult.Add(new XAttribute("id", DatapointID));
            vResult.Add(new XAttribute("component", ComponentID));
            vResult.Add(new XAttribute("macro", MakroID));
            vResult.Add(new XAttribute("reference", ""));
            vResult.Add(new XAttribute("type", Type));
            vResult.Add(new XAttribute("communication", Communication));
            vResult.Add(new XAttribute("key", Key));
            vResult.Add(new XAttribute("counter", Counter));
            vResult.Add(new XAttribute("signal", Signal));
            vResult.Add(new XAttribute("lvb", LVB));
            vResult.Add(new XAttribute("switch", ""));
            vResult.Add(new XAttribute("medium", ""));
            vResult.Add(new XAttribute("unit", ""));
            vResult.Add(new XAttribute("function", Function));
            vResult.Add(new XAttribute("functionshort", FunctionShort));
            vResult.Add(new XAttribute("functionlong", FunctionLong));
            vResult.Add(new XAttribute("note", Note));
            vResult.Add(new XAttribute("comment", Comment));
            vResult.Add(new XAttribute("mark", Mark));
            vResult.Add(new XAttribute("option", Option));
            // Lowercase text matches the exact comparison in the XElement constructor.
            vResult.Add(new XAttribute("hidden", Hidden ? "true" : "false"));
            vResult.Add(new XAttribute("function_source", Function_Source));
            vResult.Add(new XAttribute("function_name", Function_Name));
            vResult.Add(new XAttribute("function_note", Function_Note));
            vResult.Add(new XAttribute("amev_source", ""));
            vResult.Add(new XAttribute("amev_name", ""));
            vResult.Add(new XAttribute("amev_note", ""));
            return vResult;
        }

        /// <summary>
        /// Copies the fields of a Classes.Datapoint, including its DatapointID, so no new GUID is
        /// made; PageID and Modul_Info are reset to empty.
        /// </summary>
        public DatabaseDatapoint(Datapoint datapoint)
        {
            DatapointID = datapoint.DatapointID;
            MakroID = datapoint.MakroID;
            ComponentID = datapoint.ComponentID;
            PageID = "";
            Key = datapoint.Key;
            Counter = datapoint.Counter;
            Function = datapoint.Function;
            FunctionShort = datapoint.FunctionShort;
            FunctionLong = datapoint.FunctionLong;
            Comment = datapoint.Comment;
            Note = datapoint.Note;
            LVB = datapoint.LVB;
            Type = datapoint.Type;
            Communication = datapoint.Communication;
            Signal = datapoint.Signal;
            Mark = datapoint.Mark;
            Function_Name = datapoint.Function_Name;
            Function_Source = datapoint.Function_Source;
            Function_Note = datapoint.Function_Note;
            Modul_Info = "";
            Hidden = datapoint.Hidden;
            Option = datapoint.Option;
        }
        /// <summary>
        /// The PageID parameter hides the property, so the result gets the argument. Modul_Info is
        /// passed as empty, not as this object's value.
        /// </summary>
        public Datapoint DefaultSave(string PageID)
        {
            return new Datapoint()
            {
                PageID = PageID,
                DatapointID = DatapointID,
                MakroID = MakroID,
                ComponentID = ComponentID,
                Key = Key,
                Counter = Counter,
                Function = Function,
                FunctionShort = FunctionShort,
                FunctionLong = FunctionLong,
                Comment = Comment,
                Note = Note,
                LVB = LVB,
                Type = Type,
                Communication = Communication,
                Signal = Signal,
                Mark = Mark,
                Function_Name = Function_Name,
                Function_Source = Function_Source,
                Function_Note = Function_Note,
                Modul_Info = "",
                Hidden = Hidden,
                Option = Option
            };
        }

        /// <summary>
        /// Same mapping as the Classes.Datapoint constructor, reading from an ExcelDatapoint
        /// instead.
        /// </summary>
        public DatabaseDatapoint(ExcelDatapoint datapoint)
        {
            DatapointID = datapoint.DatapointID;
            MakroID = datapoint.MakroID;
            ComponentID = datapoint.ComponentID;
            PageID = "";
            Key = datapoint.Key;
            Counter = datapoint.Counter;
            Function = datapoint.Function;
            FunctionShort = datapoint.FunctionShort;
            FunctionLong = datapoint.FunctionLong;
            Comment = datapoint.Comment;
            Note = datapoint.Note;
            LVB = datapoint.LVB;
            Type = datapoint.Type;
            Communication = datapoint.Communication;
            Signal = datapoint.Signal;
            Mark = datapoint.Mark;
            Function_Name = datapoint.Function_Name;
            Function_Source = datapoint.Function_Source;
            Function_Note = datapoint.Function_Note;
            Modul_Info = "";
            Hidden = datapoint.Hidden;
            Option = datapoint.Option;
        }
        /// <summary>
        /// Copies the same fields as DefaultSave into an ExcelDatapoint with the PageID argument,
        /// but leaves Modul_Info unset, so it keeps whatever ExcelDatapoint starts with.
        /// </summary>
        public ExcelDatapoint ExcelSave(string PageID)
        {
            return new ExcelDatapoint()
            {
                PageID = PageID,
                ComponentID = ComponentID,
                DatapointID = DatapointID,
                MakroID = MakroID,
                Key = Key,
                Counter = Counter,
                Function = Function,
                FunctionShort = FunctionShort,
                FunctionLong = FunctionLong,
                LVB = LVB,
                Type = Type,
                Communication = Communication,
                Signal = Signal,
                Function_Name = Function_Name,
                Function_Source = Function_Source,
                Comment = Comment,
                Note = Note,
                Mark = Mark,
                Hidden = Hidden,
                Function_Note = Function_Note,
                Option = Option
            };
        }
    }
}
