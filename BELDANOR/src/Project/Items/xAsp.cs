using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.References;
using BELDANOR.Sql;

namespace BELDANOR.Project.Items
{
    /// <summary>
    /// A station (ASP/ISP): its keys and its own title block, which pages below take before the project's.
    /// </summary>
    public class xAsp : xItemBase
    {
        public xAsp() : base(xItem.xAsp, null) { }
        public xAsp(IItem parent) : base(xItem.xAsp, parent) { }
        public xAsp(IItem parent, SqlItem item) : base(xItem.xAsp, parent, item) { }

        protected override Dictionary<string, string> Columns => new Dictionary<string, string>
        {
            ["Key"] = "X00",
            ["PropertyKey"] = "X10",
            ["PropertyDescription"] = "X11",
            ["BuildingKey"] = "X12",
            ["BuildingDescription"] = "X13",
            ["LocationKey"] = "X14",
            ["LocationDescription"] = "X15",
            ["CpuKey"] = "X16",
            ["CpuDescription"] = "X17",
            ["WireStart"] = "X29",
            ["Creator"] = "X30",
            ["Client"] = "X31",
            ["Project"] = "X32",
            ["Commission"] = "X33",
            ["DrawingNumber"] = "X34",
            ["Notice"] = "X35",
            ["CreatorName"] = "X36",
            ["CreatorDate"] = "X37",
            ["InspectorName"] = "X38",
            ["InspectorDate"] = "X39",
            ["Revision1"] = "X40",
            ["Revision1Date"] = "X41",
            ["Revision1Name"] = "X42",
            ["Revision2"] = "X43",
            ["Revision2Date"] = "X44",
            ["Revision2Name"] = "X45",
            ["Revision3"] = "X46",
            ["Revision3Date"] = "X47",
            ["Revision3Name"] = "X48",
            ["Image1"] = "X49",
            ["Image2"] = "X50",
            ["Image3"] = "X51"
        };

        private string _key = "";
        public string Key { get => _key; set => Set(ref _key, value); }
        private string _propertyKey = "";
        public string PropertyKey { get => _propertyKey; set => Set(ref _propertyKey, value); }
        private string _propertyDescription = "";
        public string PropertyDescription { get => _propertyDescription; set => Set(ref _propertyDescription, value); }
        private string _buildingKey = "";
        public string BuildingKey { get => _buildingKey; set => Set(ref _buildingKey, value); }
        private string _buildingDescription = "";
        public string BuildingDescription { get => _buildingDescription; set => Set(ref _buildingDescription, value); }
        private string _locationKey = "";
        public string LocationKey { get => _locationKey; set => Set(ref _locationKey, value); }
        private string _locationDescription = "";
        public string LocationDescription { get => _locationDescription; set => Set(ref _locationDescription, value); }
        private string _cpuKey = "";
        public string CpuKey { get => _cpuKey; set => Set(ref _cpuKey, value); }
        private string _cpuDescription = "";
        public string CpuDescription { get => _cpuDescription; set => Set(ref _cpuDescription, value); }
        private string _wireStart = "";
        public string WireStart { get => _wireStart; set => Set(ref _wireStart, value); }
        private string _creator = "";
        public string Creator { get => _creator; set => Set(ref _creator, value); }
        private string _client = "";
        public string Client { get => _client; set => Set(ref _client, value); }
        private string _project = "";
        public string Project { get => _project; set => Set(ref _project, value); }
        private string _commission = "";
        public string Commission { get => _commission; set => Set(ref _commission, value); }
        private string _drawingNumber = "";
        public string DrawingNumber { get => _drawingNumber; set => Set(ref _drawingNumber, value); }
        private string _notice = "";
        public string Notice { get => _notice; set => Set(ref _notice, value); }
        private string _creatorName = "";
        public string CreatorName { get => _creatorName; set => Set(ref _creatorName, value); }
        private string _creatorDate = "";
        public string CreatorDate { get => _creatorDate; set => Set(ref _creatorDate, value); }
        private string _inspectorName = "";
        public string InspectorName { get => _inspectorName; set => Set(ref _inspectorName, value); }
        private string _inspectorDate = "";
        public string InspectorDate { get => _inspectorDate; set => Set(ref _inspectorDate, value); }
        private string _revision1 = "";
        public string Revision1 { get => _revision1; set => Set(ref _revision1, value); }
        private string _revision1Date = "";
        public string Revision1Date { get => _revision1Date; set => Set(ref _revision1Date, value); }
        private string _revision1Name = "";
        public string Revision1Name { get => _revision1Name; set => Set(ref _revision1Name, value); }
        private string _revision2 = "";
        public string Revision2 { get => _revision2; set => Set(ref _revision2, value); }
        private string _revision2Date = "";
        public string Revision2Date { get => _revision2Date; set => Set(ref _revision2Date, value); }
        private string _revision2Name = "";
        public string Revision2Name { get => _revision2Name; set => Set(ref _revision2Name, value); }
        private string _revision3 = "";
        public string Revision3 { get => _revision3; set => Set(ref _revision3, value); }
        private string _revision3Date = "";
        public string Revision3Date { get => _revision3Date; set => Set(ref _revision3Date, value); }
        private string _revision3Name = "";
        public string Revision3Name { get => _revision3Name; set => Set(ref _revision3Name, value); }
        private string _image1 = "";
        public string Image1 { get => _image1; set => Set(ref _image1, value); }
        private string _image2 = "";
        public string Image2 { get => _image2; set => Set(ref _image2, value); }
        private string _image3 = "";
        public string Image3 { get => _image3; set => Set(ref _image3, value); }
    }
}
