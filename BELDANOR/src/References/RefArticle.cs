/*
 * Holds one article as a set of bindable values and converts it between three forms: the
 * SqlComponent or SqlProduct row objects, a short XML element of three- or four-letter attributes,
 * and the property grid that edits it. Data comes in through the SQL constructors or SetXmlShort.
 * It is changed through public properties whose setters raise PropertyChanged, and it goes out
 * through GetSql or GetXmlShort. The loaders write the private backing members directly, so
 * filling an instance raises no events, while InitializeDefaults, Update and object initializers
 * go through the public setters. Clone and Copy duplicate the scalar values only; child lists such
 * as datapoints and wires stay empty in the result.
 */
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Xml.Linq;
using BELDANOR.Propertygrid;
using BELDANOR.Sql;

namespace BELDANOR.References;

/// <summary>
/// Each Editor entry pairs a property name with an editor type from BELDANOR.Propertygrid, and
/// nameof keeps that name in step if the property is renamed. Most text values get drop-down lists,
/// the two tender texts get text boxes and the four file paths get path editors. EditorAttribute
/// allows repeated use on one class, which is what lets all these entries sit here together.
/// Properties with no entry, such as ArticleEan, ArticleQuantity or the FX values, get no custom
/// editor from this list.
/// </summary>
[Editor(nameof(ArticleMacro), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleName), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleDescription), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleManufacturerL), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleManufacturerS), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleSupplier), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleGroup), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleUnit), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleTenderGroup), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleTenderType), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleTenderShort), typeof(CustomTextBoxEditor))]
[Editor(nameof(ArticleTenderLong), typeof(CustomTextBoxEditor))]
[Editor(nameof(ArticleMark), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleFileFunction1), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleFilePath1), typeof(CustomPathEditor))]
[Editor(nameof(ArticleFileFunction2), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleFilePath2), typeof(CustomPathEditor))]
[Editor(nameof(ArticleFileFunction3), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleFilePath3), typeof(CustomPathEditor))]
[Editor(nameof(ArticleFileFunction4), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleFilePath4), typeof(CustomPathEditor))]
[Editor(nameof(ArticleComment), typeof(CustomDropDownEditor))]
[Editor(nameof(ArticleNote), typeof(CustomDropDownEditor))]
public class RefArticle : INotifyPropertyChanged
{
    #region Properties
    
    // Dummy element to enable blocks to be created from elements
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public string Temporary { get; set; } = "";
    
    #endregion
    
    #region Constructor
    // Builds an empty article with a fresh ArticleUid, quantity 1, empty strings and empty child
    // collections; Clone and Copy start from this and then overwrite values in their object
    // initializers.
    public RefArticle()
    {
        InitializeDefaults();
    }
    
    // Loads a full article from a SqlComponent, including its child lists. Defaults are set first
    // so that every member not read from the row already has a value, and above all so the six
    // collections the loops below add to exist; without that call the Add calls would meet null
    // collections.
    public RefArticle(SqlComponent sql)
    {
        InitializeDefaults();
        // From here on the lower-case backing members are assigned, not the public properties, so
        // loading raises no PropertyChanged events.
        this.articleType = sql.Type;
        // new Guid(string) throws on a null or malformed value, so a row with a bad Uid or Cid
        // fails the whole load rather than getting a generated id.
        this.articleUid = new Guid(sql.Uid);
        this.articlePid = sql.Pid;
        this.componentUid = new Guid(sql.Cid);
        
        // Generic columns map by position: X00 to X12 hold the identity, naming, supplier,
        // availability and quantity values, X18 to X34 the tender, metadata, mark and file values,
        // X40 to X54 the fifteen FX values, and X60 and X61 comment and note. GetSql writes the
        // same positions, so the two stay a matching pair; X13 to X17, X35 to X39 and X55 to X59
        // are neither read here nor written there.
        this.articleLid = sql.X00;
        this.articleMacro = sql.X01;
        this.articleName = sql.X02;
        this.articleDescription = sql.X03;
        this.articleManufacturerL = sql.X04;
        this.articleManufacturerS = sql.X05;
        this.articleSupplier = sql.X06;
        this.articleGroup = sql.X07;
        // Only the exact string "1" gives true; "0", "true", empty or null all give false, and
        // GetSql writes true back as "1" and false as an empty string.
        this.articleOnSite = sql.X08 == "1";
        this.articleEan = sql.X09;
        this.articleOrder = sql.X10;
        // Parsed with the invariant culture and float style, so "2.5" becomes 2.5 and "1e3"
        // becomes 1000. "2,5", an empty value or null all fail and yield 0, not the default of 1
        // set by InitializeDefaults.
        this.articleQuantity = double.TryParse(sql.X11, NumberStyles.Float, CultureInfo.InvariantCulture, out var qty) ? qty : 0;
        this.articleUnit = sql.X12;
        this.articleTenderGroup = sql.X18;
        this.articleTenderType = sql.X19;
        this.articleTenderShort = sql.X20;
        this.articleTenderLong = sql.X21;
        this.articleEditor = sql.X22;
        this.articleEditorDate = sql.X23;
        this.articleCreator = sql.X24;
        this.articleCreatorDate = sql.X25;
        this.articleMark = sql.X26;
        this.articleFileFunction1 = sql.X27;
        this.articleFilePath1 = sql.X28;
        this.articleFileFunction2 = sql.X29;
        this.articleFilePath2 = sql.X30;
        this.articleFileFunction3 = sql.X31;
        this.articleFilePath3 = sql.X32;
        this.articleFileFunction4 = sql.X33;
        this.articleFilePath4 = sql.X34;
        this.articleFX1 = sql.X40;
        this.articleFX2 = sql.X41;
        this.articleFX3 = sql.X42;
        this.articleFX4 = sql.X43;
        this.articleFX5 = sql.X44;
        this.articleFX6 = sql.X45;
        this.articleFX7 = sql.X46;
        this.articleFX8 = sql.X47;
        this.articleFX9 = sql.X48;
        this.articleFX10 = sql.X49;
        this.articleFX11 = sql.X50;
        this.articleFX12 = sql.X51;
        this.articleFX13 = sql.X52;
        this.articleFX14 = sql.X53;
        this.articleFX15 = sql.X54;
        this.articleComment = sql.X60;
        this.articleNote = sql.X61;
        
        // Each child row is wrapped in its matching Ref type and appended in the row's order; an
        // empty list leaves the collection empty.
        foreach (var dp in sql.Datapoints)
        {
            this.articleDatapoints.Add(new RefDatapoint(dp)); 
        }
        
        foreach (var wire in sql.Wires)
        {
            this.articleWires.Add(new RefWire(wire)); 
        }
        
        foreach (var @interface in sql.Interfaces)
        {
            this.articleInterfaces.Add(new RefInterface(@interface)); 
        }
        
        foreach (var port in sql.Ports)
        {
            this.articlePorts.Add(new RefPort(port)); 
        }
        
        // Additional entries are turned into RefArticle instances again, so when they are
        // SqlComponent objects this constructor recurses down through nested rows with their own
        // children.
        foreach (var additional in sql.AdditionalArticles)
        {
            this.articleAdditionalArticles.Add(new RefArticle(additional));
        }
        
        foreach (var @override in sql.Overrides)
        {
            this.articleOverrides.Add(new RefOverride(@override));
        }
    }
    
    // Loads the same scalar values from a SqlProduct, using the same column positions, parsing
    // rules and Guid checks as the SqlComponent constructor. It reads no child rows, so
    // datapoints, wires, interfaces, ports, additional articles and overrides stay the empty
    // collections made by InitializeDefaults.
    public RefArticle(SqlProduct sql)
    {
        InitializeDefaults();
        this.articleType = sql.Type;
        this.articleUid = new Guid(sql.Uid);
        this.articlePid = sql.Pid;
        this.componentUid = new Guid(sql.Cid);
        
        this.articleLid = sql.X00;
        this.articleMacro = sql.X01;
        this.articleName = sql.X02;
        this.articleDescription = sql.X03;
        this.articleManufacturerL = sql.X04;
        this.articleManufacturerS = sql.X05;
        this.articleSupplier = sql.X06;
        this.articleGroup = sql.X07;
        this.articleOnSite = sql.X08 == "1";
        this.articleEan = sql.X09;
        this.articleOrder = sql.X10;
        this.articleQuantity = double.TryParse(sql.X11, NumberStyles.Float, CultureInfo.InvariantCulture, out var qty) ? qty : 0;
        this.articleUnit = sql.X12;
        this.articleTenderGroup = sql.X18;
        this.articleTenderType = sql.X19;
        this.articleTenderShort = sql.X20;
        this.articleTenderLong = sql.X21;
        this.articleEditor = sql.X22;
        this.articleEditorDate = sql.X23;
        this.articleCreator = sql.X24;
        this.articleCreatorDate = sql.X25;
        this.articleMark = sql.X26;
        this.articleFileFunction1 = sql.X27;
        this.articleFilePath1 = sql.X28;
        this.articleFileFunction2 = sql.X29;
        this.articleFilePath2 = sql.X30;
        this.articleFileFunction3 = sql.X31;
        this.articleFilePath3 = sql.X32;
        this.articleFileFunction4 = sql.X33;
        this.articleFilePath4 = sql.X34;
        this.articleFX1 = sql.X40;
        this.articleFX2 = sql.X41;
        this.articleFX3 = sql.X42;
        this.articleFX4 = sql.X43;
        this.articleFX5 = sql.X44;
        this.articleFX6 = sql.X45;
        this.articleFX7 = sql.X46;
        this.articleFX8 = sql.X47;
        this.articleFX9 = sql.X48;
        this.articleFX10 = sql.X49;
        this.articleFX11 = sql.X50;
        this.articleFX12 = sql.X51;
        this.articleFX13 = sql.X52;
        this.articleFX14 = sql.X53;
        this.articleFX15 = sql.X54;
        this.articleComment = sql.X60;
        this.articleNote = sql.X61;
    }
    
    // Gives every member a non-null starting value through the public setters, so each assignment
    // raises PropertyChanged, which inside a constructor reaches no handler. Strings start empty,
    // both Guids other than ArticleUid start as Guid.Empty, and the six child collections start as
    // new empty ObservableCollections, which the SqlComponent constructor relies on when it adds
    // children.
    private void InitializeDefaults()
    {
        // A new id is generated even though a SQL constructor overwrites it right after, or an
        // object initializer in Clone or Copy replaces it.
        ArticleUid = Guid.NewGuid();
        ArticlePid = Guid.Empty;
        ComponentUid = Guid.Empty;
        ArticleLid = "";
        ArticleMacro = "";
        ArticleType = "";
        ArticleName = "";
        ArticleDescription = "";
        ArticleManufacturerL = "";
        ArticleManufacturerS = "";
        ArticleSupplier = "";
        ArticleGroup = "";
        ArticleOnSite = false;
        ArticleEan = "";
        ArticleOrder = "";
        // The default quantity is 1, whereas a failed parse in the loaders yields 0; an article
        // made with the parameterless constructor therefore counts once.
        ArticleQuantity = 1;
        ArticleUnit = "";
        ArticleTenderGroup = "";
        ArticleTenderType = "";
        ArticleTenderShort = "";
        ArticleTenderLong = "";
        ArticleEditor = "";
        ArticleEditorDate = "";
        ArticleCreator = "";
        ArticleCreatorDate = "";
        ArticleMark = "";
        ArticleFileFunction1 = "";
        ArticleFilePath1 = "";
        ArticleFileFunction2 = "";
        ArticleFilePath2 = "";
        ArticleFileFunction3 = "";
        ArticleFilePath3 = "";
        ArticleFileFunction4 = "";
        ArticleFilePath4 = "";
        ArticleFX1 = "";
        ArticleFX2 = "";
        ArticleFX3 = "";
        ArticleFX4 = "";
        ArticleFX5 = "";
        ArticleFX6 = "";
        ArticleFX7 = "";
        ArticleFX8 = "";
        ArticleFX9 = "";
        ArticleFX10 = "";
        ArticleFX11 = "";
        ArticleFX12 = "";
        ArticleFX13 = "";
        ArticleFX14 = "";
        ArticleFX15 = "";
        ArticleComment = "";
        ArticleNote = "";

        // These collection expressions create ObservableCollection instances because the target
        // properties are of that type.
        ArticleDatapoints = [ ];
        ArticleWires = [ ];
        ArticleInterfaces = [ ];
        ArticlePorts = [ ];
        ArticleAdditionalArticles = [ ];
        ArticleOverrides = [ ];
    }
    
    // Builds a SqlComponent holding every scalar value at the column positions the SqlComponent
    // constructor reads, with Pid left as Guid.Empty and child items converted by their own
    // GetSql. The result is always a SqlComponent, even when this article was loaded from a
    // SqlProduct.
    public SqlComponent GetSql()
    {
        // Guids go out through ToString in the default hyphenated form, which new Guid(string) in
        // the constructors reads back. Quantity is written with the invariant culture, so 2.5
        // becomes "2.5" on any machine and parses back to the same value.
        var article = new SqlComponent
        {
            Type = ArticleType, Pid = Guid.Empty,     // Pid is set by the component
            Cid = ComponentUid.ToString(), Uid = ArticleUid.ToString(),

            X00 = ArticleLid,
            X01 = ArticleMacro,
            X02 = ArticleName,
            X03 = ArticleDescription,
            X04 = ArticleManufacturerL,
            X05 = ArticleManufacturerS,
            X06 = ArticleSupplier,
            X07 = ArticleGroup,
            X08 = ArticleOnSite ? "1" : "",
            X09 = ArticleEan,
            X10 = ArticleOrder,
            X11 = ArticleQuantity.ToString(CultureInfo.InvariantCulture),
            X12 = ArticleUnit,
            X18 = ArticleTenderGroup,
            X19 = ArticleTenderType,
            X20 = ArticleTenderShort,
            X21 = ArticleTenderLong,
            X22 = ArticleEditor,
            X23 = ArticleEditorDate,
            X24 = ArticleCreator,
            X25 = ArticleCreatorDate,
            X26 = ArticleMark,
            X27 = ArticleFileFunction1,
            X28 = ArticleFilePath1,
            X29 = ArticleFileFunction2,
            X30 = ArticleFilePath2,
            X31 = ArticleFileFunction3,
            X32 = ArticleFilePath3,
            X33 = ArticleFileFunction4,
            X34 = ArticleFilePath4,
            X40 = ArticleFX1,
            X41 = ArticleFX2,
            X42 = ArticleFX3,
            X43 = ArticleFX4,
            X44 = ArticleFX5,
            X45 = ArticleFX6,
            X46 = ArticleFX7,
            X47 = ArticleFX8,
            X48 = ArticleFX9,
            X49 = ArticleFX10,
            X50 = ArticleFX11,
            X51 = ArticleFX12,
            X52 = ArticleFX13,
            X53 = ArticleFX14,
            X54 = ArticleFX15,
            X60 = ArticleComment,
            X61 = ArticleNote
        };
        
        // Children are appended after the scalar values in their collection order; each of the six
        // collections must be non-null here, as InitializeDefaults leaves them.
        article.Datapoints.AddRange(ArticleDatapoints.Select(dp => dp.GetSql()));
        article.Wires.AddRange(ArticleWires.Select(w => w.GetSql()));
        article.Interfaces.AddRange(ArticleInterfaces.Select(i => i.GetSql()));
        article.Ports.AddRange(ArticlePorts.Select(p => p.GetSql()));
        // Additional articles call this same method, so nested articles are written out
        // recursively with all their own children.
        article.AdditionalArticles.AddRange(ArticleAdditionalArticles.Select(aa => aa.GetSql()));
        article.Overrides.AddRange(ArticleOverrides.Select(aa => aa.GetSql()));
        
        return article;
    }
    #endregion
    
    #region Serialize into Xml format
    
    // Overwrites the scalar values from a short element as produced by GetXmlShort, assigning
    // backing members directly so no PropertyChanged events fire and bound views are not told.
    // ArticlePid, ComponentUid, ArticleLid, ArticleType, Component and all child collections are
    // left as they were, because the short form does not carry them.
    public void SetXmlShort(XElement element)
    {
        // A missing or unparsable uid gives a newly generated Guid instead of failing, so reading
        // the same element twice without a uid yields two different ids.
        articleUid = Guid.TryParse(element.Attribute("uid")?.Value, out var uid) ? uid : Guid.NewGuid();
        articleMacro = element.Attribute("mac")?.Value ?? string.Empty;
        articleName = element.Attribute("nam")?.Value ?? string.Empty;
        articleDescription = element.Attribute("dsc")?.Value ?? string.Empty;
        articleManufacturerL = element.Attribute("mfl")?.Value ?? string.Empty;
        articleManufacturerS = element.Attribute("mfs")?.Value ?? string.Empty;
        articleSupplier = element.Attribute("spl")?.Value ?? string.Empty;
        articleGroup = element.Attribute("grp")?.Value ?? string.Empty;
        // Same rule as the SQL flag: only "1" is true, and a missing attribute is false.
        articleOnSite = element.Attribute("ons")?.Value == "1";
        articleEan = element.Attribute("ean")?.Value ?? string.Empty;
        articleOrder = element.Attribute("ord")?.Value ?? string.Empty;
        // A missing or non-invariant number gives 0; for example qty="3" gives 3, while qty="3,5"
        // gives 0.
        articleQuantity = double.TryParse(element.Attribute("qty")?.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var quantity) ? quantity : 0;
        articleUnit = element.Attribute("unt")?.Value ?? string.Empty;
        articleTenderGroup = element.Attribute("tdg")?.Value ?? string.Empty;
        articleTenderType = element.Attribute("tdt")?.Value ?? string.Empty;
        articleTenderShort = element.Attribute("tds")?.Value ?? string.Empty;
        articleTenderLong = element.Attribute("tdl")?.Value ?? string.Empty;
        articleEditor = element.Attribute("edt")?.Value ?? string.Empty;
        articleEditorDate = element.Attribute("edd")?.Value ?? string.Empty;
        articleCreator = element.Attribute("crt")?.Value ?? string.Empty;
        articleCreatorDate = element.Attribute("crd")?.Value ?? string.Empty;
        articleMark = element.Attribute("mrk")?.Value ?? string.Empty;
        articleFileFunction1 = element.Attribute("ff1")?.Value ?? string.Empty;
        articleFilePath1 = element.Attribute("fp1")?.Value ?? string.Empty;
        articleFileFunction2 = element.Attribute("ff2")?.Value ?? string.Empty;
        articleFilePath2 = element.Attribute("fp2")?.Value ?? string.Empty;
        articleFileFunction3 = element.Attribute("ff3")?.Value ?? string.Empty;
        articleFilePath3 = element.Attribute("fp3")?.Value ?? string.Empty;
        articleFileFunction4 = element.Attribute("ff4")?.Value ?? string.Empty;
        articleFilePath4 = element.Attribute("fp4")?.Value ?? string.Empty;
        articleFX1 = element.Attribute("fx1")?.Value ?? string.Empty;
        articleFX2 = element.Attribute("fx2")?.Value ?? string.Empty;
        articleFX3 = element.Attribute("fx3")?.Value ?? string.Empty;
        articleFX4 = element.Attribute("fx4")?.Value ?? string.Empty;
        articleFX5 = element.Attribute("fx5")?.Value ?? string.Empty;
        articleFX6 = element.Attribute("fx6")?.Value ?? string.Empty;
        articleFX7 = element.Attribute("fx7")?.Value ?? string.Empty;
        articleFX8 = element.Attribute("fx8")?.Value ?? string.Empty;
        articleFX9 = element.Attribute("fx9")?.Value ?? string.Empty;
        articleFX10 = element.Attribute("fx10")?.Value ?? string.Empty;
        articleFX11 = element.Attribute("fx11")?.Value ?? string.Empty;
        articleFX12 = element.Attribute("fx12")?.Value ?? string.Empty;
        articleFX13 = element.Attribute("fx13")?.Value ?? string.Empty;
        articleFX14 = element.Attribute("fx14")?.Value ?? string.Empty;
        articleFX15 = element.Attribute("fx15")?.Value ?? string.Empty;
        articleComment = element.Attribute("cmt")?.Value ?? string.Empty;
        articleNote = element.Attribute("not")?.Value ?? string.Empty;
    }
    
    // Writes the same scalar values that SetXmlShort reads, each under its attribute name, into a
    // new element named by the argument; Lid, Type, Pid, ComponentUid and the child collections
    // are not written. XAttribute rejects a null value with an exception, so every string property
    // must be non-null when this runs.
    public XElement GetXmlShort(string ElementName)
    {
        // ArticleUid is passed as a Guid and turned into its standard string form by XAttribute,
        // which Guid.TryParse in SetXmlShort reads back.
        return new(ElementName, 
            new XAttribute("uid", ArticleUid),
            new XAttribute("mac", ArticleMacro),
            new XAttribute("nam", ArticleName),
            new XAttribute("dsc", ArticleDescription),
            new XAttribute("mfl", ArticleManufacturerL),
            new XAttribute("mfs", ArticleManufacturerS),
            new XAttribute("spl", ArticleSupplier),
            new XAttribute("grp", ArticleGroup),
            new XAttribute("ons", ArticleOnSite ? "1" : ""),
            new XAttribute("ean", ArticleEan),
            new XAttribute("ord", ArticleOrder),
            new XAttribute("qty", ArticleQuantity.ToString(CultureInfo.InvariantCulture)),
            new XAttribute("unt", ArticleUnit),
            new XAttribute("tdg", ArticleTenderGroup),
            new XAttribute("tdt", ArticleTenderType),
            new XAttribute("tds", ArticleTenderShort),
            new XAttribute("tdl", ArticleTenderLong),
            new XAttribute("edt", ArticleEditor),
            new XAttribute("edd", ArticleEditorDate),
            new XAttribute("crt", ArticleCreator),
            new XAttribute("crd", ArticleCreatorDate),
            new XAttribute("mrk", ArticleMark),
            new XAttribute("ff1", ArticleFileFunction1),
            new XAttribute("fp1", ArticleFilePath1),
            new XAttribute("ff2", ArticleFileFunction2),
            new XAttribute("fp2", ArticleFilePath2),
            new XAttribute("ff3", ArticleFileFunction3),
            new XAttribute("fp3", ArticleFilePath3),
            new XAttribute("ff4", ArticleFileFunction4),
            new XAttribute("fp4", ArticleFilePath4),
            new XAttribute("fx1", ArticleFX1),
            new XAttribute("fx2", ArticleFX2),
            new XAttribute("fx3", ArticleFX3),
            new XAttribute("fx4", ArticleFX4),
            new XAttribute("fx5", ArticleFX5),
            new XAttribute("fx6", ArticleFX6),
            new XAttribute("fx7", ArticleFX7),
            new XAttribute("fx8", ArticleFX8),
            new XAttribute("fx9", ArticleFX9),
            new XAttribute("fx10", ArticleFX10),
            new XAttribute("fx11", ArticleFX11),
            new XAttribute("fx12", ArticleFX12),
            new XAttribute("fx13", ArticleFX13),
            new XAttribute("fx14", ArticleFX14),
            new XAttribute("fx15", ArticleFX15),
            new XAttribute("cmt", ArticleComment),
            new XAttribute("not", ArticleNote)
        );
    }
    #endregion
    
    #region Clone, Copy, Update and no-binding properties
    // Returns a new instance with the same identity and scalar values, including ArticleUid,
    // ArticlePid and ComponentUid. The child collections are not copied: the clone keeps the empty
    // collections from its constructor, and Component stays unset.
    public RefArticle Clone()
    {
        return new RefArticle
        {
            // New Uids are not created (important for DataPoints)
            ArticleUid = this.ArticleUid,
            ArticlePid = this.ArticlePid,
            ComponentUid = this.ComponentUid,
            ArticleType = this.ArticleType,
            
            ArticleLid = this.ArticleLid,
            ArticleMacro = this.ArticleMacro,
            ArticleName = this.ArticleName,
            ArticleDescription = this.ArticleDescription,
            ArticleManufacturerL = this.ArticleManufacturerL,
            ArticleManufacturerS = this.ArticleManufacturerS,
            ArticleSupplier = this.ArticleSupplier,
            ArticleGroup = this.ArticleGroup,
            ArticleOnSite = this.ArticleOnSite,
            ArticleEan = this.ArticleEan,
            ArticleOrder = this.ArticleOrder,
            ArticleQuantity = this.ArticleQuantity,
            ArticleUnit = this.ArticleUnit,
            ArticleTenderGroup = this.ArticleTenderGroup,
            ArticleTenderType = this.ArticleTenderType,
            ArticleTenderShort = this.ArticleTenderShort,
            ArticleTenderLong = this.ArticleTenderLong,
            ArticleEditor = this.ArticleEditor,
            ArticleEditorDate = this.ArticleEditorDate,
            ArticleCreator = this.ArticleCreator,
            ArticleCreatorDate = this.ArticleCreatorDate,
            ArticleMark = this.ArticleMark,
            ArticleFileFunction1 = this.ArticleFileFunction1,
            ArticleFilePath1 = this.ArticleFilePath1,
            ArticleFileFunction2 = this.ArticleFileFunction2,
            ArticleFilePath2 = this.ArticleFilePath2,
            ArticleFileFunction3 = this.ArticleFileFunction3,
            ArticleFilePath3 = this.ArticleFilePath3,
            ArticleFileFunction4 = this.ArticleFileFunction4,
            ArticleFilePath4 = this.ArticleFilePath4,
            ArticleFX1 = this.ArticleFX1,
            ArticleFX2 = this.ArticleFX2,
            ArticleFX3 = this.ArticleFX3,
            ArticleFX4 = this.ArticleFX4,
            ArticleFX5 = this.ArticleFX5,
            ArticleFX6 = this.ArticleFX6,
            ArticleFX7 = this.ArticleFX7,
            ArticleFX8 = this.ArticleFX8,
            ArticleFX9 = this.ArticleFX9,
            ArticleFX10 = this.ArticleFX10,
            ArticleFX11 = this.ArticleFX11,
            ArticleFX12 = this.ArticleFX12,
            ArticleFX13 = this.ArticleFX13,
            ArticleFX14 = this.ArticleFX14,
            ArticleFX15 = this.ArticleFX15,
            ArticleComment = this.ArticleComment,
            ArticleNote = this.ArticleNote
        };
    }
    
    // Returns a duplicate of the scalar values under a new ArticleUid, with ArticlePid and
    // ComponentUid cleared to Guid.Empty, so it shares neither this article's identity nor its
    // links. As in Clone, child collections come out empty and Component is unset.
    public RefArticle Copy()
    {
        // ArticleType is kept while the identities are reset.
        return new RefArticle()
        {
            ArticleUid = System.Guid.NewGuid(),
            ArticlePid = Guid.Empty,                        // Pid is set by the component
            ComponentUid = Guid.Empty,
            ArticleType = this.ArticleType,
            
            ArticleLid = this.ArticleLid,
            ArticleMacro = this.ArticleMacro,
            ArticleName = this.ArticleName,
            ArticleDescription = this.ArticleDescription,
            ArticleManufacturerL = this.ArticleManufacturerL,
            ArticleManufacturerS = this.ArticleManufacturerS,
            ArticleSupplier = this.ArticleSupplier,
            ArticleGroup = this.ArticleGroup,
            ArticleOnSite = this.ArticleOnSite,
            ArticleEan = this.ArticleEan,
            ArticleOrder = this.ArticleOrder,
            ArticleQuantity = this.ArticleQuantity,
            ArticleUnit = this.ArticleUnit,
            ArticleTenderGroup = this.ArticleTenderGroup,
            ArticleTenderType = this.ArticleTenderType,
            ArticleTenderShort = this.ArticleTenderShort,
            ArticleTenderLong = this.ArticleTenderLong,
            ArticleEditor = this.ArticleEditor,
            ArticleEditorDate = this.ArticleEditorDate,
            ArticleCreator = this.ArticleCreator,
            ArticleCreatorDate = this.ArticleCreatorDate,
            ArticleMark = this.ArticleMark,
            ArticleFileFunction1 = this.ArticleFileFunction1,
            ArticleFilePath1 = this.ArticleFilePath1,
            ArticleFileFunction2 = this.ArticleFileFunction2,
            ArticleFilePath2 = this.ArticleFilePath2,
            ArticleFileFunction3 = this.ArticleFileFunction3,
            ArticleFilePath3 = this.ArticleFilePath3,
            ArticleFileFunction4 = this.ArticleFileFunction4,
            ArticleFilePath4 = this.ArticleFilePath4,
            ArticleFX1 = this.ArticleFX1,
            ArticleFX2 = this.ArticleFX2,
            ArticleFX3 = this.ArticleFX3,
            ArticleFX4 = this.ArticleFX4,
            ArticleFX5 = this.ArticleFX5,
            ArticleFX6 = this.ArticleFX6,
            ArticleFX7 = this.ArticleFX7,
            ArticleFX8 = this.ArticleFX8,
            ArticleFX9 = this.ArticleFX9,
            ArticleFX10 = this.ArticleFX10,
            ArticleFX11 = this.ArticleFX11,
            ArticleFX12 = this.ArticleFX12,
            ArticleFX13 = this.ArticleFX13,
            ArticleFX14 = this.ArticleFX14,
            ArticleFX15 = this.ArticleFX15,
            ArticleComment = this.ArticleComment,
            ArticleNote = this.ArticleNote
        };
    }

    // Copies every scalar value from input into this existing instance, identities included, so
    // objects already bound to this instance see the new values. Each assignment goes through a
    // public setter and raises its own PropertyChanged event, even when the value is unchanged.
    // Child collections and Component are left as they are.
    public void Update(RefArticle input)
    {
        // ArticleUid is taken from input too, so afterwards this instance carries input's
        // identity.
        ArticleUid = input.ArticleUid;
        ArticlePid = input.ArticlePid;
        ComponentUid = input.ComponentUid;
        ArticleType = input.ArticleType;
        ArticleLid = input.ArticleLid;
        ArticleMacro = input.ArticleMacro;
        ArticleName = input.ArticleName;
        ArticleDescription = input.ArticleDescription;
        ArticleManufacturerL = input.ArticleManufacturerL;
        ArticleManufacturerS = input.ArticleManufacturerS;
        ArticleSupplier = input.ArticleSupplier;
        ArticleGroup = input.ArticleGroup;
        ArticleOnSite = input.ArticleOnSite;
        ArticleEan = input.ArticleEan;
        ArticleOrder = input.ArticleOrder;
        ArticleQuantity = input.ArticleQuantity;
        ArticleUnit = input.ArticleUnit;
        ArticleTenderGroup = input.ArticleTenderGroup;
        ArticleTenderType = input.ArticleTenderType;
        ArticleTenderShort = input.ArticleTenderShort;
        ArticleTenderLong = input.ArticleTenderLong;
        ArticleEditor = input.ArticleEditor;
        ArticleEditorDate = input.ArticleEditorDate;
        ArticleCreator = input.ArticleCreator;
        ArticleCreatorDate = input.ArticleCreatorDate;
        ArticleMark = input.ArticleMark;
        ArticleFileFunction1 = input.ArticleFileFunction1;
        ArticleFilePath1 = input.ArticleFilePath1;
        ArticleFileFunction2 = input.ArticleFileFunction2;
        ArticleFilePath2 = input.ArticleFilePath2;
        ArticleFileFunction3 = input.ArticleFileFunction3;
        ArticleFilePath3 = input.ArticleFilePath3;
        ArticleFileFunction4 = input.ArticleFileFunction4;
        ArticleFilePath4 = input.ArticleFilePath4;
        ArticleFX1 = input.ArticleFX1;
        ArticleFX2 = input.ArticleFX2;
        ArticleFX3 = input.ArticleFX3;
        ArticleFX4 = input.ArticleFX4;
        ArticleFX5 = input.ArticleFX5;
        ArticleFX6 = input.ArticleFX6;
        ArticleFX7 = input.ArticleFX7;
        ArticleFX8 = input.ArticleFX8;
        ArticleFX9 = input.ArticleFX9;
        ArticleFX10 = input.ArticleFX10;
        ArticleFX11 = input.ArticleFX11;
        ArticleFX12 = input.ArticleFX12;
        ArticleFX13 = input.ArticleFX13;
        ArticleFX14 = input.ArticleFX14;
        ArticleFX15 = input.ArticleFX15;
        ArticleComment = input.ArticleComment;
        ArticleNote = input.ArticleNote;
    }
    
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public RefComponent Component { get; set; }
    #endregion
    
    #region Properties, Setter and OnPropertyChanged
    // Getter and setter do not check the equality of the value!
    // OnPropertyChanged forces (forced) repainting when identical values are set
    
    private Guid articleUid { get; set; }
    // Every public value property follows one pattern: a private auto-property holds the value,
    // and the public setter stores it and then raises PropertyChanged with the property's name.
    // Loaders use the private members to stay silent, while edits through the grid or Update use
    // the public ones.
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public Guid ArticleUid { get => articleUid; set { articleUid = value; OnArticlePropertyChanged(nameof(ArticleUid)); } }
    
    // Read from the row's Pid but never written back by GetSql, which sends Guid.Empty; Copy also
    // clears it.
    private Guid articlePid { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public Guid ArticlePid { get => articlePid; set { articlePid = value; OnArticlePropertyChanged(nameof(ArticlePid)); } }

    // Read from the row's Cid and written back there by GetSql; Copy clears it to Guid.Empty,
    // while Clone keeps it.
    private Guid componentUid { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public Guid ComponentUid { get => componentUid; set { componentUid = value; OnArticlePropertyChanged(nameof(ComponentUid)); } }
    
    private string articleLid { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public string ArticleLid { get => articleLid; set { articleLid = value; OnArticlePropertyChanged(nameof(ArticleLid)); } }
    
    // Taken from and written to the row's own Type member, not a numbered column, and, like
    // ArticleLid, absent from the short XML form.
    private string articleType { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public string ArticleType { get => articleType; set { articleType = value; OnArticlePropertyChanged(nameof(ArticleType)); } }
    
    private string articleName { get; set; }
    // Category groups the value in the property grid, and Description gives it a short text.
    [Category("Basic")]
    [Description("Key")]
    public string ArticleName { get => articleName; set { articleName = value; OnArticlePropertyChanged(nameof(ArticleName)); } }
    
    private string articleDescription { get; set; }
    [Category("Basic")]
    [Description("Label")]
    public string ArticleDescription { get => articleDescription; set { articleDescription = value; OnArticlePropertyChanged(nameof(ArticleDescription)); } }
    
    private string articleManufacturerL { get; set; }
    [Category("Basic")]
    public string ArticleManufacturerL { get => articleManufacturerL; set { articleManufacturerL = value; OnArticlePropertyChanged(nameof(ArticleManufacturerL)); } }
    
    private string articleManufacturerS { get; set; }
    [Category("Basic")]
    public string ArticleManufacturerS { get => articleManufacturerS; set { articleManufacturerS = value; OnArticlePropertyChanged(nameof(ArticleManufacturerS)); } }

    private string articleSupplier { get; set; }
    [Category("Supplier")]
    public string ArticleSupplier { get => articleSupplier; set { articleSupplier = value; OnArticlePropertyChanged(nameof(ArticleSupplier)); } }

    private string articleGroup { get; set; }
    [Category("Supplier")]
    public string ArticleGroup { get => articleGroup; set { articleGroup = value; OnArticlePropertyChanged(nameof(ArticleGroup)); } }
        
    // Held as a bool but stored as "1" or an empty string in both SQL and XML.
    private bool articleOnSite { get; set; }
    [Category("Availability")]
    public bool ArticleOnSite { get => articleOnSite; set { articleOnSite = value; OnArticlePropertyChanged(nameof(ArticleOnSite)); } }

    private string articleEan { get; set; }
    [Category("Identification")]
    public string ArticleEan { get => articleEan; set { articleEan = value; OnArticlePropertyChanged(nameof(ArticleEan)); } }
    
    private string articleOrder { get; set; }
    [Category("Identification")]
    public string ArticleOrder { get => articleOrder; set { articleOrder = value; OnArticlePropertyChanged(nameof(ArticleOrder)); } }
    
    // A double, stored as text in X11 and in the qty attribute, always with the invariant culture.
    private double articleQuantity { get; set; }
    [Category("Quantity")]
    [Description("Counter")]
    public double ArticleQuantity { get => articleQuantity; set { articleQuantity = value; OnArticlePropertyChanged(nameof(ArticleQuantity)); } }
    
    private string articleUnit { get; set; }
    [Category("Quantity")]    
    public string ArticleUnit { get => articleUnit; set { articleUnit = value; OnArticlePropertyChanged(nameof(ArticleUnit)); } }

    private string articleMark { get; set; }
    [Category("Options")]
    [Description("Mark")]
    public string ArticleMark { get => articleMark; set { articleMark = value; OnArticlePropertyChanged(nameof(ArticleMark)); } }
    
    // The four file slots each pair a function value with a path: FileFunctionN and FilePathN sit
    // at consecutive columns X27 to X34 and in the attributes ffN and fpN.
    private string articleFileFunction1 { get; set; }
    [Category("Files")]
    public string ArticleFileFunction1 { get => articleFileFunction1; set { articleFileFunction1 = value; OnArticlePropertyChanged(nameof(ArticleFileFunction1)); } }

    private string articleFilePath1 { get; set; }
    [Category("Files")]
    public string ArticleFilePath1 { get => articleFilePath1; set { articleFilePath1 = value; OnArticlePropertyChanged(nameof(ArticleFilePath1)); } }

    private string articleFileFunction2 { get; set; }
    [Category("Files")]
    public string ArticleFileFunction2 { get => articleFileFunction2; set { articleFileFunction2 = value; OnArticlePropertyChanged(nameof(ArticleFileFunction2)); } }

    private string articleFilePath2 { get; set; }
    [Category("Files")]
    public string ArticleFilePath2 { get => articleFilePath2; set { articleFilePath2 = value; OnArticlePropertyChanged(nameof(ArticleFilePath2)); } }

    private string articleFileFunction3 { get; set; }
    [Category("Files")]
    public string ArticleFileFunction3 { get => articleFileFunction3; set { articleFileFunction3 = value; OnArticlePropertyChanged(nameof(ArticleFileFunction3)); } }

    private string articleFilePath3 { get; set; }
    [Category("Files")]
    public string ArticleFilePath3 { get => articleFilePath3; set { articleFilePath3 = value; OnArticlePropertyChanged(nameof(ArticleFilePath3)); } }

    private string articleFileFunction4 { get; set; }
    [Category("Files")]
    public string ArticleFileFunction4 { get => articleFileFunction4; set { articleFileFunction4 = value; OnArticlePropertyChanged(nameof(ArticleFileFunction4)); } }

    private string articleFilePath4 { get; set; }
    [Category("Files")]
    public string ArticleFilePath4 { get => articleFilePath4; set { articleFilePath4 = value; OnArticlePropertyChanged(nameof(ArticleFilePath4)); } }
    
    // Fifteen free text values, FX1 to FX15, stored at X40 to X54 and in the attributes fx1 to
    // fx15; no custom editor is registered for them.
    private string articleFX1 { get; set; }
    [Category("Fx")]
    public string ArticleFX1 { get => articleFX1; set { articleFX1 = value; OnArticlePropertyChanged(nameof(ArticleFX1)); } }
    
    private string articleFX2 { get; set; }
    [Category("Fx")]
    public string ArticleFX2 { get => articleFX2; set { articleFX2 = value; OnArticlePropertyChanged(nameof(ArticleFX2)); } }

    private string articleFX3 { get; set; }
    [Category("Fx")]
    public string ArticleFX3 { get => articleFX3; set { articleFX3 = value; OnArticlePropertyChanged(nameof(ArticleFX3)); } }

    private string articleFX4 { get; set; }
    [Category("Fx")]
    public string ArticleFX4 { get => articleFX4; set { articleFX4 = value; OnArticlePropertyChanged(nameof(ArticleFX4)); } }

    private string articleFX5 { get; set; }
    [Category("Fx")]
    public string ArticleFX5 { get => articleFX5; set { articleFX5 = value; OnArticlePropertyChanged(nameof(ArticleFX5)); } }

    private string articleFX6 { get; set; }
    [Category("Fx")]
    public string ArticleFX6 { get => articleFX6; set { articleFX6 = value; OnArticlePropertyChanged(nameof(ArticleFX6)); } }

    private string articleFX7 { get; set; }
    [Category("Fx")]
    public string ArticleFX7 { get => articleFX7; set { articleFX7 = value; OnArticlePropertyChanged(nameof(ArticleFX7)); } }

    private string articleFX8 { get; set; }
    [Category("Fx")]
    public string ArticleFX8 { get => articleFX8; set { articleFX8 = value; OnArticlePropertyChanged(nameof(ArticleFX8)); } }

    private string articleFX9 { get; set; }
    [Category("Fx")]
    public string ArticleFX9 { get => articleFX9; set { articleFX9 = value; OnArticlePropertyChanged(nameof(ArticleFX9)); } }

    private string articleFX10 { get; set; }
    [Category("Fx")]
    public string ArticleFX10 { get => articleFX10; set { articleFX10 = value; OnArticlePropertyChanged(nameof(ArticleFX10)); } }

    private string articleFX11 { get; set; }
    [Category("Fx")]
    public string ArticleFX11 { get => articleFX11; set { articleFX11 = value; OnArticlePropertyChanged(nameof(ArticleFX11)); } }
    
    private string articleFX12 { get; set; }
    [Category("Fx")]
    public string ArticleFX12 { get => articleFX12; set { articleFX12 = value; OnArticlePropertyChanged(nameof(ArticleFX12)); } }
    
    private string articleFX13 { get; set; }
    [Category("Fx")]
    public string ArticleFX13 { get => articleFX13; set { articleFX13 = value; OnArticlePropertyChanged(nameof(ArticleFX13)); } }

    private string articleFX14 { get; set; }
    [Category("Fx")]
    public string ArticleFX14 { get => articleFX14; set { articleFX14 = value; OnArticlePropertyChanged(nameof(ArticleFX14)); } }
    
    private string articleFX15 { get; set; }
    [Category("Fx")]
    public string ArticleFX15 { get => articleFX15; set { articleFX15 = value; OnArticlePropertyChanged(nameof(ArticleFX15)); } }

    // Comment and note sit at X60 and X61 and in the attributes cmt and not, and both use
    // drop-down editors.
    private string articleComment { get; set; }
    [Category("Comment")]
    public string ArticleComment { get => articleComment; set { articleComment = value; OnArticlePropertyChanged(nameof(ArticleComment)); } }
    
    private string articleNote { get; set; }
    [Category("Comment")]    
    public string ArticleNote { get => articleNote; set { articleNote = value; OnArticlePropertyChanged(nameof(ArticleNote)); } }

    // Tender values live at X18 to X21; the short and long texts use text box editors, while the
    // group and type use drop-down lists.
    private string articleTenderGroup { get; set; }
    [Category("Tender")]
    public string ArticleTenderGroup { get => articleTenderGroup; set { articleTenderGroup = value; OnArticlePropertyChanged(nameof(ArticleTenderGroup)); } }

    private string articleTenderType { get; set; }
    [Category("Tender")]
    public string ArticleTenderType { get => articleTenderType; set { articleTenderType = value; OnArticlePropertyChanged(nameof(ArticleTenderType)); } }

    private string articleTenderShort { get; set; }
    [Category("Tender")]
    public string ArticleTenderShort { get => articleTenderShort; set { articleTenderShort = value; OnArticlePropertyChanged(nameof(ArticleTenderShort)); } }
    
    private string articleTenderLong { get; set; }
    [Category("Tender")]
    public string ArticleTenderLong { get => articleTenderLong; set { articleTenderLong = value; OnArticlePropertyChanged(nameof(ArticleTenderLong)); } }

    // Editor and creator names and dates are plain strings, copied as they stand with no date
    // parsing or formatting, at X22 to X25 and in the attributes edt, edd, crt and crd.
    private string articleEditor { get; set; }
    [Category("Metadata")]
    public string ArticleEditor { get => articleEditor; set { articleEditor = value; OnArticlePropertyChanged(nameof(ArticleEditor)); } }

    private string articleEditorDate { get; set; }
    [Category("Metadata")]
    public string ArticleEditorDate { get => articleEditorDate; set { articleEditorDate = value; OnArticlePropertyChanged(nameof(ArticleEditorDate)); } }

    private string articleCreator { get; set; }
    [Category("Metadata")]
    public string ArticleCreator { get => articleCreator; set { articleCreator = value; OnArticlePropertyChanged(nameof(ArticleCreator)); } }

    private string articleCreatorDate { get; set; }
    [Category("Metadata")]
    public string ArticleCreatorDate { get => articleCreatorDate; set { articleCreatorDate = value; OnArticlePropertyChanged(nameof(ArticleCreatorDate)); } }
    
    // Shown under Metadata, but stored at X01, right after ArticleLid, and under the mac
    // attribute.
    private string articleMacro { get; set; }
    [Category("Metadata")]
    public string ArticleMacro { get => articleMacro; set { articleMacro = value; OnArticlePropertyChanged(nameof(ArticleMacro)); } }
    
    private System.Collections.ObjectModel.ObservableCollection<RefDatapoint> articleDatapoints { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefDatapoint> ArticleDatapoints { get => articleDatapoints; set { articleDatapoints = value; OnArticlePropertyChanged(nameof(ArticleDatapoints)); } }
    
    private System.Collections.ObjectModel.ObservableCollection<RefWire> articleWires { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefWire> ArticleWires { get => articleWires; set { articleWires = value; OnArticlePropertyChanged(nameof(ArticleWires)); } }
    
    private System.Collections.ObjectModel.ObservableCollection<RefInterface> articleInterfaces { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefInterface> ArticleInterfaces { get => articleInterfaces; set { articleInterfaces = value; OnArticlePropertyChanged(nameof(ArticleInterfaces)); } }
    
    private System.Collections.ObjectModel.ObservableCollection<RefPort> articlePorts { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefPort> ArticlePorts { get => articlePorts; set { articlePorts = value; OnArticlePropertyChanged(nameof(ArticlePorts)); } }
    
    // Additional articles are themselves RefArticle instances, so they form a tree that GetSql and
    // the SqlComponent constructor walk recursively.
    private System.Collections.ObjectModel.ObservableCollection<RefArticle> articleAdditionalArticles { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefArticle> ArticleAdditionalArticles { get => articleAdditionalArticles; set { articleAdditionalArticles = value; OnArticlePropertyChanged(nameof(ArticleAdditionalArticles)); } }
    
    private System.Collections.ObjectModel.ObservableCollection<RefOverride> articleOverrides { get; set; }
    [System.ComponentModel.DataAnnotations.Display(AutoGenerateField = false)]
    public System.Collections.ObjectModel.ObservableCollection<RefOverride> ArticleOverrides { get => articleOverrides; set { articleOverrides = value; OnArticlePropertyChanged(nameof(ArticleOverrides)); } }

    // The event is null until a handler subscribes, and it stays null throughout construction.
    public event PropertyChangedEventHandler PropertyChanged;
    // This is the single raise point for every public setter. It sends the given name unchecked,
    // so callers pass nameof of the property, and it is protected so derived types can raise it
    // too.
    protected void OnArticlePropertyChanged(string name)
    {
        // The null-conditional call skips the event when nobody listens, and in that case no event
        // arguments are allocated.
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }

    #endregion
}
