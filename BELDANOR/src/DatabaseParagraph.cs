/*
 * Holds one paragraph of a description: a title, text, note and mark tied to a description and a
 * macro by ID. It converts the paragraph between the XML element named paragraph,
 * Classes.Paragraph and ExcelParagraph. The constructors read from XML or from Classes.Paragraph,
 * and XSave, ExcelSave and DefaultSave write the same fields back out. PageID is never stored in
 * XML; it is reset on load and taken as a parameter by ExcelSave and DefaultSave.
 */
using System.Xml.Linq;
using BELDANOR.Classes;

namespace BELDANOR
{
    public class DatabaseParagraph
    {
        // Eindeutige ID der Seite
        public string PageID { get; set; }
        //###############################################
        // ID der Beschreibung / Modul.DescriptionID
        public string DescriptionID { get; set; }
        // Einzigartige ID des absatzes
        public string ParagraphID { get; set; }
        // Zugehörige makroID
        public string MakroID { get; set; }
        // HTML Text Absatzname
        public string Title { get; set; }
        // HTML Text Absatztext
        public string Text { get; set; }
        // Kommentar des Absatzes
        public string Note { get; set; }
        // Bemerkung des Absatzes
        public string Mark { get; set; }

        // Standardkonstruktor
        public DatabaseParagraph()
        {
            // Empty strings keep XSave from passing null to XAttribute, which would throw
            // ArgumentNullException.
            ParagraphID = "";
            MakroID = "";
            DescriptionID = "";
            PageID = "";
            Title = "";
            Text = "";
            Note = "";
            Mark = "";
        }

        // Import der Datenbank XLoad
        public DatabaseParagraph(XElement _xElement)
        {
            PageID = "";
            // All seven attributes must be present; a missing one makes Attribute return null and
            // Value throw NullReferenceException. XAttribute escapes markup when writing and Value
            // returns it unescaped, so HTML in Title or Text comes back unchanged.
            ParagraphID = _xElement.Attribute(("id")).Value;
            // The description attribute holds the DescriptionID that links the paragraph to its
            // description.
            DescriptionID = _xElement.Attribute(("description")).Value;
            MakroID = _xElement.Attribute(("macro")).Value;
            Title = _xElement.Attribute(("title")).Value;
            Text = _xElement.Attribute(("text")).Value;
            Note = _xElement.Attribute(("note")).Value;
            Mark = _xElement.Attribute(("mark")).Value;
        }

        // Export der Datenbank XSave
        public XElement XSave()
        {
            XElement xElement = new XElement(("paragraph"));

            xElement.Add(new XAttribute(("id"), ParagraphID));
            xElement.Add(new XAttribute(("description"), DescriptionID));
            xElement.Add(new XAttribute(("macro"), MakroID));
            xElement.Add(new XAttribute(("title"), Title));
            xElement.Add(new XAttribute(("text"), Text));
            xElement.Add(new XAttribute(("note"), Note));
            xElement.Add(new XAttribute(("mark"), Mark));

            return xElement;
        }

        // Export als ExcelParagraph
        public ExcelParagraph ExcelSave(string PageID)
        {
            ExcelParagraph paragraph = new ExcelParagraph();
            paragraph.ParagraphID = ParagraphID;
            paragraph.MakroID = MakroID;
            paragraph.DescriptionID = DescriptionID;
            // This is the parameter, which hides the PageID property; the instance's own PageID is
            // not used.
            paragraph.PageID = PageID;
            paragraph.Title = Title;
            paragraph.Text = Text;
            paragraph.Note = Note;
            paragraph.Mark = Mark;

            return paragraph;
        }

        // Defaultkonstruktor Paragraph
        public DatabaseParagraph(BELDANOR.Classes.Paragraph paragraph)
        {
            ParagraphID = paragraph.ParagraphID;
            MakroID = paragraph.MakroID;
            DescriptionID = paragraph.DescriptionID;
            // The source paragraph's PageID is dropped; DefaultSave sets it again from its
            // argument.
            PageID = "";
            Title = paragraph.Title;
            Text = paragraph.Text;
            Note = paragraph.Note;
            Mark = paragraph.Mark;
        }
        public BELDANOR.Classes.Paragraph DefaultSave(string PageID)
        {
            BELDANOR.Classes.Paragraph paragraph = new BELDANOR.Classes.Paragraph();
            // The parameter, not the PageID property, decides the page of the returned paragraph.
            paragraph.PageID = PageID;
            paragraph.ParagraphID = ParagraphID;
            paragraph.DescriptionID = DescriptionID;
            paragraph.MakroID = MakroID;
            paragraph.Title = Title;
            paragraph.Text = Text;
            paragraph.Note = Note;
            paragraph.Mark = Mark;

            return paragraph;
        }
    }
}
