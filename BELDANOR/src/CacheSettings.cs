/*
 * Holds the application's user settings, grouped by Category attribute into License, Paths,
 * Options and Theme for display in a property grid. Each public property wraps a private
 * auto-property and raises PropertyChanged with its own name on every set, so anything bound to it
 * sees each replaced value. The constructor fills the backing members directly, which sets
 * defaults without raising any change event. LicenseLink and RecentProjects carry
 * Display(AutoGenerateField = false) so they stay out of generated fields while still being stored
 * and notified.
 */
using BELDANOR.Enums;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Windows.Forms;


namespace BELDANOR
{
    /// <summary>
    /// Each class-level Editor attribute pairs a string that matches a property name below, spelled
    /// as declared (OnlineLibrarys included), with a custom editor type from Propertygrid.
    /// </summary>
    [Editor("Transfer", typeof(Propertygrid.CustomLicenseEditor))]
    [Editor("ThemeColor", typeof(Propertygrid.CustomColorPickerPalette))]
    [Editor("ThemeIcons", typeof(Propertygrid.CustomIconsEditor))]
    [Editor("FolderProjects", typeof(Propertygrid.CustomFolderPickerEditor))]
    [Editor("FolderResources", typeof(Propertygrid.CustomFolderPickerEditor))]
    [Editor("OnlineLibrarys", typeof(Propertygrid.CustomListStringEditor))]
    public class CacheSettings : INotifyPropertyChanged
    {
        /// <summary>
        /// Like every backing member in this class, this is a private auto-property rather than a
        /// plain field; the public property reads and writes it and adds the notification.
        /// </summary>
        private string email { get; set; }
        [Category("License")]
        public string Email
        {
            get { return email; }
            // There is no equality check, so assigning the same value again still raises
            // PropertyChanged.
            set
            {
                email = value;
                OnPropertyChanged("Email");
            }
        }


        private string license { get; set; }      
        [Category("License")]
        public string License
        {
            get { return license; }
            set { 
                license = value;
                OnPropertyChanged("License");
            }
        }

        private string licenseLink { get; set; }
        [Category("License")]
        [Display(AutoGenerateField = false)]
        public string LicenseLink
        {
            get { return licenseLink; }
            set { 
                licenseLink = value;
                OnPropertyChanged("LicenseLink");
            }
        }


        /// <summary>
        /// Transfer is not assigned in the constructor, so it starts as null rather than an empty
        /// string.
        /// </summary>
        private string transfer { get; set; }
        [Category("License")]        
        public string Transfer
        {
            get { return transfer; }
            set { 
                transfer = value;
                OnPropertyChanged("Transfer");
            }
        }

        
        private string company { get; set; }       
        [Category("License")]
        [ReadOnly(true)]
        public string Company
        {
            get { return company; }
            set { 
                company = value;
                OnPropertyChanged("Company");
            }
        }

        private string valid { get; set; }       
        [Category("License")]
        [ReadOnly(true)]
        public string Valid
        {
            get { return valid; }
            set { 
                valid = value;
                OnPropertyChanged("Valid");
            }
        }

        private string folderProjects { get; set; }
        [Category("Paths")]
        public string FolderProjects
        {
            get { return folderProjects; }
            set { 
                folderProjects = value;
                OnPropertyChanged("FolderProjects");
            }
        }

        private string folderResources { get; set; }
        [Category("Paths")]
        public string FolderResources
        {
            get { return folderResources; }
            set { 
                folderResources = value;
                OnPropertyChanged("FolderResources");
            }
        }


        private List<string> onlineLibrarys { get; set; }      
        [Category("Paths")]
        public List<string> OnlineLibrarys
        {
            get { return onlineLibrarys; }
            set { 
                onlineLibrarys = value;
                OnPropertyChanged("OnlineLibrarys");
            }
        }

        private OutSource outSourceProjects { get; set; }
        [Category("Options")]
        public OutSource OutSourceProjects
        {
            get { return outSourceProjects; }
            set { 
                outSourceProjects = value;
                OnPropertyChanged("OutSourceProjects");
            }
        }



        /// <summary>
        /// The brush type comes from WPF's System.Windows.Media, not from Windows Forms.
        /// </summary>
        private System.Windows.Media.Brush themeColor { get; set; }
        [Category("Theme")]
        public System.Windows.Media.Brush ThemeColor
        {
            get { return themeColor; }
            set { 
                themeColor = value;
                OnPropertyChanged("ThemeColor");
            }
        }

        private ThemeStyle themeStyle { get; set; }
        [Category("Theme")]
        public ThemeStyle ThemeStyle
        {
            get { return themeStyle; }
            set { 
                themeStyle = value;
                OnPropertyChanged("ThemeStyle");              
            }
        }


        /// <summary>
        /// ThemeIcons is also left unset by the constructor and starts as null.
        /// </summary>
        private string themeIcons { get; set; }
        [Category("Theme")]
        public string ThemeIcons
        {
            get { return themeIcons; }
            set { 
                themeIcons = value;
                OnPropertyChanged("ThemeIcons");
            }
        }

        
        private Language themeLanguage { get; set; }
        [Category("Theme")]
        public Language ThemeLanguage
        {
            get { return themeLanguage; }
            set { 
                themeLanguage = value;
                OnPropertyChanged("ThemeLanguage");              
            }
        }

        //Hiden
        private List<string> recentProjects { get; set; }    
        [Display(AutoGenerateField = false)]
        public List<string> RecentProjects
        {
            get { return recentProjects; }
            set { 
                recentProjects = value;
                OnPropertyChanged("RecentProjects");
            }
        }



        /// <summary>
        /// Writes the lowercase backing members instead of the public properties, so no
        /// PropertyChanged fires while defaults are set.
        /// </summary>
        public CacheSettings()
        {
            this.email = "user@mail.example";
            this.license = "";
            this.licenseLink = "";
            this.company = "";
            this.valid = ("16-09-1993");
            this.folderProjects = "";
            this.folderResources = "";
            // Both lists start empty rather than null, so callers can add entries without a null
            // check.
            this.onlineLibrarys = new List<string>();
            this.outSourceProjects = OutSource.never;
            this.themeStyle = ThemeStyle.Office2019DarkGray;
            this.themeColor = System.Windows.Media.Brushes.Black;
            this.themeLanguage = Language.DE;
            this.recentProjects = new List<string>();
            
        }


        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Every setter passes its name as a string literal, so CallerMemberName only matters for a
        /// call made with no argument; renaming a property means changing its literal too.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string? name = null)
        {
            // With no subscribers the null-conditional call does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

    }
}
