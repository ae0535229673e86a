/*
 * Holds one paragraph with a title, text, note and mark, plus page, description, paragraph and
 * macro identifiers. Title, Text, Note and Mark raise PropertyChanged when their value changes,
 * while the ID properties and MakroID are plain. New paragraphs get a GUID ParagraphID; saved ones
 * are written by XSave and rebuilt by the XElement constructor.
 */
using System;
using System.ComponentModel;
using System.Xml.Linq;

namespace BELDANOR.Classes
{
    public class Paragraph : INotifyPropertyChanged
    {
        /// <summary>
        /// The three ID properties have no change notification, so edits to them do not reach bound
        /// views.
        /// </summary>
        public string PageID { get; set; }
        public string DescriptionID { get; set; }
        public string ParagraphID { get; set; }
        private String title;
        public string Title
        {
            get { return title; }
            set
            {
                if (title != value)
                {
                    title = value;
                    OnPropertyChanged("Title");
                }

            }
        }
        private String text;
        public string Text
        {
            get { return text; }
            set
            {
                if (text != value)
                {
                    text = value;
                    OnPropertyChanged("Text");
                }

            }
        }
        private String note;
        public string Note
        {
            get { return note; }
            set
            {
                if (note != value)
                {
                    note = value;
                    OnPropertyChanged("Note");
                }

            }
        }
        private String mark;
        public string Mark
        {
            get { return mark; }
            set
            {
                if (mark != value)
                {
                    mark = value;
                    OnPropertyChanged("Mark");
                }

            }
        }
        public string MakroID { get; set; }

        public Paragraph()
        {
            // Each new paragraph gets a fresh GUID string as ParagraphID, and all other strings
            // start empty rather than null.
            ParagraphID = Guid.NewGuid().ToString();
            MakroID = "";
            DescriptionID = "";
            PageID = "";
            Title = "";
            Text = "";
            Note = "";
            Mark = "";
        }

        public Paragraph(XElement _xElement)
        {
            // All eight attributes read here must be present, or the .Value access on the null
            // result throws; the Option attribute that XSave writes is not read.
            PageID = _xElement.Attribute("PageID").Value;
            DescriptionID = _xElement.Attribute("DescriptionID").Value;
            ParagraphID = _xElement.Attribute("ParagraphID").Value;
            Title = _xElement.Attribute("Title").Value;
            Text = _xElement.Attribute("Text").Value;
            Note = _xElement.Attribute("Note").Value;
            MakroID = _xElement.Attribute("MakroID").Value;
            Mark = _xElement.Attribute("Mark").Value;
        }


        /// <summary>
        /// Funktion zum XELEMENT Abspeichern der Daten
        /// </summary>
        public XElement XSave()
        {
            XElement xe = new XElement("Paragraph");
            xe.Add(new XAttribute("PageID", PageID));
            xe.Add(new XAttribute("DescriptionID", DescriptionID));
            xe.Add(new XAttribute("ParagraphID", ParagraphID));
            xe.Add(new XAttribute("MakroID", MakroID));
            xe.Add(new XAttribute("Title", Title));
            xe.Add(new XAttribute("Note", Note));
            xe.Add(new XAttribute("Mark", Mark));
            // Option is always written as empty text and ignored on load, so any value found in a
            // file is dropped on the next save.
            xe.Add(new XAttribute("Option", ""));
            xe.Add(new XAttribute("Text", Text));
            return xe;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            // Raises the event only when someone has subscribed, so constructor assignments notify
            // nobody.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        }
    }
}
