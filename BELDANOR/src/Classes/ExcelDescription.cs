/*
 * Holds one description record: page, description and macro identifiers, system and local-system
 * naming, one KeyValues set and a list of ExcelParagraph items, plus optional marking colours and
 * a style string.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    public class ExcelDescription : INotifyPropertyChanged
    {

        public string PageID { get; set; }
        public string DescriptionID { get; set; }
        public string MakroID { get; set; }
        public string Name { get; set; }
        public string Local_System_Description { get; set; }
        public string Local_System_Name { get; set; }
        public string Local_System_Key { get; set; }
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }    
        public string key_asp { get; set; }

        public KeyValues keyValues { get; set; }
        public List<ExcelParagraph> paragraphs { get; set; }

        public Color? mark_excel_fill { get; set; }
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        public string mark_style { get; set; }



        /// <summary>
        /// Leaves no string property null and gives each instance its own empty KeyValues and
        /// paragraph list, so callers can read keys or append paragraphs without null checks. The
        /// four colours start null, meaning no colour is set, and mark_style starts as "none"
        /// rather than empty.
        /// </summary>
        public ExcelDescription()
        {
            this.PageID = "";
            this.DescriptionID = "";
            this.MakroID = "";
            this.Name = "";
            this.Local_System_Description = "";
            this.Local_System_Name = "";
            this.Local_System_Key = "";
            this.key_system = "";
            this.system_name = "";
            this.system_description = "";
            this.key_asp = "";
            this.mark_excel_fill=null;
            this.mark_excel_stroke= null;  
            this.mark_fill=null;
            this.mark_stroke=null;
            this.mark_style="none";
            this.keyValues=new KeyValues();
            this.paragraphs=new List<ExcelParagraph>();

        }






        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Protected so derived classes can raise PropertyChanged. The auto-properties here do not
        /// call it, so setting them sends no notification.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
    }

}
