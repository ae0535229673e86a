using MahApps.Metro.Controls;
using MahApps.Metro.IconPacks;
using BELDANOR.Propertygrid;
using BELDANOR.QUAVOLIA;
using BELDANOR.QUAVOLIA.References;
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json.Serialization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Represents an article associated with components and pages in the system.
    /// Implements <see cref="INotifyPropertyChanged"/> for data binding support.
    /// </summary>
    public class Article : INotifyPropertyChanged
    {
        #region Foreign Keys
        /// <summary>
        /// Unique identifier of the page this article belongs to.
        /// </summary>
        public string PageID { get; set; }

        /// <summary>
        /// Unique identifier of the associated component.
        /// </summary>
        public string ComponentID { get; set; }
        #endregion

        #region Primary Key

        /// <summary>
        /// Unique primary key for the article.
        /// </summary>
        public string ArticleID { get; set; }

        #endregion

        #region Private Fields

        /// <summary>
        /// These are the backing fields for the notifying properties. Each setter compares with !=
        /// (ordinal string equality) and raises PropertyChanged only on a real change, so assigning
        /// the same value twice notifies once.
        /// </summary>
        private string name;
        private string description;
        private string manufacturer_Long;
        private string manufacturer_Short;
        private string supplier;
        private string group;
        private string eAN;
        private string orderNumber;
        private string unit;
        /// <summary>
        /// Quantity is kept as text. RefSave turns it into a number and falls back to 0 when
        /// parsing fails.
        /// </summary>
        private string quantity;
        /// <summary>
        /// false by default, and saved as "TRUE" or "FALSE".
        /// </summary>
        private bool onSite;
        private string tender_Short;
        private string tender_Long;
        private string tender_Group;
        private string tender_Type;
        private string mark;
        private string note;

        private string comment;
        /// <summary>
        /// The four File_Function and File_Path pairs are kept as parallel fields numbered 1 to 4.
        /// Each pair is saved and loaded under attribute names matching its property names.
        /// </summary>
        private string file_Function_1;
        private string file_Path_1;
        private string file_Function_2;
        private string file_Path_2;
        private string file_Function_3;
        private string file_Path_3;
        private string file_Function_4;
        private string file_Path_4;
        /// <summary>
        /// The free fields FX1 to FX15 round-trip through XML under the same names and map to
        /// ArticleFX1 to ArticleFX15 in RefSave.
        /// </summary>
        private string fX1;
        private string fX2;
        private string fX3;
        private string fX4;
        private string fX5;
        private string fX6;
        private string fX7;
        private string fX8;
        private string fX9;
        private string fX10;
        private string fX11;
        private string fX12;
        private string fX13;
        private string fX14;
        private string fX15;
        #endregion

        #region Properties

        /// <summary>
        /// Name of the article.
        /// </summary>
        public string Name { get => name; set { if (name != value) { name = value; OnPropertyChanged("Name"); } } }

        /// <summary>
        /// Detailed description of the article.
        /// </summary>
        public string Description { get => description; set { if (description != value) { description = value; OnPropertyChanged("Description"); } } }

        /// <summary>
        /// Manufacturer long name of the article.
        /// </summary>
        public string Manufacturer_Long { get => manufacturer_Long; set { if (manufacturer_Long != value) { manufacturer_Long = value; OnPropertyChanged("Manufacturer_Long"); } } }

        /// <summary>
        /// Manufacturer short name of the article.
        /// </summary>
        public string Manufacturer_Short { get => manufacturer_Short; set { if (manufacturer_Short != value) { manufacturer_Short = value; OnPropertyChanged("Manufacturer_Short"); } } }

        /// <summary>
        /// Supplier of the article.
        /// </summary>
        public string Supplier { get => supplier; set { if (supplier != value) { supplier = value; OnPropertyChanged("Supplier"); } } }

        /// <summary>
        /// Group classification of the article. E.G Electro, Mechanical etc
        /// </summary>
        public string Group { get => group; set { if (group != value) { group = value; OnPropertyChanged("Group"); } } }

        /// <summary>
        /// EAN number of the article.
        /// </summary>
        public string EAN { get => eAN; set { if (eAN != value) { eAN = value; OnPropertyChanged("EAN"); } } }

        /// <summary>
        /// Order number of the article.
        /// </summary>
        public string OrderNumber { get => orderNumber; set { if (orderNumber != value) { orderNumber = value; OnPropertyChanged("OrderNumber"); } } }

        /// <summary>
        /// Unit of quantity used for measurement.
        /// </summary>
        public string Unit { get => unit; set { if (unit != value) { unit = value; OnPropertyChanged("Unit"); } } }

        /// <summary>
        /// Quantity required of the article.
        /// Numeric quantity with unit.
        /// </summary>
        public string Quantity { get => quantity; set { if (quantity != value) { quantity = value; OnPropertyChanged("Quantity"); } } }

        /// <summary>
        /// Indicates if the article is available on site. 
        /// The m² of a room will be calculated for onsite articles.
        /// </summary>
        public bool OnSite { get => onSite; set { if (onSite != value) { onSite = value; OnPropertyChanged("OnSite"); } } }

        /// <summary>
        /// Short tender text for reports.
        /// </summary>
        public string Tender_Short { get => tender_Short; set { if (tender_Short != value) { tender_Short = value; OnPropertyChanged("Tender_Short"); } } }

        /// <summary>
        /// Long tender text for comprehensive reports. 
        /// Describes in detail what the service or task to be performed is.
        /// </summary>
        public string Tender_Long { get => tender_Long; set { if (tender_Long != value) { tender_Long = value; OnPropertyChanged("Tender_Long"); } } }

        /// <summary>
        /// Tender group for catalog based classification. (Order, Align etc)
        /// </summary>
        public string Tender_Group { get => tender_Group; set { if (tender_Group != value) { tender_Group = value; OnPropertyChanged("Tender_Group"); } } }

        /// <summary>
        /// Tender type classification. (Thematic, Functional etc)
        /// </summary>
        public string Tender_Type { get => tender_Type; set { if (tender_Type != value) { tender_Type = value; OnPropertyChanged("Tender_Type"); } } }

        /// <summary>
        /// User who created the record.
        /// </summary>
        public string Creator { get; set; }

        /// <summary>
        /// Date of creation of the record.
        /// </summary>
        public string CreatorDate { get; set; }

        /// <summary>
        /// User who edited the record.
        /// </summary>
        public string Editor { get; set; }

        /// <summary>
        /// Date of last edit of the record.
        /// </summary>
        public string EditorDate { get; set; }

        /// <summary>
        /// Mark associated with the article.
        /// </summary>
        public string Mark { get => mark; set { if (mark != value) { mark = value; OnPropertyChanged("Mark"); } } }

        /// <summary>
        /// Custom note associated with the article.
        /// </summary>
        public string Note { get => note; set { if (note != value) { note = value; OnPropertyChanged("Note"); } } }

        /// <summary>
        /// Comment or remark about the article.
        /// </summary>
        public string Comment { get => comment; set { if (comment != value) { comment = value; OnPropertyChanged("Comment"); } } }

        /// <summary>
        /// Again we use the makro ID identfier to 
        /// identify the series of articles that are part of a makro series. 
        /// Especially Electrically makros will have a unique ID to identify the makro
        /// </summary>
        public string MakroID { get; set; }

        /// <summary>
        /// Again an ID to link additional services that linked to this article
        /// For example electrical backbox for a light or sensor.
        /// </summary>
        public string LinkID { get; set; }

        /// <summary>
        /// File function 1 identifier.
        /// </summary>
        public string File_Function_1 { get => file_Function_1; set { if (file_Function_1 != value) { file_Function_1 = value; OnPropertyChanged("File_Function_1"); } } }

        /// <summary>
        /// File path 1 of the article file. Used only to save the File-Path in case the function is loaded e.g. PDF.
        /// </summary>
        public string File_Path_1 { get => file_Path_1; set { if (file_Path_1 != value) { file_Path_1 = value; OnPropertyChanged("File_Path_1"); } } }

        /// <summary>
        /// File function 2 identifier.
        /// </summary>
        public string File_Function_2 { get => file_Function_2; set { if (file_Function_2 != value) { file_Function_2 = value; OnPropertyChanged("File_Function_2"); } } }

        /// <summary>
        /// File path 2 of the article file. Used only to save the File-Path in case the function is loaded e.g. PDF.
        /// </summary>
        public string File_Path_2 { get => file_Path_2; set { if (file_Path_2 != value) { file_Path_2 = value; OnPropertyChanged("File_Path_2"); } } }

        /// <summary>
        /// File function 3 identifier.
        /// </summary>
        public string File_Function_3 { get => file_Function_3; set { if (file_Function_3 != value) { file_Function_3 = value; OnPropertyChanged("File_Function_3"); } } }

        /// <summary>
        /// File path 3 of the article file. Used only to save the File-Path in case the function is loaded e.g. PDF.
        /// </summary>
        public string File_Path_3 { get => file_Path_3; set { if (file_Path_3 != value) { file_Path_3 = value; OnPropertyChanged("File_Path_3"); } } }

        /// <summary>
        /// File function 4 identifier.
        /// </summary>
        public string File_Function_4 { get => file_Function_4; set { if (file_Function_4 != value) { file_Function_4 = value; OnPropertyChanged("File_Function_4"); } } }

        /// <summary>
        /// File path 4 of the article file. Used only to save the File-Path in case the function is loaded e.g. PDF.
        /// </summary>
        public string File_Path_4 { get => file_Path_4; set { if (file_Path_4 != value) { file_Path_4 = value; OnPropertyChanged("File_Path_4"); } } }

        /// <summary>
        /// Free field 1 for additional data.
        /// </summary>
        public string FX1 { get => fX1; set { if (fX1 != value) { fX1 = value; OnPropertyChanged("FX1"); } } }

        /// <summary>
        /// Free field 2 for additional data.
        /// </summary>
        public string FX2 { get => fX2; set { if (fX2 != value) { fX2 = value; OnPropertyChanged("FX2"); } } }

        /// <summary>
        /// Free field 3 for additional data.
        /// </summary>
        public string FX3 { get => fX3; set { if (fX3 != value) { fX3 = value; OnPropertyChanged("FX3"); } } }

        /// <summary>
        /// Free field 4 for additional data.
        /// </summary>
        public string FX4 { get => fX4; set { if (fX4 != value) { fX4 = value; OnPropertyChanged("FX4"); } } }
        /// <summary>
        /// Free field 5 for additional data.
        /// </summary>
        public string FX5 { get => fX5; set { if (fX5 != value) { fX5 = value; OnPropertyChanged("FX5"); } } }

        /// <summary>
        /// Free field 6 for additional data.
        /// </summary>
        public string FX6 { get => fX6; set { if (fX6 != value) { fX6 = value; OnPropertyChanged("FX6"); } } }

        /// <summary>
        /// Free field 7 for additional data.
        /// </summary>
        public string FX7 { get => fX7; set { if (fX7 != value) { fX7 = value; OnPropertyChanged("FX7"); } } }

        /// <summary>
        /// Free field 8 for additional data.
        /// </summary>
        public string FX8 { get => fX8; set { if (fX8 != value) { fX8 = value; OnPropertyChanged("FX8"); } } }
        /// <summary>
        /// Free field 9 for additional data.
        /// </summary>
        public string FX9 { get => fX9; set { if (fX9 != value) { fX9 = value; OnPropertyChanged("FX9"); } } }

        /// <summary>
        /// Free field 10 for additional data.
        /// </summary>
        public string FX10 { get => fX10; set { if (fX10 != value) { fX10 = value; OnPropertyChanged("FX10"); } } }

        /// <summary>
        /// Free field 11 for additional data.
        /// </summary>
        public string FX11 { get => fX11; set { if (fX11 != value) { fX11 = value; OnPropertyChanged("FX11"); } } }

        /// <summary>
        /// Free field 12 for additional data.
        /// </summary>
        public string FX12 { get => fX12; set { if (fX12 != value) { fX12 = value; OnPropertyChanged("FX12"); } } }

        /// <summary>
        /// Free field 13 for additional data.
        /// </summary>
        public string FX13 { get => fX13; set { if (fX13 != value) { fX13 = value; OnPropertyChanged("FX13"); } } }

        /// <summary>
        /// Free field 14 for additional data.
        /// </summary>
        public string FX14 { get => fX14; set { if (fX14 != value) { fX14 = value; OnPropertyChanged("FX14"); } } }

        /// <summary>
        /// Free field 15 for additional data.
        /// </summary>
        public string FX15 { get => fX15; set { if (fX15 != value) { fX15 = value; OnPropertyChanged("FX15"); } } }
        #endregion

        #region Constructors

        /// <summary>
        /// Default constructor that initializes all properties with default values.
        /// Generates a new ArticleID from a new GUID.
        /// </summary>
        public Article()
        {
            // Guid.ToString() gives the 36-character hyphenated form. Each new article gets its
            // own ID, while the XML constructor keeps the saved one.
            ArticleID = Guid.NewGuid().ToString();
            // The ID, Creator, CreatorDate, Editor and EditorDate properties are plain auto
            // properties and never raise PropertyChanged.
            MakroID = "";
            ComponentID = "";
            PageID = "";
            LinkID = "";
            // These setters raise PropertyChanged as the value goes from null to "". No handler
            // can be attached during construction, so nobody is notified.
            Name = "";
            Description = "";
            Manufacturer_Long = "";
            Manufacturer_Short = "";
            Supplier = "";
            Group = "";
            // onSite is already false here, so this assignment raises no event.
            OnSite = false;
            EAN = "";
            OrderNumber = "";
            // Quantity starts as "1" rather than "", so RefSave turns a fresh article into
            // quantity 1. An empty string would parse to 0.
            Quantity = "1";
            Unit = "";
            Tender_Group = "";
            Tender_Type = "";
            Tender_Short = "";
            Tender_Long = "";
            Editor = "";
            EditorDate = "";
            // Creator is taken from G_Settings.G.Lic_User when the object is built. If that is
            // null, XSave throws on the Creator attribute.
            Creator = G_Settings.G.Lic_User;
            // CreatorDate is stored as text in the current culture's default date and time format,
            // so the same moment is written differently on machines with other culture settings.
            // Nothing in this class parses it back.
            CreatorDate = DateTime.Now.ToString();
            Mark = "";
            File_Function_1 = "";
            File_Path_1 = "";
            File_Function_2 = "";
            File_Path_2 = "";
            File_Function_3 = "";
            File_Path_3 = "";
            File_Function_4 = "";
            File_Path_4 = "";
            FX1 = "";
            FX2 = "";
            FX3 = "";
            FX4 = "";
            FX5 = "";
            FX6 = "";
            FX7 = "";
            FX8 = "";
            FX9 = "";
            FX10 = "";
            FX11 = "";
            FX12 = "";
            FX13 = "";
            FX14 = "";
            FX15 = "";
            Comment = "";
            Note = "";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Article"/> class from an XML element.
        /// </summary>
        /// <param name="_xElement">XML element representing the article.</param>
        public Article(XElement _xElement)
        {
            // Every attribute read below must be present on the element. Attribute returns null
            // for a missing name, so reading Value then throws NullReferenceException. An empty
            // attribute value loads as "". The stored ArticleID is kept, so a loaded article keeps
            // its identity instead of getting a new GUID.
            ArticleID = _xElement.Attribute("ArticleID").Value;
            MakroID = _xElement.Attribute("MakroID").Value;
            ComponentID = _xElement.Attribute("ComponentID").Value;
            PageID = _xElement.Attribute("PageID").Value;
            LinkID = _xElement.Attribute("LinkID").Value;
            Name = _xElement.Attribute("Name").Value;
            Description = _xElement.Attribute("Description").Value;
            Manufacturer_Long = _xElement.Attribute("Manufacturer_Long").Value;
            Manufacturer_Short = _xElement.Attribute("Manufacturer_Short").Value;
            Supplier = _xElement.Attribute("Supplier").Value;
            Group = _xElement.Attribute("Group").Value;
            // Only the exact text "TRUE" gives true, which matches what XSave writes. The compare
            // is case sensitive, so "true", "True" or "1" all load as false.
            OnSite = _xElement.Attribute("OnSite").Value == "TRUE" ? true : false;
            EAN = _xElement.Attribute("EAN").Value;
            OrderNumber = _xElement.Attribute("OrderNumber").Value;
            Quantity = _xElement.Attribute("Quantity").Value;
            Unit = _xElement.Attribute("Unit").Value;
            Tender_Group = _xElement.Attribute("Tender_Group").Value;
            Tender_Type = _xElement.Attribute("Tender_Type").Value;
            Tender_Short = _xElement.Attribute("Tender_Short").Value;
            Tender_Long = _xElement.Attribute("Tender_Long").Value;
            Editor = _xElement.Attribute("Editor").Value;
            EditorDate = _xElement.Attribute("EditorDate").Value;
            Creator = _xElement.Attribute("Creator").Value;
            CreatorDate = _xElement.Attribute("CreatorDate").Value;
            Mark = _xElement.Attribute("Mark").Value;
            File_Function_1 = _xElement.Attribute("File_Function_1").Value;
            File_Path_1 = _xElement.Attribute("File_Path_1").Value;
            File_Function_2 = _xElement.Attribute("File_Function_2").Value;
            File_Path_2 = _xElement.Attribute("File_Path_2").Value;
            File_Function_3 = _xElement.Attribute("File_Function_3").Value;
            File_Path_3 = _xElement.Attribute("File_Path_3").Value;
            File_Function_4 = _xElement.Attribute("File_Function_4").Value;
            File_Path_4 = _xElement.Attribute("File_Path_4").Value;
            FX1 = _xElement.Attribute("FX1").Value;
            FX2 = _xElement.Attribute("FX2").Value;
            FX3 = _xElement.Attribute("FX3").Value;
            FX4 = _xElement.Attribute("FX4").Value;
            FX5 = _xElement.Attribute("FX5").Value;
            FX6 = _xElement.Attribute("FX6").Value;
            FX7 = _xElement.Attribute("FX7").Value;
            FX8 = _xElement.Attribute("FX8").Value;
            FX9 = _xElement.Attribute("FX9").Value;
            FX10 = _xElement.Attribute("FX10").Value;
            FX11 = _xElement.Attribute("FX11").Value;
            FX12 = _xElement.Attribute("FX12").Value;
            FX13 = _xElement.Attribute("FX13").Value;
            FX14 = _xElement.Attribute("FX14").Value;
            FX15 = _xElement.Attribute("FX15").Value;
            // Comment and Note are read in the reverse of XSave's order. This does not matter
            // because attributes are looked up by name.
            Comment = _xElement.Attribute("Comment").Value;
            Note = _xElement.Attribute("Note").Value;
        }

        #endregion

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the PropertyChanged event for the specified property name.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            // The null-conditional call makes this a no-op when no handler is attached. Property
            // names are passed as string literals, so renaming a property needs the matching
            // literal changed too, or bound views stop updating.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region Save Methods

        /// <summary>
        /// Converts the article data into an XML element for saving.
        /// </summary>
        /// <returns>XML element representing the article.</returns>
        public XElement XSave()
        {
            // The XML constructor reads attributes by name and does not check this element name.
            XElement Results = new XElement("Article");

            // XAttribute throws ArgumentNullException for a null value, so every property written
            // here must be non-null when XSave runs. That includes Creator, which the default
            // constructor takes from G_Settings.G.Lic_User. The attribute order here differs from
            // the read order in the XML constructor, which looks attributes up by name.
            Results.Add(new XAttribute("ArticleID", ArticleID));
            Results.Add(new XAttribute("ComponentID", ComponentID));
            Results.Add(new XAttribute("PageID", PageID));
            Results.Add(new XAttribute("MakroID", MakroID));
            Results.Add(new XAttribute("LinkID", LinkID));
            Results.Add(new XAttribute("Name", Name));
            Results.Add(new XAttribute("Description", Description));
            Results.Add(new XAttribute("Manufacturer_Long", Manufacturer_Long));
            Results.Add(new XAttribute("Manufacturer_Short", Manufacturer_Short));
            Results.Add(new XAttribute("Supplier", Supplier));
            Results.Add(new XAttribute("Group", Group));
            // OnSite is written as upper-case "TRUE" or "FALSE". The XML constructor only
            // recognises "TRUE", so a different spelling here would load every article with OnSite
            // false.
            Results.Add(new XAttribute("OnSite", OnSite ? "TRUE" : "FALSE"));
            Results.Add(new XAttribute("EAN", EAN));
            Results.Add(new XAttribute("OrderNumber", OrderNumber));
            Results.Add(new XAttribute("Quantity", Quantity));
            Results.Add(new XAttribute("Unit", Unit));
            Results.Add(new XAttribute("Tender_Group", Tender_Group));
            Results.Add(new XAttribute("Tender_Type", Tender_Type));
            Results.Add(new XAttribute("Tender_Short", Tender_Short));
            Results.Add(new XAttribute("Tender_Long", Tender_Long));
            Results.Add(new XAttribute("Editor", Editor));
            Results.Add(new XAttribute("EditorDate", EditorDate));
            Results.Add(new XAttribute("Creator", Creator));
            Results.Add(new XAttribute("CreatorDate", CreatorDate));
            Results.Add(new XAttribute("Mark", Mark));
            Results.Add(new XAttribute("File_Function_1", File_Function_1));
            Results.Add(new XAttribute("File_Path_1", File_Path_1));
            Results.Add(new XAttribute("File_Function_2", File_Function_2));
            Results.Add(new XAttribute("File_Path_2", File_Path_2));
            Results.Add(new XAttribute("File_Function_3", File_Function_3));
            Results.Add(new XAttribute("File_Path_3", File_Path_3));
            Results.Add(new XAttribute("File_Function_4", File_Function_4));
            Results.Add(new XAttribute("File_Path_4", File_Path_4));
            Results.Add(new XAttribute("FX1", FX1));
            Results.Add(new XAttribute("FX2", FX2));
            Results.Add(new XAttribute("FX3", FX3));
            Results.Add(new XAttribute("FX4", FX4));
            Results.Add(new XAttribute("FX5", FX5));
            Results.Add(new XAttribute("FX6", FX6));
            Results.Add(new XAttribute("FX7", FX7));
            Results.Add(new XAttribute("FX8", FX8));
            Results.Add(new XAttribute("FX9", FX9));
            Results.Add(new XAttribute("FX10", FX10));
            Results.Add(new XAttribute("FX11", FX11));
            Results.Add(new XAttribute("FX12", FX12));
            Results.Add(new XAttribute("FX13", FX13));
            Results.Add(new XAttribute("FX14", FX14));
            Results.Add(new XAttribute("FX15", FX15));
            Results.Add(new XAttribute("Note", Note));
            Results.Add(new XAttribute("Comment", Comment));
            return Results;

        }

        /// <summary>
        /// Writes the same attribute set as XSave under the element name "AdditionalArticle". The
        /// XML constructor never checks the element name, so these elements load back into an
        /// Article the same way. An attribute that the XML constructor reads must be written by
        /// both save methods, or loading elements from the other one throws.
        /// </summary>
        public XElement XSaveAdditional()
        {
            XElement Results = new XElement("AdditionalArticle");

            Results.Add(new XAttribute("ArticleID", ArticleID));
            Results.Add(new XAttribute("ComponentID", ComponentID));
            Results.Add(new XAttribute("PageID", PageID));
            Results.Add(new XAttribute("MakroID", MakroID));
            Results.Add(new XAttribute("LinkID", LinkID));
            Results.Add(new XAttribute("Name", Name));
            Results.Add(new XAttribute("Description", Description));
            Results.Add(new XAttribute("Manufacturer_Long", Manufacturer_Long));
            Results.Add(new XAttribute("Manufacturer_Short", Manufacturer_Short));
            Results.Add(new XAttribute("Supplier", Supplier));
            Results.Add(new XAttribute("Group", Group));
            Results.Add(new XAttribute("OnSite", OnSite ? "TRUE" : "FALSE"));
            Results.Add(new XAttribute("EAN", EAN));
            Results.Add(new XAttribute("OrderNumber", OrderNumber));
            Results.Add(new XAttribute("Quantity", Quantity));
            Results.Add(new XAttribute("Unit", Unit));
            Results.Add(new XAttribute("Tender_Group", Tender_Group));
            Results.Add(new XAttribute("Tender_Type", Tender_Type));
            Results.Add(new XAttribute("Tender_Short", Tender_Short));
            Results.Add(new XAttribute("Tender_Long", Tender_Long));
            Results.Add(new XAttribute("Editor", Editor));
            Results.Add(new XAttribute("EditorDate", EditorDate));
            Results.Add(new XAttribute("Creator", Creator));
            Results.Add(new XAttribute("CreatorDate", CreatorDate));
            Results.Add(new XAttribute("Mark", Mark));
            Results.Add(new XAttribute("File_Function_1", File_Function_1));
            Results.Add(new XAttribute("File_Path_1", File_Path_1));
            Results.Add(new XAttribute("File_Function_2", File_Function_2));
            Results.Add(new XAttribute("File_Path_2", File_Path_2));
            Results.Add(new XAttribute("File_Function_3", File_Function_3));
            Results.Add(new XAttribute("File_Path_3", File_Path_3));
            Results.Add(new XAttribute("File_Function_4", File_Function_4));
            Results.Add(new XAttribute("File_Path_4", File_Path_4));
            Results.Add(new XAttribute("FX1", FX1));
            Results.Add(new XAttribute("FX2", FX2));
            Results.Add(new XAttribute("FX3", FX3));
            Results.Add(new XAttribute("FX4", FX4));
            Results.Add(new XAttribute("FX5", FX5));
            Results.Add(new XAttribute("FX6", FX6));
            Results.Add(new XAttribute("FX7", FX7));
            Results.Add(new XAttribute("FX8", FX8));
            Results.Add(new XAttribute("FX9", FX9));
            Results.Add(new XAttribute("FX10", FX10));
            Results.Add(new XAttribute("FX11", FX11));
            Results.Add(new XAttribute("FX12", FX12));
            Results.Add(new XAttribute("FX13", FX13));
            Results.Add(new XAttribute("FX14", FX14));
            Results.Add(new XAttribute("FX15", FX15));
            Results.Add(new XAttribute("Note", Note));
            Results.Add(new XAttribute("Comment", Comment));
            return Results;

        }

        #endregion

        #region Reference

        /// <summary>
        /// Converts this instance into an <see cref="RefArticle"/> object
        /// for use in reports or external referencing.
        /// </summary>
        /// <returns>A <see cref="RefArticle"/> representing this article.</returns>
        public RefArticle RefSave()
        {
            // Quantity is parsed with NumberStyles.Float and the invariant culture, so a dot is
            // the only decimal separator, and surrounding whitespace, a leading sign and an
            // exponent are accepted. For example, "2.5" gives 2.5, "1e3" gives 1000 and " 4 "
            // gives 4. Text that does not parse, such as "2,5", "5 m", "" or null, gives 0 instead
            // of throwing.
            double quantityValue;
            // Every text and flag property is copied one to one. ArticleID, ComponentID, PageID,
            // MakroID and LinkID are not set on the reference.
            QUAVOLIA.References.RefArticle Results = new QUAVOLIA.References.RefArticle
            {
                ArticleName = Name,
                ArticleDescription = Description,
                ArticleManufacturerL = Manufacturer_Long,
                ArticleManufacturerS = Manufacturer_Short,
                ArticleSupplier = Supplier,
                ArticleGroup = Group,
                ArticleOnSite = OnSite,
                ArticleEan = EAN,
                ArticleOrder = OrderNumber,
                ArticleQuantity = double.TryParse(Quantity, NumberStyles.Float, CultureInfo.InvariantCulture, out quantityValue) ? quantityValue : 0d,
                ArticleUnit = Unit,
                ArticleTenderGroup = Tender_Group,
                ArticleTenderType = Tender_Type,
                ArticleTenderShort = Tender_Short,
                ArticleTenderLong = Tender_Long,
                ArticleEditor = Editor,
                ArticleEditorDate = EditorDate,
                ArticleCreator = Creator,
                ArticleCreatorDate = CreatorDate,
                ArticleMark = Mark,
                ArticleFileFunction1 = File_Function_1,
                ArticleFilePath1 = File_Path_1,
                ArticleFileFunction2 = File_Function_2,
                ArticleFilePath2 = File_Path_2,
                ArticleFileFunction3 = File_Function_3,
                ArticleFilePath3 = File_Path_3,
                ArticleFileFunction4 = File_Function_4,
                ArticleFilePath4 = File_Path_4,
                ArticleFX1 = FX1,
                ArticleFX2 = FX2,
                ArticleFX3 = FX3,
                ArticleFX4 = FX4,
                ArticleFX5 = FX5,
                ArticleFX6 = FX6,
                ArticleFX7 = FX7,
                ArticleFX8 = FX8,
                ArticleFX9 = FX9,
                ArticleFX10 = FX10,
                ArticleFX11 = FX11,
                ArticleFX12 = FX12,
                ArticleFX13 = FX13,
                ArticleFX14 = FX14,
                ArticleFX15 = FX15,
                ArticleNote = Note,
                ArticleComment = Comment
            };
            return Results;
        }
        #endregion


    }


}
