/*
 * Holds one article record: notifying text fields for its data, notes and file and FX slots, and
 * silent auto-properties for IDs, keys, wire values and colours. Each backed setter raises
 * PropertyChanged only when the new value differs from the stored one. The constructor draws a
 * fresh ArticleID and fills most strings with empty or default text, so readers rarely meet null
 * after construction. Clone builds a new instance through that constructor and then overwrites the
 * copied values with this instance's values, giving a copy that carries the same ArticleID as its
 * source.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;

namespace BELDANOR.Classes
{
    /// <summary>
    /// Implements INotifyPropertyChanged so a data-bound view refreshes when a backed property is
    /// set. Auto-properties such as PageID, ComponentID, ArticleID, MakroID, LinkID, Creator,
    /// Editor and the key_, system_, wire_ and mark_ members raise no notification, so a view bound
    /// to them does not see later changes.
    /// </summary>
    public class ExcelArticle : INotifyPropertyChanged
    {
        // ID
        public string PageID { get; set; }
        public string ComponentID { get; set; }
        /// <summary>
        /// The constructor gives ArticleID a new GUID string. Clone then writes the source's value
        /// over that GUID, so a clone carries the same ArticleID as the article it came from.
        /// </summary>
        public string ArticleID { get; set; }

        // Daten

        private string name;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Name
        {
            get { return name; }
            set
            {
                // String != compares text by value, so assigning equal text skips the event. Null
                // and the empty string still count as different, which is why the constructor's
                // first assignment of "" does reach OnPropertyChanged.
                if (name != value)
                {
                    name = value;
                    // nameof keeps the event's property name in step with the property if it is
                    // renamed. Listeners match on this exact string.
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private string description;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Description
        {
            get { return description; }
            set
            {
                if (description != value)
                {
                    description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }        

        private string manufacturer_Long;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Manufacturer_Long
        {
            get { return manufacturer_Long; }
            set
            {
                if (manufacturer_Long != value)
                {
                    manufacturer_Long = value;
                    OnPropertyChanged(nameof(Manufacturer_Long));
                }
            }
        }

        private string manufacturer_Short;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Manufacturer_Short
        {
            get { return manufacturer_Short; }
            set
            {
                if (manufacturer_Short != value)
                {
                    manufacturer_Short = value;
                    OnPropertyChanged(nameof(Manufacturer_Short));
                }
            }
        }

        private string supplier;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Supplier
        {
            get { return supplier; }
            set
            {
                if (supplier != value)
                {
                    supplier = value;
                    OnPropertyChanged(nameof(Supplier));
                }
            }
        }

        private string group;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Group
        {
            get { return group; }
            set
            {
                if (group != value)
                {
                    group = value;
                    OnPropertyChanged(nameof(Group));
                }
            }
        }

        private string eAN;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string EAN
        {
            get { return eAN; }
            set
            {
                if (eAN != value)
                {
                    eAN = value;
                    OnPropertyChanged(nameof(EAN));
                }
            }
        }

        private string orderNumber;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string OrderNumber
        {
            get { return orderNumber; }
            set
            {
                if (orderNumber != value)
                {
                    orderNumber = value;
                    OnPropertyChanged(nameof(OrderNumber));
                }
            }
        }

        /// <summary>
        /// The constructor sets the default unit to "Stk". Like the other text fields, Unit accepts
        /// any string without checking it.
        /// </summary>
        private string unit;
        /// <summary>
        /// Text (Stk, m, t, ...)
        /// </summary>
        public string Unit
        {
            get { return unit; }
            set
            {
                if (unit != value)
                {
                    unit = value;
                    OnPropertyChanged(nameof(Unit));
                }
            }
        }

        /// <summary>
        /// Quantity is held as text rather than as a number. The constructor starts it at "1".
        /// Nothing in this class parses or validates it, so any string is stored as given,
        /// including an empty one.
        /// </summary>
        private string quantity;
        /// <summary>
        /// -> leer = spezial Größe / float to string
        /// </summary>
        public string Quantity
        {
            get { return quantity; }
            set
            {
                if (quantity != value)
                {
                    quantity = value;
                    OnPropertyChanged(nameof(Quantity));
                }
            }
        }

        /// <summary>
        /// A bool field starts as false. The constructor's OnSite = false therefore finds no
        /// difference and never calls OnPropertyChanged. Only a later switch to true notifies
        /// listeners.
        /// </summary>
        private bool onSite;
        /// <summary>
        /// bool
        /// </summary>
        public bool OnSite
        {
            get { return onSite; }
            set
            {
                if (onSite != value)
                {
                    onSite = value;
                    OnPropertyChanged(nameof(OnSite));
                }
            }
        }

        private string tender_Short;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Tender_Short
        {
            get { return tender_Short; }
            set
            {
                if (tender_Short != value)
                {
                    tender_Short = value;
                    OnPropertyChanged(nameof(Tender_Short));
                }
            }
        }

        private string tender_Long;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Tender_Long
        {
            get { return tender_Long; }
            set
            {
                if (tender_Long != value)
                {
                    tender_Long = value;
                    OnPropertyChanged(nameof(Tender_Long));
                }
            }
        }

        private string tender_Group;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Tender_Group
        {
            get { return tender_Group; }
            set
            {
                if (tender_Group != value)
                {
                    tender_Group = value;
                    OnPropertyChanged(nameof(Tender_Group));
                }
            }
        }

        private string tender_Type;
        /// <summary>
        /// Text (undefiniert)
        /// </summary>
        public string Tender_Type
        {
            get { return tender_Type; }
            set
            {
                if (tender_Type != value)
                {
                    tender_Type = value;
                    OnPropertyChanged(nameof(Tender_Type));
                }
            }
        }

        // Meta

        public string Creator { get; set; }
        /// <summary>
        /// The constructor fills CreatorDate from DateTime.Now.ToString(), so it holds local time
        /// formatted with the current culture. It is stored as text and is never parsed back here.
        /// </summary>
        public string CreatorDate { get; set; }
        /// <summary>
        /// Editor and EditorDate start empty. Because they are auto-properties, setting them raises
        /// no PropertyChanged.
        /// </summary>
        public string Editor { get; set; }
        public string EditorDate { get; set; }

        private string mark;
        public string Mark
        {
            get { return mark; }
            set
            {
                if (mark != value)
                {
                    mark = value;
                    OnPropertyChanged(nameof(Mark));
                }
            }
        }

        private string note;
        /// <summary>
        /// Notiz für Nutzer
        /// </summary>
        public string Note
        {
            get { return note; }
            set
            {
                if (note != value)
                {
                    note = value;
                    OnPropertyChanged(nameof(Note));
                }
            }
        }

        private string comment;
        /// <summary>
        /// Kommentar für Administratoren
        /// </summary>
        public string Comment
        {
            get { return comment; }
            set
            {
                if (comment != value)
                {
                    comment = value;
                    OnPropertyChanged(nameof(Comment));
                }
            }
        }

        // Aktionen
        string Component_Mark;


        /// <summary>
        /// MakroID and LinkID are plain auto-properties initialised to empty text. Setting them
        /// notifies no listener.
        /// </summary>
        public string MakroID { get; set; }
        public string LinkID { get; set; }

        /// <summary>
        /// Four File_Function/File_Path pairs follow, numbered 1 to 4. Each uses the same
        /// change-checking setter, starts empty in the constructor and is copied by Clone.
        /// </summary>
        private string file_Function_1;
        public string File_Function_1
        {
            get { return file_Function_1; }
            set
            {
                if (file_Function_1 != value)
                {
                    file_Function_1 = value;
                    OnPropertyChanged(nameof(File_Function_1));
                }
            }
        }

        private string file_Path_1;
        public string File_Path_1
        {
            get { return file_Path_1; }
            set
            {
                if (file_Path_1 != value)
                {
                    file_Path_1 = value;
                    OnPropertyChanged(nameof(File_Path_1));
                }
            }
        }

        private string file_Function_2;
        public string File_Function_2
        {
            get { return file_Function_2; }
            set
            {
                if (file_Function_2 != value)
                {
                    file_Function_2 = value;
                    OnPropertyChanged(nameof(File_Function_2));
                }
            }
        }

        private string file_Path_2;
        public string File_Path_2
        {
            get { return file_Path_2; }
            set
            {
                if (file_Path_2 != value)
                {
                    file_Path_2 = value;
                    OnPropertyChanged(nameof(File_Path_2));
                }
            }
        }

        private string file_Function_3;
        public string File_Function_3
        {
            get { return file_Function_3; }
            set
            {
                if (file_Function_3 != value)
                {
                    file_Function_3 = value;
                    OnPropertyChanged(nameof(File_Function_3));
                }
            }
        }

        private string file_Path_3;
        public string File_Path_3
        {
            get { return file_Path_3; }
            set
            {
                if (file_Path_3 != value)
                {
                    file_Path_3 = value;
                    OnPropertyChanged(nameof(File_Path_3));
                }
            }
        }

        private string file_Function_4;
        public string File_Function_4
        {
            get { return file_Function_4; }
            set
            {
                if (file_Function_4 != value)
                {
                    file_Function_4 = value;
                    OnPropertyChanged(nameof(File_Function_4));
                }
            }
        }

        private string file_Path_4;
        public string File_Path_4
        {
            get { return file_Path_4; }
            set
            {
                if (file_Path_4 != value)
                {
                    file_Path_4 = value;
                    OnPropertyChanged(nameof(File_Path_4));
                }
            }
        }

        /// <summary>
        /// FX1 through FX15 are fifteen text slots with identical notifying setters. The
        /// constructor sets every one of them to empty text, and Clone copies each one.
        /// </summary>
        private string fX1;
        public string FX1
        {
            get { return fX1; }
            set
            {
                if (fX1 != value)
                {
                    fX1 = value;
                    OnPropertyChanged(nameof(FX1));
                }
            }
        }

        private string fX2;
        public string FX2
        {
            get { return fX2; }
            set
            {
                if (fX2 != value)
                {
                    fX2 = value;
                    OnPropertyChanged(nameof(FX2));
                }
            }
        }

        private string fX3;
        public string FX3
        {
            get { return fX3; }
            set
            {
                if (fX3 != value)
                {
                    fX3 = value;
                    OnPropertyChanged(nameof(FX3));
                }
            }
        }

        private string fX4;
        public string FX4
        {
            get { return fX4; }
            set
            {
                if (fX4 != value)
                {
                    fX4 = value;
                    OnPropertyChanged(nameof(FX4));
                }
            }
        }

        private string fX5;
        public string FX5
        {
            get { return fX5; }
            set
            {
                if (fX5 != value)
                {
                    fX5 = value;
                    OnPropertyChanged(nameof(FX5));
                }
            }
        }

        private string fX6;
        public string FX6
        {
            get { return fX6; }
            set
            {
                if (fX6 != value)
                {
                    fX6 = value;
                    OnPropertyChanged(nameof(FX6));
                }
            }
        }

        private string fX7;
        public string FX7
        {
            get { return fX7; }
            set
            {
                if (fX7 != value)
                {
                    fX7 = value;
                    OnPropertyChanged(nameof(FX7));
                }
            }
        }

        private string fX8;
        public string FX8
        {
            get { return fX8; }
            set
            {
                if (fX8 != value)
                {
                    fX8 = value;
                    OnPropertyChanged(nameof(FX8));
                }
            }
        }

        private string fX9;
        public string FX9
        {
            get { return fX9; }
            set
            {
                if (fX9 != value)
                {
                    fX9 = value;
                    OnPropertyChanged(nameof(FX9));
                }
            }
        }

        private string fX10;
        public string FX10
        {
            get { return fX10; }
            set
            {
                if (fX10 != value)
                {
                    fX10 = value;
                    OnPropertyChanged(nameof(FX10));
                }
            }
        }

        private string fX11;
        public string FX11
        {
            get { return fX11; }
            set
            {
                if (fX11 != value)
                {
                    fX11 = value;
                    OnPropertyChanged(nameof(FX11));
                }
            }
        }

        private string fX12;
        public string FX12
        {
            get { return fX12; }
            set
            {
                if (fX12 != value)
                {
                    fX12 = value;
                    OnPropertyChanged(nameof(FX12));
                }
            }
        }

        private string fX13;
        public string FX13
        {
            get { return fX13; }
            set
            {
                if (fX13 != value)
                {
                    fX13 = value;
                    OnPropertyChanged(nameof(FX13));
                }
            }
        }

        private string fX14;
        public string FX14
        {
            get { return fX14; }
            set
            {
                if (fX14 != value)
                {
                    fX14 = value;
                    OnPropertyChanged(nameof(FX14));
                }
            }
        }

        private string fX15;
        public string FX15
        {
            get { return fX15; }
            set
            {
                if (fX15 != value)
                {
                    fX15 = value;
                    OnPropertyChanged(nameof(FX15));
                }
            }
        }

        private string source;
        public string Source
        {
            get { return source; }
            set
            {
                if (source != value)
                {
                    source = value;
                    OnPropertyChanged(nameof(Source));
                }
            }
        }

        // Datenhaltung

        public KeyValues keyValues { get; set; }

        // Key-Daten Component
        public string key_component { get; set; }
        public string key_component_label { get; set; }
        // Key-Daten System
        public string key_system { get; set; }
        public string system_name { get; set; }
        public string system_description { get; set; }
        // Key-Daten ASP
        public string key_asp { get; set; }

        // Daten Wire
        public string wire_power { get; set; }
        /// <summary>
        /// The wire_ values are kept as text, not numbers. They start empty and raise no change
        /// event.
        /// </summary>
        public string wire_voltage { get; set; }
        public string wire_current { get; set; }
        // Dekoration
        public Color? mark_excel_fill { get; set; }
        /// <summary>
        /// The four nullable colours start as null, which means no colour has been set. Color is a
        /// struct, so Clone copies these values rather than sharing them.
        /// </summary>
        public Color? mark_excel_stroke { get; set; }
        public Color? mark_fill { get; set; }
        public Color? mark_stroke { get; set; }
        /// <summary>
        /// mark_style starts as "none" rather than as an empty string, unlike the other text
        /// members.
        /// </summary>
        public string mark_style { get; set; }

        /// <summary>
        /// Values are assigned through the property setters, so each string that changes from null
        /// to text calls OnPropertyChanged. No handler can be attached yet, however, so no event
        /// reaches anyone.
        /// </summary>
        public ExcelArticle()
        {
            // Each construction draws a fresh GUID string. When the instance is built by Clone,
            // the initializer replaces it afterwards with the source's ID.
            ArticleID = Guid.NewGuid().ToString();
            MakroID = "";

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
            // Among the descriptive fields, only Quantity and Unit get non-empty defaults, so a
            // new article starts with quantity "1" in unit "Stk".
            Quantity = "1";
            Unit = "Stk";
            Tender_Group = "";
            Tender_Type = "";
            Tender_Short = "";
            Tender_Long = "";
            Editor = "";
            EditorDate = "";
            // Creator is read from G_Settings.G.Lic_User at construction time, and whatever value
            // that holds at that moment is stored. Clone also runs this line and then overwrites
            // the result with the source's Creator.
            Creator = G_Settings.G.Lic_User;
            // Clone also runs this line, then replaces the timestamp with the source's
            // CreatorDate, so a clone keeps the original creation time.
            CreatorDate = DateTime.Now.ToString();
            Mark = "";
            Component_Mark = "";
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
            Source = "";
            // Each new article gets its own KeyValues instance here. For a clone, the initializer
            // then replaces this instance with the source's keyValues.
            keyValues = new KeyValues();
            key_component = "";
            key_component_label = "";
            key_system = "";
            system_name = "";
            system_description = "";
            key_asp = "";
            wire_power = "";
            wire_voltage = "";
            wire_current = "";
            mark_excel_fill = null;
            mark_excel_stroke = null;
            mark_fill = null;
            mark_stroke = null;
            mark_style = "none";
        }

        /// <summary>
        /// Builds the copy with an object initializer. The parameterless constructor runs first,
        /// drawing a new GUID, reading Creator, stamping CreatorDate and creating a KeyValues. Then
        /// every listed property is overwritten with this instance's value, so those constructor
        /// results are replaced. Strings and Color? values need no deep copy, and keyValues is
        /// assigned as it is, with no new KeyValues built. The clone starts with no PropertyChanged
        /// subscribers, even if this instance has some.
        /// </summary>
        public ExcelArticle Clone()
        {
            return new ExcelArticle
            {
                PageID = PageID,
                ComponentID = ComponentID,
                ArticleID = ArticleID,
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

                MakroID = MakroID,
                LinkID = LinkID,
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

                Source = Source,

                keyValues = this.keyValues,
                key_component = this.key_component,
                key_component_label = this.key_component_label,
                key_system = this.key_system,
                system_name = this.system_name,
                system_description = this.system_description,
                key_asp = this.key_asp,

                wire_power = this.wire_power,
                wire_voltage = this.wire_voltage,
                wire_current = this.wire_current,

                mark_excel_fill = this.mark_excel_fill,
                mark_excel_stroke = this.mark_excel_stroke,
                mark_fill = this.mark_fill,
                mark_stroke = this.mark_stroke,
                mark_style = this.mark_style
            };
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// The event stays null until a listener subscribes. Data-binding engines attach here when
        /// an article implementing INotifyPropertyChanged is bound.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when at least one handler is attached, and
        /// does nothing otherwise. Each notifying setter calls it only after its field holds the
        /// new value, so handlers that read the property back see the update.
        /// </summary>
        protected void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }

        #endregion
    }
}
