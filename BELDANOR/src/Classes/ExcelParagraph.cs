/*
 * Holds one paragraph of text (title, body, note and mark). It carries the same page, description
 * and macro identifier fields and marking colour fields as ExcelDescription, and raises
 * PropertyChanged only through OnPropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public class ExcelParagraph : INotifyPropertyChanged
    {
        public string PageID { get; set; }
        public string DescriptionID { get; set; }
        public string ParagraphID { get; set; }
        public string MakroID { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Note { get; set; }
        public string Mark { get; set; }
        public Color? mark_excel_fill { get; set; }
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }



        public ExcelParagraph()
        {
            // A fresh GUID string per instance gives each new paragraph a distinct ParagraphID
            // even before any caller fills in the other identifiers. Every other string starts
            // empty, the colours start null and mark_style starts as "none".
            this.ParagraphID = Guid.NewGuid().ToString();
            this.MakroID = "";
            this.DescriptionID = "";
            this.PageID = "";
            this.Title = "";
            this.Text = "";
            this.Note = "";
            this.Mark = "";
            this.mark_excel_fill = null;
            this.mark_excel_stroke = null;
            this.mark_fill = null;
            this.mark_stroke = null;
            this.mark_style = "none"; 

        }








        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
