/*
 * Holds one article record as flat string properties, plus the OnSite flag, and converts it
 * between four forms: a new default record, LINQ to XML elements, Classes.Article objects and
 * Classes.ExcelArticle objects. The XElement constructor reads the record attribute by attribute.
 * XSave and XSaveAdditional write it back under the element names "article" and
 * "additionalarticle", and both emit the same attribute set, so either output can be fed back into
 * that constructor. DefaultSave and ExcelSave copy the fields one to one into the other two
 * classes and take the page id from the caller. The constructors from those classes clear PageID
 * and ReferenceID. Each conversion builds a new object.
 */
using System;
using System.Windows;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// The properties are plain auto-properties with no validation, so any string, including null,
    /// can be assigned from outside. The converters below pass each value through unchanged; the
    /// only conversion is OnSite between bool and text.
    /// </summary>
    public class DatabaseArticle
    {
        //
        // Date atreibutes (XML)
        //
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        public string ArticleID { get; set; }
        /// <summary>
        /// Does not survive an XML round trip. The save methods always write an empty "reference"
        /// attribute instead of this value, and the XElement constructor never assigns it, so it
        /// stays null on objects built from XML.
        /// </summary>
        public string ReferenceID { get; set; }
        public string MakroID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Manufacturer_Long { get; set; }
        public string Manufacturer_Short { get; set; }
        public string Supplier { get; set; }
        public string Group { get; set; }
        public string EAN { get; set; }
        public string OrderNumber { get; set; }
        public string Unit { get; set; }
        /// <summary>
        /// Kept as text and never parsed or range-checked here. A value such as "abc" is stored and
        /// serialized as it stands.
        /// </summary>
        public string Quantity { get; set; }
        /// <summary>
        /// The only non-string field. In XML it is stored as the lowercase literal "true" or
        /// "false".
        /// </summary>
        public bool OnSite { get; set; }
        public string Tender_Short { get; set; }
        public string Tender_Long { get; set; }
        public string Tender_Group { get; set; }
        public string Tender_Type { get; set; }
        public string Creator { get; set; }
        /// <summary>
        /// Kept as display text. The default constructor produces it with the current culture's
        /// date format, so its layout depends on the machine that created the record.
        /// </summary>
        public string CreatorDate { get; set; }
        public string Editor { get; set; }
        public string EditorDate { get; set; }
        public string Mark { get; set; }
        public string Note { get; set; }
        public string Comment { get; set; }
        public string LinkID { get; set; }
        /// <summary>
        /// Four fixed function/path pairs. Each pair maps to the XML attributes filefunctionN and
        /// filepathN, where N is 1 to 4.
        /// </summary>
        public string File_Function_1 { get; set; }
        public string File_Path_1 { get; set; }
        public string File_Function_2 { get; set; }
        public string File_Path_2 { get; set; }
        public string File_Function_3 { get; set; }
        public string File_Path_3 { get; set; }
        public string File_Function_4 { get; set; }
        public string File_Path_4 { get; set; }
        /// <summary>
        /// Fifteen further string slots, FX1 to FX15. Every conversion carries them unchanged, and
        /// in XML they appear as attributes fx1 to fx15.
        /// </summary>
        public string FX1 { get; set; }
        public string FX2 { get; set; }
        public string FX3 { get; set; }
        public string FX4 { get; set; }
        public string FX5 { get; set; }
        public string FX6 { get; set; }
        public string FX7 { get; set; }
        public string FX8 { get; set; }
        public string FX9 { get; set; }
        public string FX10 { get; set; }
        public string FX11 { get; set; }
        public string FX12 { get; set; }
        public string FX13 { get; set; }
        public string FX14 { get; set; }
        public string FX15 { get; set; }
        
        /// <summary>
        /// Builds a blank record that XSave can serialize straight away. Every string property is
        /// non-null, so no XAttribute gets a null value, and a fresh identity is generated.
        /// </summary>
        public DatabaseArticle()
        {
            // A new GUID in its default text form (32 hex digits in hyphen-separated groups, 36
            // characters). Two default-constructed articles therefore never share an id.
            ArticleID = Guid.NewGuid().ToString();
            MakroID = "";
            ReferenceID = "";
            ComponentID = "";
            PageID = "";
            LinkID = "";
            Name = "";
            Description = "";
            Manufacturer_Long = "";
            Manufacturer_Short = "";
            Supplier = "";
            Group = "";
            OnSite = false;
            EAN = "";
            OrderNumber = "";
            // Starts at one instead of empty, so a new article counts as a single unit until it is
            // edited.
            Quantity = "1"; //Standard is equal 1
            Unit = "";
            Tender_Group = "";
            Tender_Type = "";
            Tender_Short = "";
            Tender_Long = "";
            Editor = "";
            EditorDate = "";
            // Read once at construction time from G_Settings.G. A later change to that setting
            // does not alter articles already created.
            Creator = G_Settings.G.Lic_User;
            // DateTime.Now.ToString() uses the local time and the current culture. The same moment
            // can give different strings on machines with different regional settings.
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

        public DatabaseArticle(XElement _xElement)
        {

            //
            // Select Article page element from database
            //
            ArticleID = _xElement.Attribute("id").Value;
            // Every attribute read in this constructor must exist on the element.
            // XElement.Attribute returns null for a missing name, so .Value then throws a
            // NullReferenceException and the object is not created. Elements produced by XSave or
            // XSaveAdditional contain all of these attributes.
            MakroID = _xElement.Attribute("macro").Value;
            ComponentID = _xElement.Attribute("component").Value;
            // The page is not stored on the XML element, so it starts empty. Callers supply it
            // later through DefaultSave or ExcelSave.
            PageID = "";
            LinkID = _xElement.Attribute("link").Value;
            Name = _xElement.Attribute("name").Value;
            Description = _xElement.Attribute("description").Value;
            Manufacturer_Long = _xElement.Attribute("manufacturerlong").Value;
            Manufacturer_Short = _xElement.Attribute("manufacturershort").Value;
            Supplier = _xElement.Attribute("supplier").Value;
            Group = _xElement.Attribute("group").Value;
            // The comparison is exact and case-sensitive: only the literal "true" gives true.
            // Values such as "True", "1" or "" all give false.
            OnSite = _xElement.Attribute("onsite").Value == "true" ? true : false;
            EAN = _xElement.Attribute("ean").Value;
            OrderNumber = _xElement.Attribute("ordernumber").Value;
            Quantity = _xElement.Attribute("quantity").Value;
            Unit = _xElement.Attribute("unit").Value;
            Tender_Group = _xElement.Attribute("tendergroup").Value;
            Tender_Type = _xElement.Attribute("tendertype").Value;
            Tender_Short = _xElement.Attribute("tendershort").Value;
            Tender_Long = _xElement.Attribute("tenderlong").Value;
            Editor = _xElement.Attribute("editor").Value;
            EditorDate = _xElement.Attribute("editordate").Value;
            Creator = _xElement.Attribute("creator").Value;
            // Taken over as stored. No date parsing takes place, so any text is accepted.
            CreatorDate = _xElement.Attribute("creatordate").Value;
            Mark = _xElement.Attribute("mark").Value;
            File_Function_1 = _xElement.Attribute("filefunction1").Value;
            File_Path_1 = _xElement.Attribute("filepath1").Value;
            File_Function_2 = _xElement.Attribute("filefunction2").Value;
            File_Path_2 = _xElement.Attribute("filepath2").Value;
            File_Function_3 = _xElement.Attribute("filefunction3").Value;
            File_Path_3 = _xElement.Attribute("filepath3").Value;
            File_Function_4 = _xElement.Attribute("filefunction4").Value;
            File_Path_4 = _xElement.Attribute("filepath4").Value;
            FX1 = _xElement.Attribute("fx1").Value;
            FX2 = _xElement.Attribute("fx2").Value;
            FX3 = _xElement.Attribute("fx3").Value;
            FX4 = _xElement.Attribute("fx4").Value;
            FX5 = _xElement.Attribute("fx5").Value;
            FX6 = _xElement.Attribute("fx6").Value;
            FX7 = _xElement.Attribute("fx7").Value;
            FX8 = _xElement.Attribute("fx8").Value;
            FX9 = _xElement.Attribute("fx9").Value;
            FX10 = _xElement.Attribute("fx10").Value;
            FX11 = _xElement.Attribute("fx11").Value;
            FX12 = _xElement.Attribute("fx12").Value;
            FX13 = _xElement.Attribute("fx13").Value;
            FX14 = _xElement.Attribute("fx14").Value;
            FX15 = _xElement.Attribute("fx15").Value;
            Comment = _xElement.Attribute("comment").Value;
            Note = _xElement.Attribute("note").Value;
        }

        /// <summary>
        /// Builds a new, unattached "article" element with one attribute per field. Its attribute
        /// names match what the XElement constructor reads, so the result can be loaded back. If
        /// any property passed here is null, the XAttribute constructor throws
        /// ArgumentNullException, which can happen after a copy from an Article or ExcelArticle
        /// that held nulls.
        /// </summary>
        public XElement XSave()
        {
            // A new element on each call. The caller decides where to add it, and calling twice
            // yields two independent elements.
            XElement m_xArticle = new XElement("article");

            m_xArticle.Add(new XAttribute("id", ArticleID));
            m_xArticle.Add(new XAttribute("component", ComponentID));
            m_xArticle.Add(new XAttribute("macro", MakroID));
            m_xArticle.Add(new XAttribute("link", LinkID));
            // Always written empty, whatever ReferenceID holds.
            m_xArticle.Add(new XAttribute("reference", ""));
            m_xArticle.Add(new XAttribute("name", Name));
            m_xArticle.Add(new XAttribute("description", Description));
            m_xArticle.Add(new XAttribute("manufacturerlong", Manufacturer_Long));
            m_xArticle.Add(new XAttribute("manufacturershort", Manufacturer_Short));
            m_xArticle.Add(new XAttribute("supplier", Supplier));
            m_xArticle.Add(new XAttribute("group", Group));
            // These four attributes have no matching property. They are written with constant
            // values ("" and "0") and ignored when read back.
            m_xArticle.Add(new XAttribute("productgroupname", ""));
            m_xArticle.Add(new XAttribute("productgroupdescription", ""));
            m_xArticle.Add(new XAttribute("gp", "0"));
            m_xArticle.Add(new XAttribute("gpinstallation", "0"));
            // Written as the lowercase literal that the XElement constructor compares against, so
            // the flag round-trips exactly.
            m_xArticle.Add(new XAttribute("onsite", OnSite ? "true" : "false"));
            m_xArticle.Add(new XAttribute("ean", EAN));
            m_xArticle.Add(new XAttribute("ordernumber", OrderNumber));
            m_xArticle.Add(new XAttribute("quantity", Quantity));
            m_xArticle.Add(new XAttribute("unit", Unit));
            m_xArticle.Add(new XAttribute("tendergroup", Tender_Group));
            m_xArticle.Add(new XAttribute("tendertype", Tender_Type));
            m_xArticle.Add(new XAttribute("tendershort", Tender_Short));
            m_xArticle.Add(new XAttribute("tenderlong", Tender_Long));
            m_xArticle.Add(new XAttribute("editor", Editor));
            m_xArticle.Add(new XAttribute("editordate", EditorDate));
            m_xArticle.Add(new XAttribute("creator", Creator));
            m_xArticle.Add(new XAttribute("creatordate", CreatorDate));
            m_xArticle.Add(new XAttribute("mark", Mark));
            m_xArticle.Add(new XAttribute("filefunction1", File_Function_1));
            m_xArticle.Add(new XAttribute("filepath1", File_Path_1));
            m_xArticle.Add(new XAttribute("filefunction2", File_Function_2));
            m_xArticle.Add(new XAttribute("filepath2", File_Path_2));
            m_xArticle.Add(new XAttribute("filefunction3", File_Function_3));
            m_xArticle.Add(new XAttribute("filepath3", File_Path_3));
            m_xArticle.Add(new XAttribute("filefunction4", File_Function_4));
            m_xArticle.Add(new XAttribute("filepath4", File_Path_4));
            m_xArticle.Add(new XAttribute("fx1", FX1));
            m_xArticle.Add(new XAttribute("fx2", FX2));
            m_xArticle.Add(new XAttribute("fx3", FX3));
            m_xArticle.Add(new XAttribute("fx4", FX4));
            m_xArticle.Add(new XAttribute("fx5", FX5));
            m_xArticle.Add(new XAttribute("fx6", FX6));
            m_xArticle.Add(new XAttribute("fx7", FX7));
            m_xArticle.Add(new XAttribute("fx8", FX8));
            m_xArticle.Add(new XAttribute("fx9", FX9));
            m_xArticle.Add(new XAttribute("fx10", FX10));
            m_xArticle.Add(new XAttribute("fx11", FX11));
            m_xArticle.Add(new XAttribute("fx12", FX12));
            m_xArticle.Add(new XAttribute("fx13", FX13));
            m_xArticle.Add(new XAttribute("fx14", FX14));
            m_xArticle.Add(new XAttribute("fx15", FX15));
            // Note and Comment are written last, in the reverse order of the constructor's reads.
            // Attribute order does not matter, because reading looks each one up by name.
            m_xArticle.Add(new XAttribute("note", Note));
            m_xArticle.Add(new XAttribute("comment", Comment));

            // The returned element has no parent. Adding it to a document is left to the caller.
            return m_xArticle;
        }

        /// <summary>
        /// Produces the same attribute set as XSave, but under the element name
        /// "additionalarticle". Code that loads these elements must select by that name, while the
        /// XElement constructor accepts either element. A change to the attribute list must be made
        /// in both methods to keep them interchangeable.
        /// </summary>
        public XElement XSaveAdditional()
        {
            // The element name is the only difference from XSave.
            XElement m_xArticle = new XElement("additionalarticle");

            m_xArticle.Add(new XAttribute("id", ArticleID));
            m_xArticle.Add(new XAttribute("component", ComponentID));
            m_xArticle.Add(new XAttribute("macro", MakroID));
            m_xArticle.Add(new XAttribute("link", LinkID));
            // As in XSave, the reference is always written empty.
            m_xArticle.Add(new XAttribute("reference", ""));
            m_xArticle.Add(new XAttribute("name", Name));
            m_xArticle.Add(new XAttribute("description", Description));
            m_xArticle.Add(new XAttribute("manufacturerlong", Manufacturer_Long));
            m_xArticle.Add(new XAttribute("manufacturershort", Manufacturer_Short));
            m_xArticle.Add(new XAttribute("supplier", Supplier));
            m_xArticle.Add(new XAttribute("group", Group));
            m_xArticle.Add(new XAttribute("productgroupname", ""));
            m_xArticle.Add(new XAttribute("productgroupdescription", ""));
            m_xArticle.Add(new XAttribute("gp", "0"));
            m_xArticle.Add(new XAttribute("gpinstallation", "0"));
            m_xArticle.Add(new XAttribute("onsite", OnSite ? "true" : "false"));
            m_xArticle.Add(new XAttribute("ean", EAN));
            m_xArticle.Add(new XAttribute("ordernumber", OrderNumber));
            m_xArticle.Add(new XAttribute("quantity", Quantity));
            m_xArticle.Add(new XAttribute("unit", Unit));
            m_xArticle.Add(new XAttribute("tendergroup", Tender_Group));
            m_xArticle.Add(new XAttribute("tendertype", Tender_Type));
            m_xArticle.Add(new XAttribute("tendershort", Tender_Short));
            m_xArticle.Add(new XAttribute("tenderlong", Tender_Long));
            m_xArticle.Add(new XAttribute("editor", Editor));
            m_xArticle.Add(new XAttribute("editordate", EditorDate));
            m_xArticle.Add(new XAttribute("creator", Creator));
            m_xArticle.Add(new XAttribute("creatordate", CreatorDate));
            m_xArticle.Add(new XAttribute("mark", Mark));
            m_xArticle.Add(new XAttribute("filefunction1", File_Function_1));
            m_xArticle.Add(new XAttribute("filepath1", File_Path_1));
            m_xArticle.Add(new XAttribute("filefunction2", File_Function_2));
            m_xArticle.Add(new XAttribute("filepath2", File_Path_2));
            m_xArticle.Add(new XAttribute("filefunction3", File_Function_3));
            m_xArticle.Add(new XAttribute("filepath3", File_Path_3));
            m_xArticle.Add(new XAttribute("filefunction4", File_Function_4));
            m_xArticle.Add(new XAttribute("filepath4", File_Path_4));
            m_xArticle.Add(new XAttribute("fx1", FX1));
            m_xArticle.Add(new XAttribute("fx2", FX2));
            m_xArticle.Add(new XAttribute("fx3", FX3));
            m_xArticle.Add(new XAttribute("fx4", FX4));
            m_xArticle.Add(new XAttribute("fx5", FX5));
            m_xArticle.Add(new XAttribute("fx6", FX6));
            m_xArticle.Add(new XAttribute("fx7", FX7));
            m_xArticle.Add(new XAttribute("fx8", FX8));
            m_xArticle.Add(new XAttribute("fx9", FX9));
            m_xArticle.Add(new XAttribute("fx10", FX10));
            m_xArticle.Add(new XAttribute("fx11", FX11));
            m_xArticle.Add(new XAttribute("fx12", FX12));
            m_xArticle.Add(new XAttribute("fx13", FX13));
            m_xArticle.Add(new XAttribute("fx14", FX14));
            m_xArticle.Add(new XAttribute("fx15", FX15));
            m_xArticle.Add(new XAttribute("note", Note));
            m_xArticle.Add(new XAttribute("comment", Comment));

            // The element is returned unattached, just as in XSave.
            return m_xArticle;
        }

        /// <summary>
        /// Copies the fields from a Classes.Article one to one, with no conversion. Values,
        /// including nulls, are taken over as they are, and XSave on the result throws if any
        /// copied string is null.
        /// </summary>
        public DatabaseArticle(Classes.Article article) {
            ArticleID = article.ArticleID;
            MakroID = article.MakroID;
            // The source's reference is not carried over, so the copy always starts with an empty
            // one.
            ReferenceID = "";
            ComponentID = article.ComponentID;
            // The page is dropped as well. DefaultSave expects the caller to pass it back in.
            PageID = "";
            LinkID = article.LinkID;
            Name = article.Name;
            Description = article.Description;
            Manufacturer_Long = article.Manufacturer_Long;
            Manufacturer_Short = article.Manufacturer_Short;
            Supplier = article.Supplier;
            Group = article.Group;
            // OnSite is a bool on both sides, so it is copied directly without the text conversion
            // used for XML.
            OnSite = article.OnSite;
            EAN = article.EAN;
            OrderNumber = article.OrderNumber;
            Quantity = article.Quantity;
            Unit = article.Unit;
            Tender_Group = article.Tender_Group;
            Tender_Type = article.Tender_Type;
            Tender_Short = article.Tender_Short;
            Tender_Long = article.Tender_Long;
            Editor = article.Editor;
            EditorDate = article.EditorDate;
            Creator = article.Creator;
            CreatorDate = article.CreatorDate;
            Mark = article.Mark;
            File_Function_1 = article.File_Function_1;
            File_Path_1 = article.File_Path_1;
            File_Function_2 = article.File_Function_2;
            File_Path_2 = article.File_Path_2;
            File_Function_3 = article.File_Function_3;
            File_Path_3 = article.File_Path_3;
            File_Function_4 = article.File_Function_4;
            File_Path_4 = article.File_Path_4;
            FX1 = article.FX1;
            FX2 = article.FX2;
            FX3 = article.FX3;
            FX4 = article.FX4;
            FX5 = article.FX5;
            FX6 = article.FX6;
            FX7 = article.FX7;
            FX8 = article.FX8;
            FX9 = article.FX9;
            FX10 = article.FX10;
            FX11 = article.FX11;
            FX12 = article.FX12;
            FX13 = article.FX13;
            FX14 = article.FX14;
            FX15 = article.FX15;
            Comment = article.Comment;
            Note = article.Note;
        }

        /// <summary>
        /// Builds a new Classes.Article from this record and stamps it with the page id passed in.
        /// The parameter shadows the PageID property, so "PageID = PageID" in the initializer
        /// assigns the argument and not this object's own PageID. For example, DefaultSave("P2") on
        /// a record whose PageID is empty gives an Article with page "P2". ReferenceID is not
        /// passed on.
        /// </summary>
        public Classes.Article DefaultSave(string PageID)
        {
            // The object initializer sets each property after construction. Any default the
            // Article constructor assigns is overwritten for every field listed here.
            return new Classes.Article
            {
                ArticleID = ArticleID,
                MakroID = MakroID,
                ComponentID = ComponentID,
                PageID = PageID,
                LinkID = LinkID,
                Name = Name,
                Description = Description,
                Manufacturer_Long = Manufacturer_Long,
                Manufacturer_Short = Manufacturer_Short,
                Supplier = Supplier,
                Group = Group,
                OnSite = OnSite,
                EAN = EAN,
                OrderNumber = OrderNumber,
                Quantity = Quantity,
                Unit = Unit,
                Tender_Group = Tender_Group,
                Tender_Type = Tender_Type,
                Tender_Short = Tender_Short,
                Tender_Long = Tender_Long,
                Editor = Editor,
                EditorDate = EditorDate,
                Creator = Creator,
                CreatorDate = CreatorDate,
                Mark = Mark,
                File_Function_1 = File_Function_1,
                File_Path_1 = File_Path_1,
                File_Function_2 = File_Function_2,
                File_Path_2 = File_Path_2,
                File_Function_3 = File_Function_3,
                File_Path_3 = File_Path_3,
                File_Function_4 = File_Function_4,
                File_Path_4 = File_Path_4,
                FX1 = FX1,
                FX2 = FX2,
                FX3 = FX3,
                FX4 = FX4,
                FX5 = FX5,
                FX6 = FX6,
                FX7 = FX7,
                FX8 = FX8,
                FX9 = FX9,
                FX10 = FX10,
                FX11 = FX11,
                FX12 = FX12,
                FX13 = FX13,
                FX14 = FX14,
                FX15 = FX15,
                Comment = Comment,
                Note = Note
            };
        }

        /// <summary>
        /// Mirrors the Classes.Article constructor for spreadsheet rows. Fields are copied one to
        /// one, and ReferenceID and PageID are reset to empty whatever the source holds.
        /// </summary>
        public DatabaseArticle(Classes.ExcelArticle article)
        {
            ArticleID = article.ArticleID;
            MakroID = article.MakroID;
            // The reference from the row is not used, so it starts empty here.
            ReferenceID = "";
            ComponentID = article.ComponentID;
            // The page from the row is dropped. ExcelSave receives it again as a parameter.
            PageID = "";
            LinkID = article.LinkID;
            Name = article.Name;
            Description = article.Description;
            Manufacturer_Long = article.Manufacturer_Long;
            Manufacturer_Short = article.Manufacturer_Short;
            Supplier = article.Supplier;
            Group = article.Group;
            OnSite = article.OnSite;
            EAN = article.EAN;
            OrderNumber = article.OrderNumber;
            Quantity = article.Quantity;
            Unit = article.Unit;
            Tender_Group = article.Tender_Group;
            Tender_Type = article.Tender_Type;
            Tender_Short = article.Tender_Short;
            Tender_Long = article.Tender_Long;
            Editor = article.Editor;
            EditorDate = article.EditorDate;
            Creator = article.Creator;
            CreatorDate = article.CreatorDate;
            Mark = article.Mark;
            File_Function_1 = article.File_Function_1;
            File_Path_1 = article.File_Path_1;
            File_Function_2 = article.File_Function_2;
            File_Path_2 = article.File_Path_2;
            File_Function_3 = article.File_Function_3;
            File_Path_3 = article.File_Path_3;
            File_Function_4 = article.File_Function_4;
            File_Path_4 = article.File_Path_4;
            FX1 = article.FX1;
            FX2 = article.FX2;
            FX3 = article.FX3;
            FX4 = article.FX4;
            FX5 = article.FX5;
            FX6 = article.FX6;
            FX7 = article.FX7;
            FX8 = article.FX8;
            FX9 = article.FX9;
            FX10 = article.FX10;
            FX11 = article.FX11;
            FX12 = article.FX12;
            FX13 = article.FX13;
            FX14 = article.FX14;
            FX15 = article.FX15;
            Comment = article.Comment;
            Note = article.Note;
        }

        /// <summary>
        /// The counterpart of DefaultSave for Classes.ExcelArticle. The parameter again shadows the
        /// property, so the new row gets the caller's page id, and ReferenceID is not passed on.
        /// The fields are listed in a different order than in DefaultSave, but each property still
        /// receives the same value.
        /// </summary>
        public Classes.ExcelArticle ExcelSave(string PageID)
        {
            // Returns a new object on each call. Changing the returned row later does not affect
            // this record, because strings and the bool are copied by value here.
            return new Classes.ExcelArticle
            {
                PageID = PageID,
                ComponentID = ComponentID,
                ArticleID = ArticleID,
                MakroID = MakroID,
                LinkID = LinkID,
                Name = Name,
                Description = Description,
                Manufacturer_Long = Manufacturer_Long,
                Manufacturer_Short = Manufacturer_Short,
                Supplier = Supplier,
                Group = Group,
                EAN = EAN,
                OrderNumber = OrderNumber,
                Unit = Unit,
                Quantity = Quantity,
                OnSite = OnSite,
                Tender_Short = Tender_Short,
                Tender_Long = Tender_Long,
                Tender_Group = Tender_Group,
                Tender_Type = Tender_Type,
                Creator = Creator,
                CreatorDate = CreatorDate,
                Editor = Editor,
                EditorDate = EditorDate,
                Mark = Mark,
                Note = Note,
                Comment = Comment,
                File_Function_1 = File_Function_1,
                File_Path_1 = File_Path_1,
                File_Function_2 = File_Function_2,
                File_Path_2 = File_Path_2,
                File_Function_3 = File_Function_3,
                File_Path_3 = File_Path_3,
                File_Function_4 = File_Function_4,
                File_Path_4 = File_Path_4,
                FX1 = FX1,
                FX2 = FX2,
                FX3 = FX3,
                FX4 = FX4,
                FX5 = FX5,
                FX6 = FX6,
                FX7 = FX7,
                FX8 = FX8,
                FX9 = FX9,
                FX10 = FX10,
                FX11 = FX11,
                FX12 = FX12,
                FX13 = FX13,
                FX14 = FX14,
                FX15 = FX15
            };
        }
    }
}
