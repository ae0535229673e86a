/*
 * Holds one article record as a set of change-notifying properties and converts it to and from the
 * generic SqlComponent row, whose numbered X slots carry the text fields. The row constructor maps
 * slots into private backing members, then builds child datapoints, wires, interfaces, ports and
 * nested articles from the row's lists; GetSql reverses the mapping and recurses through the same
 * children. Both constructors run InitializeDefaults first, so the mapped text fields start empty,
 * the quantity starts at 1, a fresh Uid is drawn and all five child collections exist before
 * anything is added. Update copies values through the public setters so bound views get a
 * PropertyChanged per field, while Clone and Copy write backing members directly and return an
 * article with empty child collections.
 */
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace BELDANOR.QUAVOLIA.References
{
    /// <summary>
    /// Public properties raise PropertyChanged from their setters; the lowercase private members
    /// behind them are what the constructors, Clone and Copy write, so those paths raise no events.
    /// </summary>
    public class RefArticle : INotifyPropertyChanged
    {
        /// <summary>
        /// Builds an article holding only defaults: a newly generated Uid, empty Pid and component
        /// Uid, empty text, quantity 1 and empty child collections.
        /// </summary>
        public RefArticle()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// Rebuilds an article from a stored row. sql must not be null, and its Uid and Cid must be
        /// text that Guid's string constructor accepts, otherwise that constructor throws and no
        /// article is produced.
        /// </summary>
        public RefArticle(SqlComponent sql)
        {
            // Runs first so the five child collections exist before the loops at the end add to
            // them; the Uid it generates is replaced two lines down by the stored one.
            InitializeDefaults();
            articleType = sql.Type;
            // The stored Uid replaces the generated one, so a reloaded article keeps its identity;
            // GetSql writes it with ToString, whose hyphenated form this parse accepts.
            articleUid = new Guid(sql.Uid);
            articlePid = sql.Pid;
            // The Cid text is parsed the same way as the Uid and is written back by GetSql from
            // this same member.
            componentUid = new Guid(sql.Cid);
            // Slots X00 to X12 carry the basic, supplier and identification fields in the order
            // GetSql writes them; the mapping then jumps to X18, X27 and X40, and the slots in
            // between are neither read here nor written by GetSql.
            articleLid = sql.X00;
            articleMacro = sql.X01;
            articleName = sql.X02;
            articleDescription = sql.X03;
            articleManufacturerL = sql.X04;
            articleManufacturerS = sql.X05;
            articleSupplier = sql.X06;
            articleGroup = sql.X07;
            // Only the exact text "1" counts as on site; null, empty or any other text gives
            // false. GetSql writes "1" or an empty string, so the flag survives a round trip.
            articleOnSite = (sql.X08 == "1");
            articleEan = sql.X09;
            articleOrder = sql.X10;
            // Parsed with the invariant culture and NumberStyles.Float, which allows a sign, a
            // decimal point and an exponent but no thousands separator: "2.5" gives 2.5 and "1e3"
            // gives 1000, while "2,5", empty text or null fail and give 0 rather than the default
            // of 1.
            articleQuantity = double.TryParse(sql.X11, NumberStyles.Float, CultureInfo.InvariantCulture, out double q) ? q : 0;
            articleUnit = sql.X12;
            // Tender fields sit in X18 to X21, editor and creator names with their dates in X22 to
            // X25; the dates stay as text and are not parsed.
            articleTenderGroup = sql.X18;
            articleTenderType = sql.X19;
            articleTenderShort = sql.X20;
            articleTenderLong = sql.X21;
            articleEditor = sql.X22;
            articleEditorDate = sql.X23;
            articleCreator = sql.X24;
            articleCreatorDate = sql.X25;
            articleMark = sql.X26;
            // The four file slots alternate function and path, X27/X28 for the first pair up to
            // X33/X34 for the fourth.
            articleFileFunction1 = sql.X27;
            articleFilePath1 = sql.X28;
            articleFileFunction2 = sql.X29;
            articleFilePath2 = sql.X30;
            articleFileFunction3 = sql.X31;
            articleFilePath3 = sql.X32;
            articleFileFunction4 = sql.X33;
            articleFilePath4 = sql.X34;
            // The fifteen FX values occupy X40 to X54 in order, so ArticleFX n is stored in slot
            // X(39 + n); for example ArticleFX10 lives in X49.
            articleFX1 = sql.X40;
            articleFX2 = sql.X41;
            articleFX3 = sql.X42;
            articleFX4 = sql.X43;
            articleFX5 = sql.X44;
            articleFX6 = sql.X45;
            articleFX7 = sql.X46;
            articleFX8 = sql.X47;
            articleFX9 = sql.X48;
            articleFX10 = sql.X49;
            articleFX11 = sql.X50;
            articleFX12 = sql.X51;
            articleFX13 = sql.X52;
            articleFX14 = sql.X53;
            articleFX15 = sql.X54;
            // Comment and note come from X60 and X61, the last slots this class maps.
            articleComment = sql.X60;
            articleNote = sql.X61;
            // Each child row becomes its own reference object, appended in list order; GetSql
            // later rebuilds the row lists in the same order.
            foreach (SqlComponent dp in sql.Datapoints)
            {
                articleDatapoints.Add(new RefDatapoint(dp));
            }
            foreach (SqlComponent w in sql.Wires)
            {
                this.articleWires.Add(new RefWire(w));
            }
            foreach (SqlComponent i in sql.Interfaces)
            {
                this.articleInterfaces.Add(new RefInterface(i));
            }
            foreach (SqlComponent p in sql.Ports)
            {
                this.articlePorts.Add(new RefPort(p));
            }
            // Nested articles go through this same constructor, so the whole tree below the row is
            // built recursively, one call per nested article.
            foreach (SqlComponent aa in sql.AdditionalArticles)
            {
                this.articleAdditionalArticles.Add(new RefArticle(aa));
            }
        }

        /// <summary>
        /// Copies the scalar values of input onto this instance through the public setters, so each
        /// one raises PropertyChanged even when the value is unchanged and views bound to this
        /// instance refresh without the instance being replaced. ArticleType, the five child
        /// collections, Component and Temporary are not copied, and a null input throws
        /// NullReferenceException on the first line.
        /// </summary>
        public void Update(RefArticle input)
        {
            // Reads go to input's private members, which C# allows because both objects are
            // RefArticle; they hold the same values the public getters return.
            ArticleUid = input.articleUid;
            ArticlePid = input.articlePid;
            ComponentUid = input.componentUid;
            ArticleLid = input.articleLid;
            ArticleMacro = input.articleMacro;
            // Each of the fifty assignments goes through a notifying setter, so subscribers
            // receive fifty events per call, in this order.
            ArticleName = input.articleName;
            ArticleDescription = input.articleDescription;
            ArticleManufacturerL = input.articleManufacturerL;
            ArticleManufacturerS = input.articleManufacturerS;
            ArticleSupplier = input.articleSupplier;
            ArticleGroup = input.articleGroup;
            ArticleOnSite = input.articleOnSite;
            ArticleEan = input.articleEan;
            ArticleOrder = input.articleOrder;
            ArticleQuantity = input.articleQuantity;
            ArticleUnit = input.articleUnit;
            ArticleTenderGroup = input.articleTenderGroup;
            ArticleTenderType = input.articleTenderType;
            ArticleTenderShort = input.articleTenderShort;
            ArticleTenderLong = input.articleTenderLong;
            ArticleEditor = input.articleEditor;
            ArticleEditorDate = input.articleEditorDate;
            ArticleCreator = input.articleCreator;
            ArticleCreatorDate = input.articleCreatorDate;
            ArticleMark = input.articleMark;
            ArticleFileFunction1 = input.articleFileFunction1;
            ArticleFilePath1 = input.articleFilePath1;
            ArticleFileFunction2 = input.articleFileFunction2;
            ArticleFilePath2 = input.articleFilePath2;
            ArticleFileFunction3 = input.articleFileFunction3;
            ArticleFilePath3 = input.articleFilePath3;
            ArticleFileFunction4 = input.articleFileFunction4;
            ArticleFilePath4 = input.articleFilePath4;
            ArticleFX1 = input.articleFX1;
            ArticleFX2 = input.articleFX2;
            ArticleFX3 = input.articleFX3;
            ArticleFX4 = input.articleFX4;
            ArticleFX5 = input.articleFX5;
            ArticleFX6 = input.articleFX6;
            ArticleFX7 = input.articleFX7;
            ArticleFX8 = input.articleFX8;
            ArticleFX9 = input.articleFX9;
            ArticleFX10 = input.articleFX10;
            ArticleFX11 = input.articleFX11;
            ArticleFX12 = input.articleFX12;
            ArticleFX13 = input.articleFX13;
            ArticleFX14 = input.articleFX14;
            ArticleFX15 = input.articleFX15;
            ArticleComment = input.articleComment;
            ArticleNote = input.articleNote;

        }

        /// <summary>
        /// Sets the state both constructors start from. The generated Uid gives each fresh article
        /// its own identity, while Pid and the component Uid stay Guid.Empty until assigned.
        /// </summary>
        private void InitializeDefaults()
        {
            articleUid = Guid.NewGuid();
            articlePid = Guid.Empty;
            componentUid = Guid.Empty;
            articleLid = "";
            articleMacro = "";
            articleType = "";
            articleName = "";
            articleDescription = "";
            articleManufacturerL = "";
            articleManufacturerS = "";
            articleSupplier = "";
            articleGroup = "";
            articleOnSite = false;
            articleEan = "";
            articleOrder = "";
            // Quantity defaults to 1, unlike the 0 the row constructor falls back to when X11 does
            // not parse.
            articleQuantity = 1;
            articleUnit = "";
            articleTenderGroup = "";
            articleTenderType = "";
            articleTenderShort = "";
            articleTenderLong = "";
            articleEditor = "";
            articleEditorDate = "";
            articleCreator = "";
            articleCreatorDate = "";
            articleMark = "";
            articleFileFunction1 = "";
            articleFilePath1 = "";
            articleFileFunction2 = "";
            articleFilePath2 = "";
            articleFileFunction3 = "";
            articleFilePath3 = "";
            articleFileFunction4 = "";
            articleFilePath4 = "";
            articleFX1 = "";
            articleFX2 = "";
            articleFX3 = "";
            articleFX4 = "";
            articleFX5 = "";
            articleFX6 = "";
            articleFX7 = "";
            articleFX8 = "";
            articleFX9 = "";
            articleFX10 = "";
            articleFX11 = "";
            articleFX12 = "";
            articleFX13 = "";
            articleFX14 = "";
            articleFX15 = "";
            articleComment = "";
            articleNote = "";
            // New collections on every call, so a new article shares no child list with another;
            // the row constructor relies on them being non-null.
            articleDatapoints = new ObservableCollection<RefDatapoint>();
            articleWires = new ObservableCollection<RefWire>();
            articleInterfaces = new ObservableCollection<RefInterface>();
            articlePorts = new ObservableCollection<RefPort>();
            articleAdditionalArticles = new ObservableCollection<RefArticle>();

        }

        /// <summary>
        /// Flattens the article back into a row for storage, the inverse of the row constructor:
        /// scalars go to the same X slots, the Guids become text, and each child list is converted
        /// through its own GetSql. Nested additional articles call this method recursively, so the
        /// returned row carries the whole subtree.
        /// </summary>
        public SqlComponent GetSql()
        {
            // Type, identifiers and the first slots are set in the initializer and the rest by
            // plain assignment; both write the same object before it is returned.
            SqlComponent sql = new SqlComponent()
            {
                Type = this.articleType,
                Pid = Guid.Empty,
                Cid = this.componentUid.ToString(),
                Uid = this.articleUid.ToString(),
                X00 = this.articleLid,
                X01 = this.articleMacro,
                X02 = this.articleName,
                X03 = this.articleDescription,
                X04 = this.articleManufacturerL,
                X05 = this.articleManufacturerS,
                X06 = this.articleSupplier,
                X07 = this.articleGroup
            };
            // Writes "1" for true and an empty string for false, matching the == "1" test on load.
            sql.X08 = this.articleOnSite ? "1" : "";
            sql.X09 = this.articleEan;
            sql.X10 = this.articleOrder;
            // Invariant culture keeps the decimal point as '.', so 2.5 is written "2.5" whatever
            // the machine's culture and parses back to 2.5 in the row constructor; very large
            // values come out in exponent form such as "1E+20", which NumberStyles.Float also
            // reads.
            sql.X11 = this.articleQuantity.ToString(CultureInfo.InvariantCulture);
            sql.X12 = this.articleUnit;
            sql.X18 = this.articleTenderGroup;
            sql.X19 = this.articleTenderType;
            sql.X20 = this.articleTenderShort;
            sql.X21 = this.articleTenderLong;
            sql.X22 = this.articleEditor;
            sql.X23 = this.articleEditorDate;
            sql.X24 = this.articleCreator;
            sql.X25 = this.articleCreatorDate;
            sql.X26 = this.articleMark;
            sql.X27 = this.articleFileFunction1;
            sql.X28 = this.articleFilePath1;
            sql.X29 = this.articleFileFunction2;
            sql.X30 = this.articleFilePath2;
            sql.X31 = this.articleFileFunction3;
            sql.X32 = this.articleFilePath3;
            sql.X33 = this.articleFileFunction4;
            sql.X34 = this.articleFilePath4;
            sql.X40 = this.articleFX1;
            sql.X41 = this.articleFX2;
            sql.X42 = this.articleFX3;
            sql.X43 = this.articleFX4;
            sql.X44 = this.articleFX5;
            sql.X45 = this.articleFX6;
            sql.X46 = this.articleFX7;
            sql.X47 = this.articleFX8;
            sql.X48 = this.articleFX9;
            sql.X49 = this.articleFX10;
            sql.X50 = this.articleFX11;
            sql.X51 = this.articleFX12;
            sql.X52 = this.articleFX13;
            sql.X53 = this.articleFX14;
            sql.X54 = this.articleFX15;
            sql.X60 = this.articleComment;
            sql.X61 = this.articleNote;
            // Each child's GetSql runs here as AddRange enumerates, and the results are appended
            // in the collection's current order.
            sql.Datapoints.AddRange(this.articleDatapoints.Select(dp => dp.GetSql()));
            sql.Wires.AddRange(this.articleWires.Select(w => w.GetSql()));
            // Uses the public ArticleInterfaces getter where the other lines read the backing
            // member; both return the same collection.
            sql.Interfaces.AddRange(this.ArticleInterfaces.Select(i => i.GetSql()));
            sql.Ports.AddRange(this.articlePorts.Select(p => p.GetSql()));
            sql.AdditionalArticles.AddRange(this.articleAdditionalArticles.Select(aa => aa.GetSql()));
            return sql;
        }

        /// <summary>
        /// Returns a new article with the same Uid, Pid, component Uid and scalar values. The
        /// default constructor runs before the object initializer, so the generated Uid is
        /// replaced, ArticleType stays empty, no PropertyChanged fires, and the child collections
        /// are the fresh empty ones from InitializeDefaults rather than copies of this article's
        /// children.
        /// </summary>
        public RefArticle Clone()
        {
            return new RefArticle()
            {
                articleUid = this.articleUid,
                articlePid = this.articlePid,
                componentUid = this.componentUid,
                articleLid = this.articleLid,
                articleMacro = this.articleMacro,
                articleName = this.articleName,
                articleDescription = this.articleDescription,
                articleManufacturerL = this.articleManufacturerL,
                articleManufacturerS = this.articleManufacturerS,
                articleSupplier = this.articleSupplier,
                articleGroup = this.articleGroup,
                articleOnSite = this.articleOnSite,
                articleEan = this.articleEan,
                articleOrder = this.articleOrder,
                articleQuantity = this.articleQuantity,
                articleUnit = this.articleUnit,
                articleTenderGroup = this.articleTenderGroup,
                articleTenderType = this.articleTenderType,
                articleTenderShort = this.articleTenderShort,
                articleTenderLong = this.articleTenderLong,
                articleEditor = this.articleEditor,
                articleEditorDate = this.articleEditorDate,
                articleCreator = this.articleCreator,
                articleCreatorDate = this.articleCreatorDate,
                articleMark = this.articleMark,
                articleFileFunction1 = this.articleFileFunction1,
                articleFilePath1 = this.articleFilePath1,
                articleFileFunction2 = this.articleFileFunction2,
                articleFilePath2 = this.articleFilePath2,
                articleFileFunction3 = this.articleFileFunction3,
                articleFilePath3 = this.articleFilePath3,
                articleFileFunction4 = this.articleFileFunction4,
                articleFilePath4 = this.articleFilePath4,
                articleFX1 = this.articleFX1,
                articleFX2 = this.articleFX2,
                articleFX3 = this.articleFX3,
                articleFX4 = this.articleFX4,
                articleFX5 = this.articleFX5,
                articleFX6 = this.articleFX6,
                articleFX7 = this.articleFX7,
                articleFX8 = this.articleFX8,
                articleFX9 = this.articleFX9,
                articleFX10 = this.articleFX10,
                articleFX11 = this.articleFX11,
                articleFX12 = this.articleFX12,
                articleFX13 = this.articleFX13,
                articleFX14 = this.articleFX14,
                articleFX15 = this.articleFX15,
                articleComment = this.articleComment,
                articleNote = this.articleNote,
            };
        }

        /// <summary>
        /// Like Clone but produces a separate article: it gets a new Uid and has Pid and component
        /// Uid at Guid.Empty. Scalar values are copied; ArticleType stays empty and the child
        /// collections start empty.
        /// </summary>
        public RefArticle Copy()
        {
            return new RefArticle()
            {
                articleUid = Guid.NewGuid(),
                articlePid = Guid.Empty, //Not clone
                componentUid = Guid.Empty,//Not clone
                articleLid = this.articleLid,
                articleMacro = this.articleMacro,
                articleName = this.articleName,
                articleDescription = this.articleDescription,
                articleManufacturerL = this.articleManufacturerL,
                articleManufacturerS = this.articleManufacturerS,
                articleSupplier = this.articleSupplier,
                articleGroup = this.articleGroup,
                articleOnSite = this.articleOnSite,
                articleEan = this.articleEan,
                articleOrder = this.articleOrder,
                articleQuantity = this.articleQuantity,
                articleUnit = this.articleUnit,
                articleTenderGroup = this.articleTenderGroup,
                articleTenderType = this.articleTenderType,
                articleTenderShort = this.articleTenderShort,
                articleTenderLong = this.articleTenderLong,
                articleEditor = this.articleEditor,
                articleEditorDate = this.articleEditorDate,
                articleCreator = this.articleCreator,
                articleCreatorDate = this.articleCreatorDate,
                articleMark = this.articleMark,
                articleFileFunction1 = this.articleFileFunction1,
                articleFilePath1 = this.articleFilePath1,
                articleFileFunction2 = this.articleFileFunction2,
                articleFilePath2 = this.articleFilePath2,
                articleFileFunction3 = this.articleFileFunction3,
                articleFilePath3 = this.articleFilePath3,
                articleFileFunction4 = this.articleFileFunction4,
                articleFilePath4 = this.articleFilePath4,
                articleFX1 = this.articleFX1,
                articleFX2 = this.articleFX2,
                articleFX3 = this.articleFX3,
                articleFX4 = this.articleFX4,
                articleFX5 = this.articleFX5,
                articleFX6 = this.articleFX6,
                articleFX7 = this.articleFX7,
                articleFX8 = this.articleFX8,
                articleFX9 = this.articleFX9,
                articleFX10 = this.articleFX10,
                articleFX11 = this.articleFX11,
                articleFX12 = this.articleFX12,
                articleFX13 = this.articleFX13,
                articleFX14 = this.articleFX14,
                articleFX15 = this.articleFX15,
                articleComment = this.articleComment,
                articleNote = this.articleNote,
            };
        }


        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public RefComponent Component { get; set; }

        /// <summary>
        /// Also hidden from auto-generation and kept out of GetSql, Update, Clone and Copy, so its
        /// value lives only on this instance.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public string Temporary { get; set; }


        #region Metadata
        /// <summary>
        /// Backing members are private auto-properties rather than fields; the constructors, Clone
        /// and Copy assign them directly, bypassing the notifying setters.
        /// </summary>
        private Guid articleUid { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid ArticleUid
        {
            get => articleUid;
            set
            {
                articleUid = value;
                // Every setter in this class raises PropertyChanged after storing, even when the
                // value is unchanged; the name string must match the public property name exactly
                // or bound views will not refresh.
                this.OnArticlePropertyChanged("ArticleUid");
            }
        }

        /// <summary>
        /// Read from the row's Pid; Clone keeps it while Copy resets it to Guid.Empty.
        /// </summary>
        private Guid articlePid { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid ArticlePid
        {
            get => articlePid;
            set
            {
                articlePid = value;
                this.OnArticlePropertyChanged("ArticlePid");
            }
        }

        /// <summary>
        /// Read from and written to the row's Cid slot as text; Clone keeps it while Copy resets it
        /// to Guid.Empty.
        /// </summary>
        private Guid componentUid { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get => componentUid;
            set
            {
                componentUid = value;
                this.OnArticlePropertyChanged("ComponentUid");
            }
        }

        private string articleLid { get; set; } //Legacy Identification
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public string ArticleLid
        {
            get => articleLid;
            set
            {
                articleLid = value;
                this.OnArticlePropertyChanged("ArticleLid");
            }
        }

        private string articleMacro { get; set; }
        /// <summary>
        /// Category attributes group properties in a property grid; they affect display only, not
        /// storage.
        /// </summary>
        [Category("Basic")]
        public string ArticleMacro
        {
            get => articleMacro;
            set
            {
                articleMacro = value;
                this.OnArticlePropertyChanged("ArticleMacro");
            }
        }

        /// <summary>
        /// Set only from the row's Type in the row constructor and written back by GetSql; Update,
        /// Clone and Copy leave it out, so clones and copies start with an empty type.
        /// </summary>
        private string articleType { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public string ArticleType
        {
            get => articleType;
            set
            {
                articleType = value;
                this.OnArticlePropertyChanged("ArticleType");
            }
        }


        #endregion


        #region Basic

        private string articleName { get; set; }
        /// <summary>
        /// Description text is display metadata; it has no effect on how the value is stored.
        /// </summary>
        [Category("Basic")]
        [System.ComponentModel.Description("Key")]
        public string ArticleName
        {
            get => articleName;
            set
            {
                articleName = value;
                this.OnArticlePropertyChanged("ArticleName");
            }
        }

        private string articleDescription { get; set; }
        [Category("Basic")]
        [System.ComponentModel.Description("Label")]
        public string ArticleDescription
        {
            get => articleDescription;
            set
            {
                articleDescription = value;
                this.OnArticlePropertyChanged("ArticleDescription");
            }
        }

		private string articleManufacturerL { get; set; }
        [Category("Basic")]
        public string ArticleManufacturerL
        {
            get => articleManufacturerL;
            set
            {
                articleManufacturerL = value;
                this.OnArticlePropertyChanged("ArticleManufacturerL");
            }
        }

		private string articleManufacturerS { get; set; }
        [Category("Basic")]
        public string ArticleManufacturerS
        {
            get => articleManufacturerS;
            set
            {
                articleManufacturerS = value;
                this.OnArticlePropertyChanged("ArticleManufacturerS");
            }
        }

        private string articleSupplier { get; set; }
        [Category("Supplier")]
        public string ArticleSupplier
        {
            get => articleSupplier;
            set
            {
                articleSupplier = value;
                this.OnArticlePropertyChanged("ArticleSupplier");
            }
        }

		private string articleGroup { get; set; }
        [Category("Supplier")]
        public string ArticleGroup
        {
            get => articleGroup;
            set
            {
                articleGroup = value;
                this.OnArticlePropertyChanged("ArticleGroup");
            }
        }

        /// <summary>
        /// Persisted as "1" or empty text in X08 rather than as a boolean.
        /// </summary>
        private bool articleOnSite { get; set; }
        [Category("Availability")]
        public bool ArticleOnSite
        {
            get => articleOnSite;
            set
            {
                articleOnSite = value;
                this.OnArticlePropertyChanged("ArticleOnSite");
            }
        }

        private string articleEan { get; set; }
        [Category("Identification")]
        public string ArticleEan
        {
            get => articleEan;
            set
            {
                articleEan = value;
                this.OnArticlePropertyChanged("ArticleEan");
            }
        }

        private string articleOrder { get; set; }
        [Category("Identification")]
        public string ArticleOrder
        {
            get => articleOrder;
            set
            {
                articleOrder = value;
                this.OnArticlePropertyChanged("ArticleOrder");
            }
        }

        /// <summary>
        /// Held as a double so fractional amounts survive; it is stored as invariant-culture text
        /// in X11.
        /// </summary>
        private double articleQuantity { get; set; }
        [Category("Quantity")]
        [System.ComponentModel.Description("Counter")]
        public double ArticleQuantity
        {
            get => articleQuantity;
            set
            {
                articleQuantity = value;
                this.OnArticlePropertyChanged("ArticleQuantity");
            }
        }

        private string articleUnit { get; set; }
        [Category("Quantity")]
        public string ArticleUnit
        {
            get => articleUnit;
            set
            {
                articleUnit = value;
                this.OnArticlePropertyChanged("ArticleUnit");
            }
        }

        private string articleTenderGroup { get; set; }
        [Category("Tender")]
        public string ArticleTenderGroup
        {
            get => articleTenderGroup;
            set
            {
                articleTenderGroup = value;
                this.OnArticlePropertyChanged("ArticleTenderGroup");
            }
        }

        private string articleTenderType { get; set; }
        [Category("Tender")]
        public string ArticleTenderType
        {
            get => articleTenderType;
            set
            {
                articleTenderType = value;
                this.OnArticlePropertyChanged("ArticleTenderType");
            }
        }

        private string articleTenderShort { get; set; }
        [Category("Tender")]
        public string ArticleTenderShort
        {
            get => articleTenderShort;
            set
            {
                articleTenderShort = value;
                this.OnArticlePropertyChanged("ArticleTenderShort");
            }
        }

        private string articleTenderLong { get; set; }
        [Category("Tender")]
        public string ArticleTenderLong
        {
            get => articleTenderLong;
            set
            {
                articleTenderLong = value;
                this.OnArticlePropertyChanged("ArticleTenderLong");
            }
        }

        private string articleEditor { get; set; }
        [Category("Metadata")]
        public string ArticleEditor
        {
            get => articleEditor;
            set
            {
                articleEditor = value;
                this.OnArticlePropertyChanged("ArticleEditor");
            }
        }

        /// <summary>
        /// Dates are kept as plain text exactly as read from X23 and X25, so no date format is
        /// checked here.
        /// </summary>
        private string articleEditorDate { get; set; }
        [Category("Metadata")]
        public string ArticleEditorDate
        {
            get => articleEditorDate;
            set
            {
                articleEditorDate = value;
                this.OnArticlePropertyChanged("ArticleEditorDate");
            }
        }

        private string articleCreator { get; set; }
        [Category("Metadata")]
        public string ArticleCreator
        {
            get => articleCreator;
            set
            {
                articleCreator = value;
                this.OnArticlePropertyChanged("ArticleCreator");
            }
        }

        private string articleCreatorDate { get; set; }
        [Category("Metadata")]
        public string ArticleCreatorDate
        {
            get => articleCreatorDate;
            set
            {
                articleCreatorDate = value;
                this.OnArticlePropertyChanged("ArticleCreatorDate");
            }
        }

		private string articleMark { get; set; }
        [Category("Options")]
        [System.ComponentModel.Description("Mark")]
        public string ArticleMark
        {
            get => articleMark;
            set
            {
                articleMark = value;
                this.OnArticlePropertyChanged("ArticleMark");
            }
        }

		/// <summary>
		/// Function and path pairs map onto X27 to X34, two slots per pair.
		/// </summary>
		private string articleFileFunction1 { get; set; }
		[Category("Files")]
        public string ArticleFileFunction1
        {
            get => articleFileFunction1;
            set
            {
                articleFileFunction1 = value;
                this.OnArticlePropertyChanged("ArticleFileFunction1");
            }
        }

		private string articleFilePath1 { get; set; }
		[Category("Files")]
        public string ArticleFilePath1
        {
            get => articleFilePath1;
            set
            {
                articleFilePath1 = value;
                this.OnArticlePropertyChanged("ArticleFilePath1");
            }
        }

		private string articleFileFunction2 { get; set; }
		[Category("Files")]
        public string ArticleFileFunction2
        {
            get => articleFileFunction2;
            set
            {
                articleFileFunction2 = value;
                this.OnArticlePropertyChanged("ArticleFileFunction2");
            }
        }

		private string articleFilePath2 { get; set; }
		[Category("Files")]
        public string ArticleFilePath2
        {
            get => articleFilePath2;
            set
            {
                articleFilePath2 = value;
                this.OnArticlePropertyChanged("ArticleFilePath2");
            }
        }

		private string articleFileFunction3 { get; set; }
		[Category("Files")]
        public string ArticleFileFunction3
        {
            get => articleFileFunction3;
            set
            {
                articleFileFunction3 = value;
                this.OnArticlePropertyChanged("ArticleFileFunction3");
            }
        }

		private string articleFilePath3 { get; set; }
		[Category("Files")]
        public string ArticleFilePath3
        {
            get => articleFilePath3;
            set
            {
                articleFilePath3 = value;
                this.OnArticlePropertyChanged("ArticleFilePath3");
            }
        }

		private string articleFileFunction4 { get; set; }
		[Category("Files")]
        public string ArticleFileFunction4
        {
            get => articleFileFunction4;
            set
            {
                articleFileFunction4 = value;
                this.OnArticlePropertyChanged("ArticleFileFunction4");
            }
        }

		private string articleFilePath4 { get; set; }
		[Category("Files")]
        public string ArticleFilePath4
        {
            get => articleFilePath4;
            set
            {
                articleFilePath4 = value;
                this.OnArticlePropertyChanged("ArticleFilePath4");
            }
        }

		/// <summary>
		/// FX1 to FX15 map one to one onto slots X40 to X54.
		/// </summary>
		private string articleFX1 { get; set; }
        [Category("Fx")]
        public string ArticleFX1
        {
            get => articleFX1;
            set
            {
                articleFX1 = value;
                this.OnArticlePropertyChanged("ArticleFX1");
            }
        }

		private string articleFX2 { get; set; }
        [Category("Fx")]
        public string ArticleFX2
        {
            get => articleFX2;
            set
            {
                articleFX2 = value;
                this.OnArticlePropertyChanged("ArticleFX2");
            }
        }

		private string articleFX3 { get; set; }
        [Category("Fx")]
        public string ArticleFX3
        {
            get => articleFX3;
            set
            {
                articleFX3 = value;
                this.OnArticlePropertyChanged("ArticleFX3");
            }
        }

		private string articleFX4 { get; set; }
        [Category("Fx")]
        public string ArticleFX4
        {
            get => articleFX4;
            set
            {
                articleFX4 = value;
                this.OnArticlePropertyChanged("ArticleFX4");
            }
        }

		private string articleFX5 { get; set; }
        [Category("Fx")]
        public string ArticleFX5
        {
            get => articleFX5;
            set
            {
                articleFX5 = value;
                this.OnArticlePropertyChanged("ArticleFX5");
            }
        }

		private string articleFX6 { get; set; }
        [Category("Fx")]
        public string ArticleFX6
        {
            get => articleFX6;
            set
            {
                articleFX6 = value;
                this.OnArticlePropertyChanged("ArticleFX6");
            }
        }

		private string articleFX7 { get; set; }
        [Category("Fx")]
        public string ArticleFX7
        {
            get => articleFX7;
            set
            {
                articleFX7 = value;
                this.OnArticlePropertyChanged("ArticleFX7");
            }
        }

		private string articleFX8 { get; set; }
        [Category("Fx")]
        public string ArticleFX8
        {
            get => articleFX8;
            set
            {
                articleFX8 = value;
                this.OnArticlePropertyChanged("ArticleFX8");
            }
        }

		private string articleFX9 { get; set; }
        [Category("Fx")]
        public string ArticleFX9
        {
            get => articleFX9;
            set
            {
                articleFX9 = value;
                this.OnArticlePropertyChanged("ArticleFX9");
            }
        }

		private string articleFX10 { get; set; }
        [Category("Fx")]
        public string ArticleFX10
        {
            get => articleFX10;
            set
            {
                articleFX10 = value;
                this.OnArticlePropertyChanged("ArticleFX10");
            }
        }

		private string articleFX11 { get; set; }
        [Category("Fx")]
        public string ArticleFX11
        {
            get => articleFX11;
            set
            {
                articleFX11 = value;
                this.OnArticlePropertyChanged("ArticleFX11");
            }
        }

		private string articleFX12 { get; set; }
        [Category("Fx")]
        public string ArticleFX12
        {
            get => articleFX12;
            set
            {
                articleFX12 = value;
                this.OnArticlePropertyChanged("ArticleFX12");
            }
        }

		private string articleFX13 { get; set; }
        [Category("Fx")]
        public string ArticleFX13
        {
            get => articleFX13;
            set
            {
                articleFX13 = value;
                this.OnArticlePropertyChanged("ArticleFX13");
            }
        }

		private string articleFX14 { get; set; }
        [Category("Fx")]
        public string ArticleFX14
        {
            get => articleFX14;
            set
            {
                articleFX14 = value;
                this.OnArticlePropertyChanged("ArticleFX14");
            }
        }

		private string articleFX15 { get; set; }
        [Category("Fx")]
        public string ArticleFX15
        {
            get => articleFX15;
            set
            {
                articleFX15 = value;
                this.OnArticlePropertyChanged("ArticleFX15");
            }
        }

		/// <summary>
		/// Comment and note map onto X60 and X61.
		/// </summary>
		private string articleComment { get; set; }
        [Category("Comment")]
        public string ArticleComment
        {
            get => articleComment;
            set
            {
                articleComment = value;
                this.OnArticlePropertyChanged("ArticleComment");
            }
        }

		private string articleNote { get; set; }
        [Category("Comment")]
        public string ArticleNote
        {
            get => articleNote;
            set
            {
                articleNote = value;
                this.OnArticlePropertyChanged("ArticleNote");
            }
        }

        /// <summary>
        /// Child collections are ObservableCollections, so adding or removing items raises
        /// CollectionChanged on the collection itself; the setter's PropertyChanged fires only when
        /// the whole collection is replaced.
        /// </summary>
        private ObservableCollection<RefDatapoint> articleDatapoints { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public ObservableCollection<RefDatapoint> ArticleDatapoints
        {
            get => articleDatapoints;
            set
            {
                // GetSql enumerates this collection, so it must not be null when GetSql is called.
                articleDatapoints = value;
                this.OnArticlePropertyChanged("ArticleDatapoints");
            }
        }

        private ObservableCollection<RefWire> articleWires { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public ObservableCollection<RefWire> ArticleWires
        {
            get => articleWires;
            set
            {
                articleWires = value;
                this.OnArticlePropertyChanged("ArticleWires");
            }
        }

        private ObservableCollection<RefInterface> articleInterfaces { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public ObservableCollection<RefInterface> ArticleInterfaces
        {
            get => articleInterfaces;
            set
            {
                articleInterfaces = value;
                this.OnArticlePropertyChanged("ArticleInterfaces");
            }
        }

        private ObservableCollection<RefPort> articlePorts { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public ObservableCollection<RefPort> ArticlePorts
        {
            get => articlePorts;
            set
            {
                articlePorts = value;
                this.OnArticlePropertyChanged("ArticlePorts");
            }
        }

        /// <summary>
        /// Nested articles of the same type; GetSql and the row constructor recurse through them,
        /// so a deep tree converts in one call. An article must not appear inside its own subtree,
        /// or GetSql recurses without end.
        /// </summary>
        private ObservableCollection<RefArticle> articleAdditionalArticles { get; set; }
        [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
        public ObservableCollection<RefArticle> ArticleAdditionalArticles
        {
            get => articleAdditionalArticles;
            set
            {
                articleAdditionalArticles = value;
                this.OnArticlePropertyChanged("ArticleAdditionalArticles");
            }
        }
        #endregion

        #region Interface
        /// <summary>
        /// It is null until a binding or handler subscribes.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name; the null-conditional call makes it a no-op
        /// when nobody listens. It is protected, so a subclass can raise notifications for its own
        /// properties through it.
        /// </summary>
        protected void OnArticlePropertyChanged(string name)
        {

            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }
        #endregion
    }
}
