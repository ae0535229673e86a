using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// One node of the project tree (project, ASP, system folders and pages, room controls,
    /// evaluations, reports, templates). It is built from a Classes.Project or from its own
    /// element in BA-Structure.xml (XSave writes it, the XElement constructor reads it back) and
    /// notifies the tree view of every change.
    /// </summary>
    public class TreeNodeProject : INotifyPropertyChanged
    {
        public TreeNodeProject()
        {
            ID = Guid.Empty;
            Level = 0;
            Name = "";
            Description = "";
            Type = "";
            Format = "";
            Function = "";
            Mark = "";
            Version = "";
            CreatorDate = "";
            Creator = "";
            EditorDate = "";
            Editor = "";
            Image1 = "";
            Image2 = "";
            StartpointWire = "";
            Template = "";
            Page = "";
            Pages = "";
            Key1 = "";
            Key2 = "";
            Key3 = "";
            Key4 = "";
            Key5 = "";
            R1 = "";
            R2 = "";
            R3 = "";
            R4 = "";
            R5 = "";
            R6 = "";
            R7 = "";
            R8 = "";
            R9 = "";
            R10 = "";
            R11 = "";
            R12 = "";
            R13 = "";
            R14 = "";
            R15 = "";
            R16 = "";
            R17 = "";
            R18 = "";
            R19 = "";
            R20 = "";
            R21 = "";
            R22 = "";
            R23 = "";
            R24 = "";
            R25 = "";
            R26 = "";
            R27 = "";
            R28 = "";
            R29 = "";
            R30 = "";
            RC1 = "";
            RC2 = "";
            RC3 = "";
            RC4 = "";
            RC5 = "";
            RC6 = "";
            RC7 = "";
            RC8 = "";
            RC9 = "";
            RC10 = "";
            RC11 = "";
            RC12 = "";
            RC13 = "";
            RC14 = "";
            RC15 = "";
            RC16 = "";
            RC17 = "";
            RC18 = "";
            RC19 = "";
            RC20 = "";
            RC21 = "";
            RC22 = "";
            RC23 = "";
            RC24 = "";
            RC25 = "";
            RC26 = "";
            RC27 = "";
            RC28 = "";
            RC29 = "";
            RC30 = "";
            Children = new ObservableCollection<TreeNodeProject>();
        }

        /// <summary>
        /// Takes the values of a Classes.Project; parent becomes _parent (null for a root).
        /// </summary>
        /// <summary>
        /// A fixed node of the tree that stands for no project row (the "Report" node): its name
        /// and function are the given text.
        /// </summary>
        public TreeNodeProject(string function, TreeNodeProject parent) : this()
        {
            _parent = parent;
            Name = function;
            Function = function;
        }

        public TreeNodeProject(Classes.Project project, TreeNodeProject parent) : this()
        {
            _parent = parent;
            ID = Guid.TryParse(project.ID, out Guid id) ? id : Guid.Empty;
            Level = int.TryParse(project.Level, out int level) ? level : 0;
            Name = project.Name ?? "";
            Description = project.Description ?? "";
            Type = project.Type ?? "";
            Format = project.Format ?? "";
            Function = project.Function ?? "";
            Mark = project.Mark ?? "";
            Version = project.Version ?? "";
            CreatorDate = project.CreatorDate ?? "";
            Creator = project.Creator ?? "";
            EditorDate = project.EditorDate ?? "";
            Editor = project.Editor ?? "";
            Image1 = project.Image1 ?? "";
            Image2 = project.Image2 ?? "";
            StartpointWire = project.StartpointWire ?? "";
            Template = project.Template ?? "";
            Page = project.Page ?? "";
            Pages = project.Pages ?? "";
            Key1 = project.KEY1 ?? "";
            Key2 = project.KEY2 ?? "";
            Key3 = project.KEY3 ?? "";
            Key4 = project.KEY4 ?? "";
            Key5 = project.KEY5 ?? "";
            R1 = project.R1 ?? "";
            R2 = project.R2 ?? "";
            R3 = project.R3 ?? "";
            R4 = project.R4 ?? "";
            R5 = project.R5 ?? "";
            R6 = project.R6 ?? "";
            R7 = project.R7 ?? "";
            R8 = project.R8 ?? "";
            R9 = project.R9 ?? "";
            R10 = project.R10 ?? "";
            R11 = project.R11 ?? "";
            R12 = project.R12 ?? "";
            R13 = project.R13 ?? "";
            R14 = project.R14 ?? "";
            R15 = project.R15 ?? "";
            R16 = project.R16 ?? "";
            R17 = project.R17 ?? "";
            R18 = project.R18 ?? "";
            R19 = project.R19 ?? "";
            R20 = project.R20 ?? "";
            R21 = project.R21 ?? "";
            R22 = project.R22 ?? "";
            R23 = project.R23 ?? "";
            R24 = project.R24 ?? "";
            R25 = project.R25 ?? "";
            R26 = project.R26 ?? "";
            R27 = project.R27 ?? "";
            R28 = project.R28 ?? "";
            R29 = project.R29 ?? "";
            R30 = project.R30 ?? "";
            RC1 = project.RC1 ?? "";
            RC2 = project.RC2 ?? "";
            RC3 = project.RC3 ?? "";
            RC4 = project.RC4 ?? "";
            RC5 = project.RC5 ?? "";
            RC6 = project.RC6 ?? "";
            RC7 = project.RC7 ?? "";
            RC8 = project.RC8 ?? "";
            RC9 = project.RC9 ?? "";
            RC10 = project.RC10 ?? "";
            RC11 = project.RC11 ?? "";
            RC12 = project.RC12 ?? "";
            RC13 = project.RC13 ?? "";
            RC14 = project.RC14 ?? "";
            RC15 = project.RC15 ?? "";
            RC16 = project.RC16 ?? "";
            RC17 = project.RC17 ?? "";
            RC18 = project.RC18 ?? "";
            RC19 = project.RC19 ?? "";
            RC20 = project.RC20 ?? "";
            RC21 = project.RC21 ?? "";
            RC22 = project.RC22 ?? "";
            RC23 = project.RC23 ?? "";
            RC24 = project.RC24 ?? "";
            RC25 = project.RC25 ?? "";
            RC26 = project.RC26 ?? "";
            RC27 = project.RC27 ?? "";
            RC28 = project.RC28 ?? "";
            RC29 = project.RC29 ?? "";
            RC30 = project.RC30 ?? "";
            NoPrint = project.NoPrint;
            IsExpanded = project.isExpanded;
        }

        /// <summary>
        /// Reads a node element written by XSave, with its child nodes, depth first. A missing
        /// attribute reads as empty text.
        /// </summary>
        public TreeNodeProject(XElement element, TreeNodeProject parent) : this()
        {
            _parent = parent;
            ID = Guid.TryParse(element.Attribute("id")?.Value, out Guid id) ? id : Guid.Empty;
            Level = int.TryParse(element.Attribute("level")?.Value, out int level) ? level : 0;
            Name = element.Attribute("name")?.Value ?? "";
            Description = element.Attribute("description")?.Value ?? "";
            Type = element.Attribute("type")?.Value ?? "";
            Format = element.Attribute("format")?.Value ?? "";
            Function = element.Attribute("function")?.Value ?? "";
            Mark = element.Attribute("mark")?.Value ?? "";
            Version = element.Attribute("version")?.Value ?? "";
            CreatorDate = element.Attribute("creatordate")?.Value ?? "";
            Creator = element.Attribute("creator")?.Value ?? "";
            EditorDate = element.Attribute("editordate")?.Value ?? "";
            Editor = element.Attribute("editor")?.Value ?? "";
            Image1 = element.Attribute("image1")?.Value ?? "";
            Image2 = element.Attribute("image2")?.Value ?? "";
            StartpointWire = element.Attribute("startpointwire")?.Value ?? "";
            Template = element.Attribute("template")?.Value ?? "";
            Page = element.Attribute("page")?.Value ?? "";
            Pages = element.Attribute("pages")?.Value ?? "";
            Key1 = element.Attribute("key1")?.Value ?? "";
            Key2 = element.Attribute("key2")?.Value ?? "";
            Key3 = element.Attribute("key3")?.Value ?? "";
            Key4 = element.Attribute("key4")?.Value ?? "";
            Key5 = element.Attribute("key5")?.Value ?? "";
            R1 = element.Attribute("r1")?.Value ?? "";
            R2 = element.Attribute("r2")?.Value ?? "";
            R3 = element.Attribute("r3")?.Value ?? "";
            R4 = element.Attribute("r4")?.Value ?? "";
            R5 = element.Attribute("r5")?.Value ?? "";
            R6 = element.Attribute("r6")?.Value ?? "";
            R7 = element.Attribute("r7")?.Value ?? "";
            R8 = element.Attribute("r8")?.Value ?? "";
            R9 = element.Attribute("r9")?.Value ?? "";
            R10 = element.Attribute("r10")?.Value ?? "";
            R11 = element.Attribute("r11")?.Value ?? "";
            R12 = element.Attribute("r12")?.Value ?? "";
            R13 = element.Attribute("r13")?.Value ?? "";
            R14 = element.Attribute("r14")?.Value ?? "";
            R15 = element.Attribute("r15")?.Value ?? "";
            R16 = element.Attribute("r16")?.Value ?? "";
            R17 = element.Attribute("r17")?.Value ?? "";
            R18 = element.Attribute("r18")?.Value ?? "";
            R19 = element.Attribute("r19")?.Value ?? "";
            R20 = element.Attribute("r20")?.Value ?? "";
            R21 = element.Attribute("r21")?.Value ?? "";
            R22 = element.Attribute("r22")?.Value ?? "";
            R23 = element.Attribute("r23")?.Value ?? "";
            R24 = element.Attribute("r24")?.Value ?? "";
            R25 = element.Attribute("r25")?.Value ?? "";
            R26 = element.Attribute("r26")?.Value ?? "";
            R27 = element.Attribute("r27")?.Value ?? "";
            R28 = element.Attribute("r28")?.Value ?? "";
            R29 = element.Attribute("r29")?.Value ?? "";
            R30 = element.Attribute("r30")?.Value ?? "";
            RC1 = element.Attribute("rc1")?.Value ?? "";
            RC2 = element.Attribute("rc2")?.Value ?? "";
            RC3 = element.Attribute("rc3")?.Value ?? "";
            RC4 = element.Attribute("rc4")?.Value ?? "";
            RC5 = element.Attribute("rc5")?.Value ?? "";
            RC6 = element.Attribute("rc6")?.Value ?? "";
            RC7 = element.Attribute("rc7")?.Value ?? "";
            RC8 = element.Attribute("rc8")?.Value ?? "";
            RC9 = element.Attribute("rc9")?.Value ?? "";
            RC10 = element.Attribute("rc10")?.Value ?? "";
            RC11 = element.Attribute("rc11")?.Value ?? "";
            RC12 = element.Attribute("rc12")?.Value ?? "";
            RC13 = element.Attribute("rc13")?.Value ?? "";
            RC14 = element.Attribute("rc14")?.Value ?? "";
            RC15 = element.Attribute("rc15")?.Value ?? "";
            RC16 = element.Attribute("rc16")?.Value ?? "";
            RC17 = element.Attribute("rc17")?.Value ?? "";
            RC18 = element.Attribute("rc18")?.Value ?? "";
            RC19 = element.Attribute("rc19")?.Value ?? "";
            RC20 = element.Attribute("rc20")?.Value ?? "";
            RC21 = element.Attribute("rc21")?.Value ?? "";
            RC22 = element.Attribute("rc22")?.Value ?? "";
            RC23 = element.Attribute("rc23")?.Value ?? "";
            RC24 = element.Attribute("rc24")?.Value ?? "";
            RC25 = element.Attribute("rc25")?.Value ?? "";
            RC26 = element.Attribute("rc26")?.Value ?? "";
            RC27 = element.Attribute("rc27")?.Value ?? "";
            RC28 = element.Attribute("rc28")?.Value ?? "";
            RC29 = element.Attribute("rc29")?.Value ?? "";
            RC30 = element.Attribute("rc30")?.Value ?? "";
            NoPrint = element.Attribute("noprint")?.Value == "1";
            IsExpanded = element.Attribute("expanded")?.Value == "1";

            foreach (XElement child in element.Elements("node"))
            {
                Children.Add(new TreeNodeProject(child, this));
            }
        }

        /// <summary>
        /// Writes this node and its subtree as a "node" element, the form the XElement constructor
        /// reads.
        /// </summary>
        public XElement XSave()
        {
            XElement element = new XElement("node");
            element.Add(new XAttribute("id", ID));
            element.Add(new XAttribute("level", Level));
            element.Add(new XAttribute("name", Name ?? ""));
            element.Add(new XAttribute("description", Description ?? ""));
            element.Add(new XAttribute("type", Type ?? ""));
            element.Add(new XAttribute("format", Format ?? ""));
            element.Add(new XAttribute("function", Function ?? ""));
            element.Add(new XAttribute("mark", Mark ?? ""));
            element.Add(new XAttribute("version", Version ?? ""));
            element.Add(new XAttribute("creatordate", CreatorDate ?? ""));
            element.Add(new XAttribute("creator", Creator ?? ""));
            element.Add(new XAttribute("editordate", EditorDate ?? ""));
            element.Add(new XAttribute("editor", Editor ?? ""));
            element.Add(new XAttribute("image1", Image1 ?? ""));
            element.Add(new XAttribute("image2", Image2 ?? ""));
            element.Add(new XAttribute("startpointwire", StartpointWire ?? ""));
            element.Add(new XAttribute("template", Template ?? ""));
            element.Add(new XAttribute("page", Page ?? ""));
            element.Add(new XAttribute("pages", Pages ?? ""));
            element.Add(new XAttribute("key1", Key1 ?? ""));
            element.Add(new XAttribute("key2", Key2 ?? ""));
            element.Add(new XAttribute("key3", Key3 ?? ""));
            element.Add(new XAttribute("key4", Key4 ?? ""));
            element.Add(new XAttribute("key5", Key5 ?? ""));
            element.Add(new XAttribute("r1", R1 ?? ""));
            element.Add(new XAttribute("r2", R2 ?? ""));
            element.Add(new XAttribute("r3", R3 ?? ""));
            element.Add(new XAttribute("r4", R4 ?? ""));
            element.Add(new XAttribute("r5", R5 ?? ""));
            element.Add(new XAttribute("r6", R6 ?? ""));
            element.Add(new XAttribute("r7", R7 ?? ""));
            element.Add(new XAttribute("r8", R8 ?? ""));
            element.Add(new XAttribute("r9", R9 ?? ""));
            element.Add(new XAttribute("r10", R10 ?? ""));
            element.Add(new XAttribute("r11", R11 ?? ""));
            element.Add(new XAttribute("r12", R12 ?? ""));
            element.Add(new XAttribute("r13", R13 ?? ""));
            element.Add(new XAttribute("r14", R14 ?? ""));
            element.Add(new XAttribute("r15", R15 ?? ""));
            element.Add(new XAttribute("r16", R16 ?? ""));
            element.Add(new XAttribute("r17", R17 ?? ""));
            element.Add(new XAttribute("r18", R18 ?? ""));
            element.Add(new XAttribute("r19", R19 ?? ""));
            element.Add(new XAttribute("r20", R20 ?? ""));
            element.Add(new XAttribute("r21", R21 ?? ""));
            element.Add(new XAttribute("r22", R22 ?? ""));
            element.Add(new XAttribute("r23", R23 ?? ""));
            element.Add(new XAttribute("r24", R24 ?? ""));
            element.Add(new XAttribute("r25", R25 ?? ""));
            element.Add(new XAttribute("r26", R26 ?? ""));
            element.Add(new XAttribute("r27", R27 ?? ""));
            element.Add(new XAttribute("r28", R28 ?? ""));
            element.Add(new XAttribute("r29", R29 ?? ""));
            element.Add(new XAttribute("r30", R30 ?? ""));
            element.Add(new XAttribute("rc1", RC1 ?? ""));
            element.Add(new XAttribute("rc2", RC2 ?? ""));
            element.Add(new XAttribute("rc3", RC3 ?? ""));
            element.Add(new XAttribute("rc4", RC4 ?? ""));
            element.Add(new XAttribute("rc5", RC5 ?? ""));
            element.Add(new XAttribute("rc6", RC6 ?? ""));
            element.Add(new XAttribute("rc7", RC7 ?? ""));
            element.Add(new XAttribute("rc8", RC8 ?? ""));
            element.Add(new XAttribute("rc9", RC9 ?? ""));
            element.Add(new XAttribute("rc10", RC10 ?? ""));
            element.Add(new XAttribute("rc11", RC11 ?? ""));
            element.Add(new XAttribute("rc12", RC12 ?? ""));
            element.Add(new XAttribute("rc13", RC13 ?? ""));
            element.Add(new XAttribute("rc14", RC14 ?? ""));
            element.Add(new XAttribute("rc15", RC15 ?? ""));
            element.Add(new XAttribute("rc16", RC16 ?? ""));
            element.Add(new XAttribute("rc17", RC17 ?? ""));
            element.Add(new XAttribute("rc18", RC18 ?? ""));
            element.Add(new XAttribute("rc19", RC19 ?? ""));
            element.Add(new XAttribute("rc20", RC20 ?? ""));
            element.Add(new XAttribute("rc21", RC21 ?? ""));
            element.Add(new XAttribute("rc22", RC22 ?? ""));
            element.Add(new XAttribute("rc23", RC23 ?? ""));
            element.Add(new XAttribute("rc24", RC24 ?? ""));
            element.Add(new XAttribute("rc25", RC25 ?? ""));
            element.Add(new XAttribute("rc26", RC26 ?? ""));
            element.Add(new XAttribute("rc27", RC27 ?? ""));
            element.Add(new XAttribute("rc28", RC28 ?? ""));
            element.Add(new XAttribute("rc29", RC29 ?? ""));
            element.Add(new XAttribute("rc30", RC30 ?? ""));
            element.Add(new XAttribute("noprint", NoPrint ? "1" : "0"));
            element.Add(new XAttribute("expanded", IsExpanded ? "1" : "0"));

            foreach (TreeNodeProject child in Children)
            {
                element.Add(child.XSave());
            }
            return element;
        }

        /// <summary>
        /// The node's values as a Classes.Project; ID_P is the parent's ID (empty Guid at a root).
        /// </summary>
        public Classes.Project GetProject()
        {
            return new Classes.Project
            {
                ID_P = (_parent != null ? _parent.ID : System.Guid.Empty).ToString(),
                ID = ID.ToString(),
                Level = Level.ToString(),
                Name = Name,
                Description = Description,
                Type = Type,
                Format = Format,
                Function = Function,
                Mark = Mark,
                Version = Version,
                CreatorDate = CreatorDate,
                Creator = Creator,
                EditorDate = EditorDate,
                Editor = Editor,
                Image1 = Image1,
                Image2 = Image2,
                StartpointWire = StartpointWire,
                Template = Template,
                Page = Page,
                Pages = Pages,
                KEY1 = Key1,
                KEY2 = Key2,
                KEY3 = Key3,
                KEY4 = Key4,
                KEY5 = Key5,
                R1 = R1,
                R2 = R2,
                R3 = R3,
                R4 = R4,
                R5 = R5,
                R6 = R6,
                R7 = R7,
                R8 = R8,
                R9 = R9,
                R10 = R10,
                R11 = R11,
                R12 = R12,
                R13 = R13,
                R14 = R14,
                R15 = R15,
                R16 = R16,
                R17 = R17,
                R18 = R18,
                R19 = R19,
                R20 = R20,
                R21 = R21,
                R22 = R22,
                R23 = R23,
                R24 = R24,
                R25 = R25,
                R26 = R26,
                R27 = R27,
                R28 = R28,
                R29 = R29,
                R30 = R30,
                RC1 = RC1,
                RC2 = RC2,
                RC3 = RC3,
                RC4 = RC4,
                RC5 = RC5,
                RC6 = RC6,
                RC7 = RC7,
                RC8 = RC8,
                RC9 = RC9,
                RC10 = RC10,
                RC11 = RC11,
                RC12 = RC12,
                RC13 = RC13,
                RC14 = RC14,
                RC15 = RC15,
                RC16 = RC16,
                RC17 = RC17,
                RC18 = RC18,
                RC19 = RC19,
                RC20 = RC20,
                RC21 = RC21,
                RC22 = RC22,
                RC23 = RC23,
                RC24 = RC24,
                RC25 = RC25,
                RC26 = RC26,
                RC27 = RC27,
                RC28 = RC28,
                RC29 = RC29,
                RC30 = RC30,
                NoPrint = NoPrint,
                isExpanded = IsExpanded
            };
        }

        public TreeNodeProject _parent { get; set; }
        public ObservableCollection<TreeNodeProject> Children { get; set; }

        private Guid _id;
        public Guid ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged(nameof(ID));
                }
            }
        }

        private int _level;
        public int Level
        {
            get { return _level; }
            set
            {
                if (_level != value)
                {
                    _level = value;
                    OnPropertyChanged(nameof(Level));
                }
            }
        }

        private string _name;
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }
        }

        private string _description;
        public string Description
        {
            get { return _description; }
            set
            {
                if (_description != value)
                {
                    _description = value;
                    OnPropertyChanged(nameof(Description));
                }
            }
        }

        private string _type;
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged(nameof(Type));
                }
            }
        }

        private string _format;
        public string Format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                {
                    _format = value;
                    OnPropertyChanged(nameof(Format));
                }
            }
        }

        private string _function;
        public string Function
        {
            get { return _function; }
            set
            {
                if (_function != value)
                {
                    _function = value;
                    OnPropertyChanged(nameof(Function));
                }
            }
        }

        private string _mark;
        public string Mark
        {
            get { return _mark; }
            set
            {
                if (_mark != value)
                {
                    _mark = value;
                    OnPropertyChanged(nameof(Mark));
                }
            }
        }

        private string _version;
        public string Version
        {
            get { return _version; }
            set
            {
                if (_version != value)
                {
                    _version = value;
                    OnPropertyChanged(nameof(Version));
                }
            }
        }

        private string _creatorDate;
        public string CreatorDate
        {
            get { return _creatorDate; }
            set
            {
                if (_creatorDate != value)
                {
                    _creatorDate = value;
                    OnPropertyChanged(nameof(CreatorDate));
                }
            }
        }

        private string _creator;
        public string Creator
        {
            get { return _creator; }
            set
            {
                if (_creator != value)
                {
                    _creator = value;
                    OnPropertyChanged(nameof(Creator));
                }
            }
        }

        private string _editorDate;
        public string EditorDate
        {
            get { return _editorDate; }
            set
            {
                if (_editorDate != value)
                {
                    _editorDate = value;
                    OnPropertyChanged(nameof(EditorDate));
                }
            }
        }

        private string _editor;
        public string Editor
        {
            get { return _editor; }
            set
            {
                if (_editor != value)
                {
                    _editor = value;
                    OnPropertyChanged(nameof(Editor));
                }
            }
        }

        private string _image1;
        public string Image1
        {
            get { return _image1; }
            set
            {
                if (_image1 != value)
                {
                    _image1 = value;
                    OnPropertyChanged(nameof(Image1));
                }
            }
        }

        private string _image2;
        public string Image2
        {
            get { return _image2; }
            set
            {
                if (_image2 != value)
                {
                    _image2 = value;
                    OnPropertyChanged(nameof(Image2));
                }
            }
        }

        private string _startpointWire;
        public string StartpointWire
        {
            get { return _startpointWire; }
            set
            {
                if (_startpointWire != value)
                {
                    _startpointWire = value;
                    OnPropertyChanged(nameof(StartpointWire));
                }
            }
        }

        private string _template;
        public string Template
        {
            get { return _template; }
            set
            {
                if (_template != value)
                {
                    _template = value;
                    OnPropertyChanged(nameof(Template));
                }
            }
        }

        private string _page;
        public string Page
        {
            get { return _page; }
            set
            {
                if (_page != value)
                {
                    _page = value;
                    OnPropertyChanged(nameof(Page));
                }
            }
        }

        private string _pages;
        public string Pages
        {
            get { return _pages; }
            set
            {
                if (_pages != value)
                {
                    _pages = value;
                    OnPropertyChanged(nameof(Pages));
                }
            }
        }

        private string _key1;
        public string Key1
        {
            get { return _key1; }
            set
            {
                if (_key1 != value)
                {
                    _key1 = value;
                    OnPropertyChanged(nameof(Key1));
                }
            }
        }

        private string _key2;
        public string Key2
        {
            get { return _key2; }
            set
            {
                if (_key2 != value)
                {
                    _key2 = value;
                    OnPropertyChanged(nameof(Key2));
                }
            }
        }

        private string _key3;
        public string Key3
        {
            get { return _key3; }
            set
            {
                if (_key3 != value)
                {
                    _key3 = value;
                    OnPropertyChanged(nameof(Key3));
                }
            }
        }

        private string _key4;
        public string Key4
        {
            get { return _key4; }
            set
            {
                if (_key4 != value)
                {
                    _key4 = value;
                    OnPropertyChanged(nameof(Key4));
                }
            }
        }

        private string _key5;
        public string Key5
        {
            get { return _key5; }
            set
            {
                if (_key5 != value)
                {
                    _key5 = value;
                    OnPropertyChanged(nameof(Key5));
                }
            }
        }

        private string _r1;
        public string R1
        {
            get { return _r1; }
            set
            {
                if (_r1 != value)
                {
                    _r1 = value;
                    OnPropertyChanged(nameof(R1));
                }
            }
        }

        private string _r2;
        public string R2
        {
            get { return _r2; }
            set
            {
                if (_r2 != value)
                {
                    _r2 = value;
                    OnPropertyChanged(nameof(R2));
                }
            }
        }

        private string _r3;
        public string R3
        {
            get { return _r3; }
            set
            {
                if (_r3 != value)
                {
                    _r3 = value;
                    OnPropertyChanged(nameof(R3));
                }
            }
        }

        private string _r4;
        public string R4
        {
            get { return _r4; }
            set
            {
                if (_r4 != value)
                {
                    _r4 = value;
                    OnPropertyChanged(nameof(R4));
                }
            }
        }

        private string _r5;
        public string R5
        {
            get { return _r5; }
            set
            {
                if (_r5 != value)
                {
                    _r5 = value;
                    OnPropertyChanged(nameof(R5));
                }
            }
        }

        private string _r6;
        public string R6
        {
            get { return _r6; }
            set
            {
                if (_r6 != value)
                {
                    _r6 = value;
                    OnPropertyChanged(nameof(R6));
                }
            }
        }

        private string _r7;
        public string R7
        {
            get { return _r7; }
            set
            {
                if (_r7 != value)
                {
                    _r7 = value;
                    OnPropertyChanged(nameof(R7));
                }
            }
        }

        private string _r8;
        public string R8
        {
            get { return _r8; }
            set
            {
                if (_r8 != value)
                {
                    _r8 = value;
                    OnPropertyChanged(nameof(R8));
                }
            }
        }

        private string _r9;
        public string R9
        {
            get { return _r9; }
            set
            {
                if (_r9 != value)
                {
                    _r9 = value;
                    OnPropertyChanged(nameof(R9));
                }
            }
        }

        private string _r10;
        public string R10
        {
            get { return _r10; }
            set
            {
                if (_r10 != value)
                {
                    _r10 = value;
                    OnPropertyChanged(nameof(R10));
                }
            }
        }

        private string _r11;
        public string R11
        {
            get { return _r11; }
            set
            {
                if (_r11 != value)
                {
                    _r11 = value;
                    OnPropertyChanged(nameof(R11));
                }
            }
        }

        private string _r12;
        public string R12
        {
            get { return _r12; }
            set
            {
                if (_r12 != value)
                {
                    _r12 = value;
                    OnPropertyChanged(nameof(R12));
                }
            }
        }

        private string _r13;
        public string R13
        {
            get { return _r13; }
            set
            {
                if (_r13 != value)
                {
                    _r13 = value;
                    OnPropertyChanged(nameof(R13));
                }
            }
        }

        private string _r14;
        public string R14
        {
            get { return _r14; }
            set
            {
                if (_r14 != value)
                {
                    _r14 = value;
                    OnPropertyChanged(nameof(R14));
                }
            }
        }

        private string _r15;
        public string R15
        {
            get { return _r15; }
            set
            {
                if (_r15 != value)
                {
                    _r15 = value;
                    OnPropertyChanged(nameof(R15));
                }
            }
        }

        private string _r16;
        public string R16
        {
            get { return _r16; }
            set
            {
                if (_r16 != value)
                {
                    _r16 = value;
                    OnPropertyChanged(nameof(R16));
                }
            }
        }

        private string _r17;
        public string R17
        {
            get { return _r17; }
            set
            {
                if (_r17 != value)
                {
                    _r17 = value;
                    OnPropertyChanged(nameof(R17));
                }
            }
        }

        private string _r18;
        public string R18
        {
            get { return _r18; }
            set
            {
                if (_r18 != value)
                {
                    _r18 = value;
                    OnPropertyChanged(nameof(R18));
                }
            }
        }

        private string _r19;
        public string R19
        {
            get { return _r19; }
            set
            {
                if (_r19 != value)
                {
                    _r19 = value;
                    OnPropertyChanged(nameof(R19));
                }
            }
        }

        private string _r20;
        public string R20
        {
            get { return _r20; }
            set
            {
                if (_r20 != value)
                {
                    _r20 = value;
                    OnPropertyChanged(nameof(R20));
                }
            }
        }

        private string _r21;
        public string R21
        {
            get { return _r21; }
            set
            {
                if (_r21 != value)
                {
                    _r21 = value;
                    OnPropertyChanged(nameof(R21));
                }
            }
        }

        private string _r22;
        public string R22
        {
            get { return _r22; }
            set
            {
                if (_r22 != value)
                {
                    _r22 = value;
                    OnPropertyChanged(nameof(R22));
                }
            }
        }

        private string _r23;
        public string R23
        {
            get { return _r23; }
            set
            {
                if (_r23 != value)
                {
                    _r23 = value;
                    OnPropertyChanged(nameof(R23));
                }
            }
        }

        private string _r24;
        public string R24
        {
            get { return _r24; }
            set
            {
                if (_r24 != value)
                {
                    _r24 = value;
                    OnPropertyChanged(nameof(R24));
                }
            }
        }

        private string _r25;
        public string R25
        {
            get { return _r25; }
            set
            {
                if (_r25 != value)
                {
                    _r25 = value;
                    OnPropertyChanged(nameof(R25));
                }
            }
        }

        private string _r26;
        public string R26
        {
            get { return _r26; }
            set
            {
                if (_r26 != value)
                {
                    _r26 = value;
                    OnPropertyChanged(nameof(R26));
                }
            }
        }

        private string _r27;
        public string R27
        {
            get { return _r27; }
            set
            {
                if (_r27 != value)
                {
                    _r27 = value;
                    OnPropertyChanged(nameof(R27));
                }
            }
        }

        private string _r28;
        public string R28
        {
            get { return _r28; }
            set
            {
                if (_r28 != value)
                {
                    _r28 = value;
                    OnPropertyChanged(nameof(R28));
                }
            }
        }

        private string _r29;
        public string R29
        {
            get { return _r29; }
            set
            {
                if (_r29 != value)
                {
                    _r29 = value;
                    OnPropertyChanged(nameof(R29));
                }
            }
        }

        private string _r30;
        public string R30
        {
            get { return _r30; }
            set
            {
                if (_r30 != value)
                {
                    _r30 = value;
                    OnPropertyChanged(nameof(R30));
                }
            }
        }

        private string _rC1;
        public string RC1
        {
            get { return _rC1; }
            set
            {
                if (_rC1 != value)
                {
                    _rC1 = value;
                    OnPropertyChanged(nameof(RC1));
                }
            }
        }

        private string _rC2;
        public string RC2
        {
            get { return _rC2; }
            set
            {
                if (_rC2 != value)
                {
                    _rC2 = value;
                    OnPropertyChanged(nameof(RC2));
                }
            }
        }

        private string _rC3;
        public string RC3
        {
            get { return _rC3; }
            set
            {
                if (_rC3 != value)
                {
                    _rC3 = value;
                    OnPropertyChanged(nameof(RC3));
                }
            }
        }

        private string _rC4;
        public string RC4
        {
            get { return _rC4; }
            set
            {
                if (_rC4 != value)
                {
                    _rC4 = value;
                    OnPropertyChanged(nameof(RC4));
                }
            }
        }

        private string _rC5;
        public string RC5
        {
            get { return _rC5; }
            set
            {
                if (_rC5 != value)
                {
                    _rC5 = value;
                    OnPropertyChanged(nameof(RC5));
                }
            }
        }

        private string _rC6;
        public string RC6
        {
            get { return _rC6; }
            set
            {
                if (_rC6 != value)
                {
                    _rC6 = value;
                    OnPropertyChanged(nameof(RC6));
                }
            }
        }

        private string _rC7;
        public string RC7
        {
            get { return _rC7; }
            set
            {
                if (_rC7 != value)
                {
                    _rC7 = value;
                    OnPropertyChanged(nameof(RC7));
                }
            }
        }

        private string _rC8;
        public string RC8
        {
            get { return _rC8; }
            set
            {
                if (_rC8 != value)
                {
                    _rC8 = value;
                    OnPropertyChanged(nameof(RC8));
                }
            }
        }

        private string _rC9;
        public string RC9
        {
            get { return _rC9; }
            set
            {
                if (_rC9 != value)
                {
                    _rC9 = value;
                    OnPropertyChanged(nameof(RC9));
                }
            }
        }

        private string _rC10;
        public string RC10
        {
            get { return _rC10; }
            set
            {
                if (_rC10 != value)
                {
                    _rC10 = value;
                    OnPropertyChanged(nameof(RC10));
                }
            }
        }

        private string _rC11;
        public string RC11
        {
            get { return _rC11; }
            set
            {
                if (_rC11 != value)
                {
                    _rC11 = value;
                    OnPropertyChanged(nameof(RC11));
                }
            }
        }

        private string _rC12;
        public string RC12
        {
            get { return _rC12; }
            set
            {
                if (_rC12 != value)
                {
                    _rC12 = value;
                    OnPropertyChanged(nameof(RC12));
                }
            }
        }

        private string _rC13;
        public string RC13
        {
            get { return _rC13; }
            set
            {
                if (_rC13 != value)
                {
                    _rC13 = value;
                    OnPropertyChanged(nameof(RC13));
                }
            }
        }

        private string _rC14;
        public string RC14
        {
            get { return _rC14; }
            set
            {
                if (_rC14 != value)
                {
                    _rC14 = value;
                    OnPropertyChanged(nameof(RC14));
                }
            }
        }

        private string _rC15;
        public string RC15
        {
            get { return _rC15; }
            set
            {
                if (_rC15 != value)
                {
                    _rC15 = value;
                    OnPropertyChanged(nameof(RC15));
                }
            }
        }

        private string _rC16;
        public string RC16
        {
            get { return _rC16; }
            set
            {
                if (_rC16 != value)
                {
                    _rC16 = value;
                    OnPropertyChanged(nameof(RC16));
                }
            }
        }

        private string _rC17;
        public string RC17
        {
            get { return _rC17; }
            set
            {
                if (_rC17 != value)
                {
                    _rC17 = value;
                    OnPropertyChanged(nameof(RC17));
                }
            }
        }

        private string _rC18;
        public string RC18
        {
            get { return _rC18; }
            set
            {
                if (_rC18 != value)
                {
                    _rC18 = value;
                    OnPropertyChanged(nameof(RC18));
                }
            }
        }

        private string _rC19;
        public string RC19
        {
            get { return _rC19; }
            set
            {
                if (_rC19 != value)
                {
                    _rC19 = value;
                    OnPropertyChanged(nameof(RC19));
                }
            }
        }

        private string _rC20;
        public string RC20
        {
            get { return _rC20; }
            set
            {
                if (_rC20 != value)
                {
                    _rC20 = value;
                    OnPropertyChanged(nameof(RC20));
                }
            }
        }

        private string _rC21;
        public string RC21
        {
            get { return _rC21; }
            set
            {
                if (_rC21 != value)
                {
                    _rC21 = value;
                    OnPropertyChanged(nameof(RC21));
                }
            }
        }

        private string _rC22;
        public string RC22
        {
            get { return _rC22; }
            set
            {
                if (_rC22 != value)
                {
                    _rC22 = value;
                    OnPropertyChanged(nameof(RC22));
                }
            }
        }

        private string _rC23;
        public string RC23
        {
            get { return _rC23; }
            set
            {
                if (_rC23 != value)
                {
                    _rC23 = value;
                    OnPropertyChanged(nameof(RC23));
                }
            }
        }

        private string _rC24;
        public string RC24
        {
            get { return _rC24; }
            set
            {
                if (_rC24 != value)
                {
                    _rC24 = value;
                    OnPropertyChanged(nameof(RC24));
                }
            }
        }

        private string _rC25;
        public string RC25
        {
            get { return _rC25; }
            set
            {
                if (_rC25 != value)
                {
                    _rC25 = value;
                    OnPropertyChanged(nameof(RC25));
                }
            }
        }

        private string _rC26;
        public string RC26
        {
            get { return _rC26; }
            set
            {
                if (_rC26 != value)
                {
                    _rC26 = value;
                    OnPropertyChanged(nameof(RC26));
                }
            }
        }

        private string _rC27;
        public string RC27
        {
            get { return _rC27; }
            set
            {
                if (_rC27 != value)
                {
                    _rC27 = value;
                    OnPropertyChanged(nameof(RC27));
                }
            }
        }

        private string _rC28;
        public string RC28
        {
            get { return _rC28; }
            set
            {
                if (_rC28 != value)
                {
                    _rC28 = value;
                    OnPropertyChanged(nameof(RC28));
                }
            }
        }

        private string _rC29;
        public string RC29
        {
            get { return _rC29; }
            set
            {
                if (_rC29 != value)
                {
                    _rC29 = value;
                    OnPropertyChanged(nameof(RC29));
                }
            }
        }

        private string _rC30;
        public string RC30
        {
            get { return _rC30; }
            set
            {
                if (_rC30 != value)
                {
                    _rC30 = value;
                    OnPropertyChanged(nameof(RC30));
                }
            }
        }

        private bool _noPrint;
        public bool NoPrint
        {
            get { return _noPrint; }
            set
            {
                if (_noPrint != value)
                {
                    _noPrint = value;
                    OnPropertyChanged(nameof(NoPrint));
                }
            }
        }

        private bool _isExpanded;
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    OnPropertyChanged(nameof(IsExpanded));
                }
            }
        }

        private bool _isSelected;
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged(nameof(IsSelected));
                }
            }
        }

        /// <summary>The node's ID: DeletePage and the file names of pages take the node by it.</summary>
        public override string ToString() => ID.ToString();

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
