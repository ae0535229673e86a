/*
 * Holds one node of a WPF tree used for matching: a list of child nodes, UI state flags, an icon
 * path and a large set of string, bool and color properties describing modules, IO entries and
 * datapoints. Every property setter compares the new value with the stored one and raises
 * PropertyChanged only on a real change, through OnPropertyChanged. The constructor picks an icon
 * pack URI, sets every child list, flag and text field to an empty default, and then stores the
 * node kind in Type. UpdateImage recomputes the icon from Type and, for Datapoint and BusDatapoint
 * nodes, from Datapoint_Type. Neither of those setters touches the icon, so callers must invoke
 * UpdateImage after changing either.
 */
using System.ComponentModel;
using MahApps.Metro.IconPacks;

namespace BELDANOR
{
    public class TreeNodeMatching : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by OnPropertyChanged. It is null until a binding or handler subscribes, and the
        /// null-conditional call in OnPropertyChanged allows for that.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// Public field, not a property, so reading or assigning it raises no notification. No
        /// member of this class assigns it, so it stays null until code outside sets it.
        /// </summary>
        public TreeNodeMatching _parent;
        /// <summary>
        /// Declared nullable, but the constructor always assigns an empty collection. Children is
        /// therefore non-null unless someone later assigns null through the setter.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<TreeNodeMatching>? _children;
        private bool _isExpanded;
        private bool _isSelected;
        private bool _canMove;
        private bool _canAcceptChildren;
        /// <summary>
        /// Pack URI of the node's image. The constructor and UpdateImage write this field directly,
        /// bypassing the Icon setter and its change check.
        /// </summary>
        private String _icon;

        /// <summary>
        /// _type is the node kind string, such as "Database", "CPU" or "Modul". It chooses the
        /// initial icon and is then stored in Type.
        /// </summary>
        public TreeNodeMatching(String _type)
        {
            // Assigned through the property so the field is never left null. No handler can be
            // attached during construction, so the notification raised here reaches no one.
            this.Children = new System.Collections.ObjectModel.ObservableCollection<TreeNodeMatching>();
            this.IsExpanded = false;
            // The three flags are written to their fields directly, which leaves them false
            // without any notification.
            this._isSelected = false;
            this._canMove = false;
            this._canAcceptChildren = false;
            if (Type == "Datapoint" || Type == "BusDatapoint")
            {
                switch (Datapoint_Type)
                {
                    case "BO":
                        this._icon = "pack://application:,,,/Images/IO_BO.png";
                        break;
                    case "BI":
                        this._icon = "pack://application:,,,/Images/IO_BI.png";
                        break;
                    case "AO":
                        this._icon = "pack://application:,,,/Images/IO_AO.png";
                        break;
                    case "AI":
                        this._icon = "pack://application:,,,/Images/IO_AI.png";
                        break;
                    case "MO":
                        this._icon = "pack://application:,,,/Images/IO_MO.png";
                        break;
                    case "MI":
                        this._icon = "pack://application:,,,/Images/IO_MI.png";
                        break;
                    default:
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        break;
                }
            }
            else
            {
                // Maps the node kind to an image. For example, "CPU" gives IO_CPU.png, while
                // "Database" and "Database_DP" share IO_DB.png. "Modul_IO", any unlisted string
                // and a null _type all end on the empty image.
                switch (_type)
                {
                    case "Database":
                        this._icon = "pack://application:,,,/Images/IO_DB.png";
                        break;
                    case "BusDevice":
                        this._icon = "pack://application:,,,/Images/IO_Component.png";
                        break;
                    case "Database_DP":
                        this._icon = "pack://application:,,,/Images/IO_DB.png";
                        break;
                    case "CPU":
                        this._icon = "pack://application:,,,/Images/IO_CPU.png";
                        break;
                    case "Modul":
                        this._icon = "pack://application:,,,/Images/IO_Modul.png";
                        break;
                    case "System":
                        this._icon = "pack://application:,,,/Images/IO_Folder.png";
                        break;
                    case "Modul_IO":
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        break;
                    default:
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        break;
                }
            }

            // Type is assigned only after the icon has been chosen. Any later change to Type needs
            // an UpdateImage call before the icon follows it.
            this.Matched = false;
            this.Type = _type;

            // Every text property starts as an empty string rather than null. Bindings and the
            // string comparisons in the setters therefore see "" until real data is filled in.
            this.IO_ID = "";
            this.Modul_Key = "";
            this.Modul_Counter = "";
            this.Modul_Counter_New = "";
            this.Modul_Type = "";
            this.Modul_Power = "";
            this.Modul_CPUName = "";
            this.Modul_ID = "";
            // These two lines write backing fields directly, while their neighbours go through the
            // setters. The stored values come out the same, and no notification matters here
            // because nothing is subscribed yet.
            this.modul_MakroID = "";
            this.modul_PageID = "";

            // Each node gets its own KeyValues instance, so filling one node's key values does not
            // affect another node.
            this.Datapoint_KeyValues = new Classes.KeyValues();
            this.Datapoint_KeyValues_Label = "";
            this.Datapoint_KeyValues_Key = "";

            this.IO_Name = "";
            this.IO_Description = "";
            this.IO_Filter = "";
            // The four IO kind flags all start cleared.
            this.IO_AI = false;
            this.IO_AO = false;
            this.IO_BI = false;
            this.IO_BO = false;
            this.IO_Link_Page_ID = "";
            this.IO_Link_Component_ID = "";
            this.IO_Link_Datapoint_ID = "";
            this.Datapoint_Datapoint_ID = "";
            this.Datapoint_Component_ID = "";
            this.Datapoint_Page_ID = "";
            this.Datapoint_Type = "";
            this.Datapoint_Communication = "";
            this.Datapoint_Key = "";
            this.Datapoint_Counter = "";
            this.Datapoint_Signal = "";
            this.Datapoint_LVB = "";
            this.Datapoint_Function = "";
            this.Datapoint_FunctionShort = "";
            this.Datapoint_FunctionLong = "";
            this.Datapoint_Note = "";
            this.Datapoint_Comment = "";
            this.Datapoint_Function_Source = "";
            this.Datapoint_Function_Name = "";
            this.Datapoint_MakroID = "";
            this.Datapoint_Mark = "";
            this.Datapoint_Option = "";
            // The colors are nullable. Both the Excel mark and the in-app mark start as a
            // transparent fill with a black stroke.
            this.Datapoint_Mark_Excel_Fill = System.Windows.Media.Colors.Transparent;
            this.Datapoint_Mark_Excel_Stroke = System.Windows.Media.Colors.Black;
            this.Datapoint_Mark_Fill = System.Windows.Media.Colors.Transparent;
            this.Datapoint_Mark_Stroke = System.Windows.Media.Colors.Black;
            this.Datapoint_Mark_Style = "";
        }

        /// <summary>
        /// Recomputes the icon after Type or Datapoint_Type has changed. Neither setter does this
        /// itself, so code that edits them must call this method to keep the image in step.
        /// </summary>
        public void UpdateImage()
        {
            // Datapoint and BusDatapoint nodes take their image from the signal kind in
            // Datapoint_Type rather than from the node kind.
            if (Type == "Datapoint" || Type == "BusDatapoint")
            {
                // For example, Datapoint_Type "AI" gives IO_AI.png and "MO" gives IO_MO.png. The
                // empty string set by the constructor, or any unlisted value, gives IO_Emtpy.png.
                switch (Datapoint_Type)
                {
                    case "BO":
                        this._icon = "pack://application:,,,/Images/IO_BO.png";
                        break;
                    case "BI":
                        this._icon = "pack://application:,,,/Images/IO_BI.png";
                        break;
                    case "AO":
                        this._icon = "pack://application:,,,/Images/IO_AO.png";
                        break;
                    case "AI":
                        this._icon = "pack://application:,,,/Images/IO_AI.png";
                        break;
                    case "MO":
                        this._icon = "pack://application:,,,/Images/IO_MO.png";
                        break;
                    case "MI":
                        this._icon = "pack://application:,,,/Images/IO_MI.png";
                        break;
                    default:
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        break;
                }
            }
            else
            {
                // Same mapping as the constructor's switch on _type, but read from the current
                // Type.
                switch (Type)
                {
                    case "Database":
                        this._icon = "pack://application:,,,/Images/IO_DB.png";
                        break;
                    case "BusDevice":
                        this._icon = "pack://application:,,,/Images/IO_Component.png";
                        break;
                    case "Database_DP":
                        this._icon = "pack://application:,,,/Images/IO_DB.png";
                        break;
                    case "CPU":
                        this._icon = "pack://application:,,,/Images/IO_CPU.png";
                        break;
                    case "Modul":
                        this._icon = "pack://application:,,,/Images/IO_Modul.png";
                        break;
                    case "System":
                        this._icon = "pack://application:,,,/Images/IO_Folder.png";
                        break;
                    case "Modul_IO":
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        break;
                    default:
                        this._icon = "pack://application:,,,/Images/IO_Emtpy.png";
                        // This writes the backing field, not the Icon property; the notification
                        // for Icon is raised once at the end of this method.
                        break;
                }
            }
            // The notification is raised even when the chosen URI equals the previous one, so
            // bound images always re-read Icon after this call.
            OnPropertyChanged(nameof(Icon));
        }
        /// <summary>
        /// CallerMemberName means a call with no argument from a property setter passes that
        /// setter's property name. For example, a change made in the IsExpanded setter is reported
        /// as "IsExpanded".
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            // A new event args object is built on each call, and the null-conditional invoke skips
            // the call when nothing is subscribed.
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public System.Collections.ObjectModel.ObservableCollection<TreeNodeMatching> Children
        {
            get
            {
                return _children;
            }
            set
            {
                // object.Equals returns true for the same collection instance, and also when both
                // sides are null, so reassigning the current list raises nothing. Assigning a
                // different collection raises Children, so bound item sources switch to the new
                // list.
                if (object.Equals(value, _children))
                {
                    return;
                }

                _children = value;
                OnPropertyChanged();
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                // Only a real change is stored and reported, so writing back the current expansion
                // state raises no event.
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsSelected {
            get => _isSelected;
            set {
                // Same change guard as IsExpanded. Selecting an already selected node is a no-op.
                if (value == _isSelected) return;

                _isSelected = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Stored and reported only; no member of this class reads this flag or CanMove to restrict
        /// Children.
        /// </summary>
        public bool CanAcceptChildren
        {
            get => _canAcceptChildren;
            set
            {
                if (value == _canAcceptChildren) return;

                _canAcceptChildren = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Starts false from the constructor, like CanAcceptChildren and IsSelected.
        /// </summary>
        public bool CanMove {
            get => _canMove;
            set {
                if (value == _canMove) return;

                _canMove = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Assigning Icon directly notifies only when the URI string differs. UpdateImage, by
        /// contrast, writes the field and always notifies.
        /// </summary>
        public String Icon {
            get => _icon;
            set {
                if (_icon != value)
                {
                    _icon = value;
                    OnPropertyChanged();
                }
            }
        }

        private string type;
        /// <summary>
        /// Changing Type notifies only Type itself. Icon keeps its old image until UpdateImage
        /// runs.
        /// </summary>
        public String Type
        {
            get => type;
            set
            {
                // String equality here is ordinal and case-sensitive. A Type of "cpu" is therefore
                // a different value from "CPU" and would fall to the empty icon in UpdateImage.
                if (type == value) return;
                type = value;
                OnPropertyChanged();
            }
        }

        private bool matched;
        /// <summary>
        /// Starts false in the constructor. Like every flag here, it notifies only on an actual
        /// flip.
        /// </summary>
        public bool Matched
        {
            get => matched;
            set {
                if (matched != value)
                {
                    matched = value;
                    OnPropertyChanged();
                }
            }
        }

        private string iO_Link_Page_ID;
        /// <summary>
        /// The three IO_Link_* IDs are kept as text, and the constructor starts each as "". Their
        /// setters compare strings by value, so assigning an equal string built elsewhere raises
        /// nothing.
        /// </summary>
        public string IO_Link_Page_ID
        {
            get => iO_Link_Page_ID;
            set {
                if (iO_Link_Page_ID != value)
                {
                    iO_Link_Page_ID = value;
                    OnPropertyChanged();
                }
            }
        }
        private string iO_Link_Component_ID;
        public string IO_Link_Component_ID
        {
            get => iO_Link_Component_ID;
            set {
                if (iO_Link_Component_ID != value)
                {
                    iO_Link_Component_ID = value;
                    OnPropertyChanged();
                }
            }
        }
        private string iO_Link_Datapoint_ID;
        public string IO_Link_Datapoint_ID
        {
            get => iO_Link_Datapoint_ID;
            set {
                if (iO_Link_Datapoint_ID != value)
                {
                    iO_Link_Datapoint_ID = value;
                    OnPropertyChanged();
                }
            }
        }

        private string iO_ID;
        /// <summary>
        /// Held as a string like the other IDs, so "07" and "7" count as different values and
        /// trigger a notification.
        /// </summary>
        public string IO_ID
        {
            get => iO_ID;
            set {
                if (iO_ID != value)
                {
                    iO_ID = value;
                    OnPropertyChanged();
                }
            }
        }
        private string modul_Key;
        /// <summary>
        /// The Modul_* properties follow the same pattern: a string field, an ordinal value check
        /// and a notification named after the property.
        /// </summary>
        public string Modul_Key
        {
            get => modul_Key;
            set {
                if(modul_Key != value)
                {
                    modul_Key = value;
                    OnPropertyChanged();
                }


            }
        }
        private string modul_Counter;
        public string Modul_Counter
        {
            get => modul_Counter;
            set {
                if (modul_Counter != value)
                {
                    modul_Counter = value;
                    OnPropertyChanged();
                }
            }
        }
        private string modul_Counter_New;
        /// <summary>
        /// Separate from Modul_Counter, and changing one never updates the other, so each must be
        /// set on its own.
        /// </summary>
        public string Modul_Counter_New
        {
            get => modul_Counter_New;
            set {
                if (modul_Counter_New != value)
                {
                    modul_Counter_New = value;
                    OnPropertyChanged();
                }
            }
        }
        private string modul_Type;
        public string Modul_Type
        {
            get => modul_Type;
            set {
                if (modul_Type != value)
                {
                    modul_Type = value;
                    OnPropertyChanged();
                }
            }
        }
        private string modul_Power;
        public string Modul_Power
        {
            get => modul_Power;
            set {
                if (modul_Power != value)
                {
                    modul_Power = value;
                    OnPropertyChanged();
                }

            }
        }
        private string modul_CPUName;
        public string Modul_CPUName
        {
            get => modul_CPUName;
            set {
                if (modul_CPUName != value)
                {
                    modul_CPUName = value;
                    OnPropertyChanged();
                }

            }
        }
        private string modul_ID;
        public string Modul_ID
        {
            get => modul_ID;
            set {
                if (modul_ID != value)
                {
                    modul_ID = value;
                    OnPropertyChanged();
                }

            }
        }
        private string modul_PageID;
        public string Modul_PageID
        {
            get => modul_PageID;
            set {
                if (modul_PageID != value)
                {
                    modul_PageID = value;
                    OnPropertyChanged();
                }

            }
        }
        private string modul_MakroID;
        public string Modul_MakroID
        {
            get => modul_MakroID;
            set {
                if (modul_MakroID != value)
                {
                    modul_MakroID = value;
                    // Passes the property name explicitly. It equals what CallerMemberName would
                    // supply, so renaming the property also requires changing this string.
                    OnPropertyChanged("Modul_MakroID");
                }

            }
        }


        private Classes.KeyValues datapoint_KeyValues;
        public Classes.KeyValues Datapoint_KeyValues
        {
            get => datapoint_KeyValues;
            set
            {
                // Uses whatever != operator Classes.KeyValues has, which by default is reference
                // identity. Changing entries inside the same instance then raises no notification
                // here, and only assigning another instance does.
                if(datapoint_KeyValues != value)
                {
                    datapoint_KeyValues = value;
                    OnPropertyChanged();
                }
            }

        }

        private string datapoint_KeyValues_Label;
        public string Datapoint_KeyValues_Label
        {
            get => datapoint_KeyValues_Label;
            set {
                if (datapoint_KeyValues_Label != value)
                {
                    datapoint_KeyValues_Label = value;
                    // The explicit name matches the property, as with Modul_MakroID, so it must be
                    // kept in step on a rename.
                    OnPropertyChanged("Datapoint_KeyValues_Label");
                }

            }
        }

        private string datapoint_KeyValues_Key;
        public string Datapoint_KeyValues_Key
        {
            get => datapoint_KeyValues_Key;
            set
            {
                if (datapoint_KeyValues_Key != value)
                {
                    datapoint_KeyValues_Key = value;
                    // Same explicit-name rule as the label above.
                    OnPropertyChanged("Datapoint_KeyValues_Key");
                }

            }
        }

        private string iO_Name;
        /// <summary>
        /// The IO_* text properties start as "" and notify by their own names through
        /// CallerMemberName.
        /// </summary>
        public string IO_Name 
        {
            get => iO_Name;
            set {
                if (iO_Name != value)
                {
                    iO_Name = value;
                    OnPropertyChanged();
                }
            
            }
        }
        private string iO_Description;
        public string IO_Description
        {
            get => iO_Description;
            set
            {
                if (iO_Description != value)
                {
                    iO_Description = value;
                    OnPropertyChanged();
                }

            }
        }
        private string iO_Filter;
        public string IO_Filter
        {
            get => iO_Filter;
            set
            {
                if (iO_Filter != value)
                {
                    iO_Filter = value;
                    OnPropertyChanged();
                }

            }
        }
        private bool iO_AI;
        /// <summary>
        /// The four IO_AI/IO_AO/IO_BI/IO_BO flags are independent. Nothing here keeps them
        /// exclusive or links them to Datapoint_Type.
        /// </summary>
        public bool IO_AI
        {
            get => iO_AI;
            set
            {
                if (iO_AI != value)
                {
                    iO_AI = value;
                    OnPropertyChanged();
                }

            }
        }
        private bool iO_AO;
        public bool IO_AO
        {
            get => iO_AO;
            set
            {
                if (iO_AO != value)
                {
                    iO_AO = value;
                    OnPropertyChanged();
                }

            }
        }
        private bool iO_BI;
        public bool IO_BI
        {
            get => iO_BI;
            set
            {
                if (iO_BI != value)
                {
                    iO_BI = value;
                    OnPropertyChanged();
                }

            }
        }
        private bool iO_BO;
        public bool IO_BO
        {
            get => iO_BO;
            set
            {
                if (iO_BO != value)
                {
                    iO_BO = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Datapoint_ID;
        /// <summary>
        /// The Datapoint_*_ID strings are plain values, and nothing in this class ties them to the
        /// IO_Link_*_ID properties.
        /// </summary>
        public string Datapoint_Datapoint_ID
        {
            get => datapoint_Datapoint_ID;
            set
            {
                if (datapoint_Datapoint_ID != value)
                {
                    datapoint_Datapoint_ID = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Component_ID;
        public string Datapoint_Component_ID
        {
            get => datapoint_Component_ID;
            set
            {
                if (datapoint_Component_ID != value)
                {
                    datapoint_Component_ID = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_Page_ID;
        public string Datapoint_Page_ID
        {
            get => datapoint_Page_ID;
            set
            {
                if (datapoint_Page_ID != value)
                {
                    datapoint_Page_ID = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Type;
        /// <summary>
        /// Drives the image of Datapoint and BusDatapoint nodes in UpdateImage, yet this setter
        /// does not call that method. Change it and then call UpdateImage to refresh Icon.
        /// </summary>
        public string Datapoint_Type
        {
            get => datapoint_Type;
            set
            {
                if (datapoint_Type != value)
                {
                    datapoint_Type = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Communication;
        public string Datapoint_Communication
        {
            get => datapoint_Communication;
            set
            {
                if (datapoint_Communication != value)
                {
                    datapoint_Communication = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Key;
        /// <summary>
        /// Like every datapoint string here, it starts as "" and compares ordinally, so differing
        /// case counts as a change.
        /// </summary>
        public string Datapoint_Key
        {
            get => datapoint_Key;
            set
            {
                if (datapoint_Key != value)
                {
                    datapoint_Key = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_Counter;
        public string Datapoint_Counter
        {
            get => datapoint_Counter;
            set
            {
                if (datapoint_Counter != value)
                {
                    datapoint_Counter = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Signal;
        public string Datapoint_Signal
        {
            get => datapoint_Signal;
            set
            {
                if (datapoint_Signal != value)
                {
                    datapoint_Signal = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_LVB;
        public string Datapoint_LVB
        {
            get => datapoint_LVB;
            set
            {
                if (datapoint_LVB != value)
                {
                    datapoint_LVB = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_Function;
        public string Datapoint_Function
        {
            get => datapoint_Function;
            set
            {
                if (datapoint_Function != value)
                {
                    datapoint_Function = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_FunctionShort;
        public string Datapoint_FunctionShort
        {
            get => datapoint_FunctionShort;
            set
            {
                if (datapoint_FunctionShort != value)
                {
                    datapoint_FunctionShort = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_FunctionLong;
        public string Datapoint_FunctionLong
        {
            get => datapoint_FunctionLong;
            set
            {
                if (datapoint_FunctionLong != value)
                {
                    datapoint_FunctionLong = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Note;
        public string Datapoint_Note
        {
            get => datapoint_Note;
            set
            {
                if (datapoint_Note != value)
                {
                    datapoint_Note = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Comment;
        public string Datapoint_Comment
        {
            get => datapoint_Comment;
            set
            {
                if (datapoint_Comment != value)
                {
                    datapoint_Comment = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Function_Source;
        public string Datapoint_Function_Source
        {
            get => datapoint_Function_Source;
            set
            {
                if (datapoint_Function_Source != value)
                {
                    datapoint_Function_Source = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_Function_Name;
        public string Datapoint_Function_Name
        {
            get => datapoint_Function_Name;
            set
            {
                if (datapoint_Function_Name != value)
                {
                    datapoint_Function_Name = value;
                    OnPropertyChanged();
                }

            }
        }

        private string datapoint_MakroID;
        /// <summary>
        /// Separate from Modul_MakroID. A datapoint and a module each keep their own value, with no
        /// syncing in this class.
        /// </summary>
        public string Datapoint_MakroID
        {
            get => datapoint_MakroID;
            set
            {
                if (datapoint_MakroID != value)
                {
                    datapoint_MakroID = value;
                    OnPropertyChanged();
                }

            }
        }


        private string datapoint_Mark;
        public string Datapoint_Mark
        {
            get => datapoint_Mark;
            set
            {
                if (datapoint_Mark != value)
                {
                    datapoint_Mark = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_Option;
        public string Datapoint_Option
        {
            get => datapoint_Option;
            set
            {
                if (datapoint_Option != value)
                {
                    datapoint_Option = value;
                    OnPropertyChanged();
                }

            }
        }

        private System.Windows.Media.Color? datapoint_Mark_Excel_Fill;
        /// <summary>
        /// Nullable Color uses lifted !=. A null versus a color counts as a change, two nulls do
        /// not, and two colors compare by their channel values.
        /// </summary>
        public System.Windows.Media.Color? Datapoint_Mark_Excel_Fill
        {
            get => datapoint_Mark_Excel_Fill;
            set
            {
                if (datapoint_Mark_Excel_Fill != value)
                {
                    datapoint_Mark_Excel_Fill = value;
                    OnPropertyChanged();
                }

            }
        }
        private System.Windows.Media.Color? datapoint_Mark_Excel_Stroke;
        /// <summary>
        /// The constructor sets this to Black, so the first assignment of Black raises nothing.
        /// </summary>
        public System.Windows.Media.Color? Datapoint_Mark_Excel_Stroke
        {
            get => datapoint_Mark_Excel_Stroke;
            set
            {
                if (datapoint_Mark_Excel_Stroke != value)
                {
                    datapoint_Mark_Excel_Stroke = value;
                    OnPropertyChanged();
                }

            }
        }

        private System.Windows.Media.Color? datapoint_Mark_Fill;
        /// <summary>
        /// The in-app fill mirrors the Excel fill's Transparent default but is stored and notified
        /// separately.
        /// </summary>
        public System.Windows.Media.Color? Datapoint_Mark_Fill
        {
            get => datapoint_Mark_Fill;
            set
            {
                if (datapoint_Mark_Fill != value)
                {
                    datapoint_Mark_Fill = value;
                    OnPropertyChanged();
                }

            }
        }
        private System.Windows.Media.Color? datapoint_Mark_Stroke;
        /// <summary>
        /// Stroke default is Black, like the Excel stroke. Set both if the two marks should match.
        /// </summary>
        public System.Windows.Media.Color? Datapoint_Mark_Stroke
        {
            get => datapoint_Mark_Stroke;
            set
            {
                if (datapoint_Mark_Stroke != value)
                {
                    datapoint_Mark_Stroke = value;
                    OnPropertyChanged();
                }

            }
        }
        private string datapoint_Mark_Style;
        /// <summary>
        /// Last mark property. It starts as "" and is compared and notified the same way as the
        /// other strings.
        /// </summary>
        public string Datapoint_Mark_Style
        {
            get => datapoint_Mark_Style;
            set
            {
                if (datapoint_Mark_Style != value)
                {
                    datapoint_Mark_Style = value;
                    OnPropertyChanged();
                }

            }
        }
    }
}
