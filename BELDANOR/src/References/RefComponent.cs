/*
 * Holds one component reference as a bindable object and converts it between an xComponent drawing
 * element, a SqlComponent row with numbered X columns, a compact XML element named "cmp", and new
 * instances made from itself. Each of the three constructors first runs InitializeDefaults, which
 * gives every string an empty value, creates the six child collections and assigns a fresh Uid,
 * and then overwrites values from its source. GetSql and GetXmlShort write the stored values back
 * out, and each child datapoint, wire, interface, port and article is converted through its own
 * matching method. Clone keeps the identity and links children to the clone, Copy gives a new
 * identity, and SetSubReferences links the children to this instance. Public setters raise
 * PropertyChanged, while writes to the private backing members raise nothing.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Windows;
using System.Collections.ObjectModel;
using BELDANOR.Drawing.Elements;
using BELDANOR.Sql;
using System.Text.Json.Serialization;
using BELDANOR.Helper;
using BELDANOR.Propertygrid;
using System.Globalization;
using BELDANOR.Cache;

namespace BELDANOR.References
{
    // Each attribute pairs a property name with an editor type. Most text properties get
    // CustomDropDownEditor, ComponentMacro gets CustomDropDownMacroEditor, and the two power
    // values get CustomDoubleEditor. A property added without an entry here gets no custom editor
    // from this list, so a renamed property must be renamed here too, because the names are plain
    // strings and the compiler does not check them.
    [Editor("CpuKey", typeof(CustomDropDownEditor))]
    [Editor("CpuDescription", typeof(CustomDropDownEditor))]
    [Editor("SystemKey", typeof(CustomDropDownEditor))]
    [Editor("SystemDescription", typeof(CustomDropDownEditor))]
    [Editor("SystemName", typeof(CustomDropDownEditor))]
    [Editor("SystemMacro", typeof(CustomDropDownEditor))]
    [Editor("InstallationKey", typeof(CustomDropDownEditor))]
    [Editor("InstallationDescription", typeof(CustomDropDownEditor))]
    [Editor("TradeKey", typeof(CustomDropDownEditor))]
    [Editor("TradeDescription", typeof(CustomDropDownEditor))]
    [Editor("TypeKey", typeof(CustomDropDownEditor))]
    [Editor("TypeDescription", typeof(CustomDropDownEditor))]
    [Editor("ComponentKey", typeof(CustomDropDownEditor))]
    [Editor("ComponentCounter", typeof(CustomDropDownEditor))]
    [Editor("ComponentUnique", typeof(CustomDropDownEditor))]
    [Editor("ComponentType", typeof(CustomDropDownEditor))]
    [Editor("ComponentFunction", typeof(CustomDropDownEditor))]
    [Editor("ComponentInstallation", typeof(CustomDropDownEditor))]
    [Editor("ComponentTechnical", typeof(CustomDropDownEditor))]
    [Editor("ComponentLevel", typeof(CustomDropDownEditor))]
    [Editor("ComponentRoom", typeof(CustomDropDownEditor))]
    [Editor("ComponentSegment", typeof(CustomDropDownEditor))]
    [Editor("ComponentEngraved", typeof(CustomDropDownEditor))]
    [Editor("ComponentGroupKey", typeof(CustomDropDownEditor))]
    [Editor("ComponentGroupName", typeof(CustomDropDownEditor))]
    [Editor("ComponentMediumKey", typeof(CustomDropDownEditor))]
    [Editor("ComponentMediumName", typeof(CustomDropDownEditor))]
    [Editor("ComponentSymbol", typeof(CustomDropDownEditor))]
    [Editor("ComponentMark", typeof(CustomDropDownEditor))]
    [Editor("ComponentTemplate", typeof(CustomDropDownEditor))]
    [Editor("ComponentMacro", typeof(CustomDropDownMacroEditor))]
    [Editor("ComponentFx1", typeof(CustomDropDownEditor))]
    [Editor("ComponentFx2", typeof(CustomDropDownEditor))]
    [Editor("ComponentFx3", typeof(CustomDropDownEditor))]
    [Editor("ComponentFx4", typeof(CustomDropDownEditor))]
    [Editor("ComponentFx5", typeof(CustomDropDownEditor))]
    [Editor("ComponentModulPower", typeof(CustomDoubleEditor))]
    [Editor("ComponentBusPower", typeof(CustomDoubleEditor))]
    public class RefComponent : INotifyPropertyChanged
    {
        // Leaves the instance at the InitializeDefaults baseline: an empty Pid, a new random Uid,
        // counter "?", faktor 1 and empty collections. Clone and Copy build on this constructor
        // through object initializers, and the initializers run after it, so they replace these
        // defaults.
        public RefComponent()
        {
            InitializeDefaults();
        }

        // Copies the value fields one by one from a drawing element after the defaults are set.
        // The generated fields not listed here, such as the system, aspect, level and room labels,
        // keep their empty defaults. pageReference stays the fresh instance created by
        // InitializeDefaults.
        public RefComponent(xComponent component)
        {
            InitializeDefaults();
            componentPid = component.ComponentPid;
            componentUid = component.Uid;
            componentSequence = component.Sequence;

            componentKey = component.ComponentKey;
            componentCounter = component.ComponentCounter;
            componentUnique = component.ComponentUnique;

            componentType = component.ComponentType;
            componentFunction = component.ComponentFunction;
            componentInstallation = component.ComponentInstallation;
            componentTechnical = component.ComponentTechnical;
            componentLevel = component.ComponentLevel;
            componentRoom = component.ComponentRoom;
            componentSegment = component.ComponentSegment;
            componentEngraved = component.ComponentEngraved;

            componentGroupKey = component.ComponentGroupKey;
            componentGroupName = component.ComponentGroupName;
            componentMediumKey = component.ComponentMediumKey;
            componentMediumName = component.ComponentMediumName;
            componentSymbol = component.ComponentSymbol;
            componentMark = component.ComponentMark;

            componentModul = component.ComponentModul;
            componentModulCpu = component.ComponentModulCpu;
            componentModulPower = component.ComponentModulPower;

            componentBusDevice = component.ComponentBusDevice;
            componentBusAddress = component.ComponentBusAddress;
            componentBusPower = component.ComponentBusPower;

            componentFx1 = component.ComponentFx1;
            componentFx2 = component.ComponentFx2;
            componentFx3 = component.ComponentFx3;
            componentFx4 = component.ComponentFx4;
            componentFx5 = component.ComponentFx5;

            cpukey = component.CpuKey;
            cpudescription = component.CpuDescription;
            systemname = component.SystemName;
            systemdescription = component.SystemDescription;
            systemkey = component.SystemKey;
            systemmacro = component.SystemMacro;
            installationkey = component.InstallationKey;
            installationdescription = component.InstallationDescription;
            tradekey = component.TradeKey;
            tradedescription = component.TradeDescription;
            typekey = component.TypeKey;
            typedescription = component.TypeDescription;
            functionGroup = component.FunctionGroup;

            componentTemplate = component.ComponentTemplate;
            componentMacro = component.ComponentMacro;
            componentFaktor = component.ComponentFaktor;

            componentBimUid = component.ComponentBimUid;
            componentBimRef = component.ComponentBimRef;

            // System.Windows.Point is a value type, so building a new Point from X and Y gives
            // this instance its own coordinates, independent of the element's.
            componentPosition = new Point(component.ComponentPosition.X, component.ComponentPosition.Y);

            componentGeneratedKey = component.ComponentGeneratedKey;
            componentGeneratedPageKey = component.ComponentGeneratedPageKey;
            componentGeneratedSymbolKey = component.ComponentGeneratedSymbolKey;

            componentGeneratedLabel = component.ComponentGeneratedLabel;
            componentGeneratedSymbolLabel = component.ComponentGeneratedSymbolLabel;

            // Select(dp => dp) passes each item through unchanged. The new collection is a
            // separate list, but it holds the same child objects as the xComponent. Adding or
            // removing entries here does not touch the source list, while editing a child's
            // properties shows through both. The children's Component link is not changed by this
            // constructor.
            componentDatapoints = new ObservableCollection<RefDatapoint>(
                component.ComponentDatapoints.Select(dp => dp));

            componentWires = new ObservableCollection<RefWire>(
                component.ComponentWires.Select(w => w));

            componentInterfaces = new ObservableCollection<RefInterface>(
                component.ComponentInterfaces.Select(i => i));

            componentPorts = new ObservableCollection<RefPort>(
                component.ComponentPorts.Select(p => p));

            componentArticles = new ObservableCollection<RefArticle>(
                component.ComponentArticles.Select(a => a));
            // Additional articles use the same RefArticle type as ordinary articles and are kept
            // apart only by living in a separate collection.
            componentAdditionalArticles = new ObservableCollection<RefArticle>(
                component.ComponentAdditionalArticles.Select(aa => aa));
        }

        // Rebuilds a reference from a stored row. The X columns are fixed positions, and GetSql
        // writes them back to the same positions. new Guid(sql.Uid) throws FormatException when
        // the text is not a valid GUID and ArgumentNullException when it is null, so a row must
        // carry a readable Uid. X00 falls back to sequence 0 when it is not an integer.
        public RefComponent(SqlComponent sql)
        {
            InitializeDefaults();
            componentPid = sql.Pid;
            componentUid = new Guid(sql.Uid);

            // X00 is component sequence
            componentSequence = int.TryParse(sql.X00, out int seq) ? seq : 0;

            // Text columns are stored exactly as given. A null column therefore replaces the empty
            // default with null, and GetXmlShort cannot then build an attribute from that field.
            componentUnique = sql.X02;
            componentKey = sql.X03;
            componentCounter = sql.X04;

            componentType = sql.X05;

            componentFunction = sql.X06;
            componentInstallation = sql.X07;
            componentTechnical = sql.X08;
            componentLevel = sql.X09;
            componentRoom = sql.X10;
            componentSegment = sql.X11;
            componentEngraved = sql.X12;

            componentGroupKey = sql.X16;
            componentGroupName = sql.X17;
            componentMediumKey = sql.X19;
            componentMediumName = sql.X20;
            componentSymbol = sql.X25;
            componentMark = sql.X26;

            // Only the exact text "1" means true. "0", "true", an empty string and null all give
            // false. This matches GetSql, which writes "1" or an empty string.
            componentModul = sql.X28 == "1";
            componentModulCpu = sql.X29;
            // The parse uses NumberStyles.Float with the invariant culture, so the decimal
            // separator is always a point. For example, "12.5" gives 12.5, while "12,5", an empty
            // string or null make TryParse fail and the power falls back to 0.0. X33 for bus power
            // follows the same rule on the next line but one.
            componentModulPower = double.TryParse(sql.X30, NumberStyles.Float, CultureInfo.InvariantCulture, out double pw30) ? pw30 : 0.0;
            componentBusDevice = sql.X31 == "1";
            componentBusAddress = sql.X32;
            componentBusPower = double.TryParse(sql.X33, NumberStyles.Float, CultureInfo.InvariantCulture, out double pw33) ? pw33 : 0.0;

            // X49 is Cpu key defined in xml component export
            cpukey = sql.X49;
            // X50 is Cpu description defined in xml component export
            cpudescription = sql.X50;
            // X51 is System name defined in xml component export
            systemname = sql.X51;
            // X52 is System description defined in xml component export
            systemdescription = sql.X52;
            // X53 is System key defined in xml component export
            systemkey = sql.X53;
            // X54 is System macro defined in xml component export
            systemmacro = sql.X54;
            // X55 is Installation key defined in xml component export
            installationkey = sql.X55;
            // X56 is Installation description defined in xml component export
            installationdescription = sql.X56;
            // X57 is Trade key defined in xml component export
            tradekey = sql.X57;
            // X58 is Trade description defined in xml component export
            tradedescription = sql.X58;
            // X59 is Type key defined in xml component export
            typekey = sql.X59;
            // X60 is Type description defined in xml component export
            typedescription = sql.X60;
            // X61 closes the override block X49 to X61, and GetSql writes the function group back
            // into the same column.
            functionGroup = sql.X61;

            // X65 is component bimvault uid defined in xml component export
            componentBimUid = sql.X65;
            // X66 is component bimvault reference defined in xml component export
            componentBimRef = sql.X66;

            // X70 and X71 are defined in xml component export
            componentTemplate = sql.X70;
            componentMacro = sql.X71;
            // X73 is the faktor
            componentFaktor = !string.IsNullOrWhiteSpace(sql.X73) && int.TryParse(sql.X73, out int fktVal) ? fktVal : 0;

            // component position
            componentPosition = PointSerializer.DeserializeSingle(sql.X74);


            // The five free fields map to the consecutive columns X75 to X79, in the same order
            // GetSql uses.
            componentFx1 = sql.X75;
            componentFx2 = sql.X76;
            componentFx3 = sql.X77;
            componentFx4 = sql.X78;
            componentFx5 = sql.X79;

            // Each stored child row becomes a new Ref object appended to the empty collection
            // created by InitializeDefaults, so the order of the row's lists is kept. These loops
            // do not set the children's Component link; SetSubReferences does that.
            foreach (var item in sql.Datapoints)
            {
                componentDatapoints.Add(new RefDatapoint(item));
            }
            foreach (var item in sql.Wires)
            {
                componentWires.Add(new RefWire(item));
            }
            foreach (var item in sql.Interfaces)
            {
                componentInterfaces.Add(new RefInterface(item));
            }
            foreach (var item in sql.Ports)
            {
                componentPorts.Add(new RefPort(item));
            }
            foreach (var item in sql.Articles)
            {
                componentArticles.Add(new RefArticle(item));
            }
            foreach (var item in sql.AdditionalArticles)
            {
                componentAdditionalArticles.Add(new RefArticle(item));
            }
        }

        // Sets the baseline every constructor starts from. Because each call draws Guid.NewGuid(),
        // every instance has a distinct Uid until a loader or initializer overwrites it. Creating
        // all six collections here means later Add, Clear and foreach calls never meet a null
        // collection unless a setter replaces one.
        private void InitializeDefaults()
        {
            pageReference = new PageReference();
            componentPid = Guid.Empty;
            componentUid = Guid.NewGuid();
            componentSequence = 0;

            componentUnique = string.Empty;
            componentKey = string.Empty;
            // "?" is the same counter value Copy writes when it resets the counter, so a new
            // reference and a reset copy start alike.
            componentCounter = "?";

            componentType = string.Empty;
            componentFunction = string.Empty;
            componentInstallation = string.Empty;
            componentTechnical = string.Empty;
            componentLevel = string.Empty;
            componentRoom = string.Empty;
            componentSegment = string.Empty;
            componentEngraved = string.Empty;

            componentGroupKey = string.Empty;
            componentGroupName = string.Empty;
            componentMediumKey = string.Empty;
            componentMediumName = string.Empty;
            componentSymbol = string.Empty;
            componentMark = string.Empty;

            componentModul = false;
            componentModulCpu = string.Empty;
            componentModulPower = 0.0;
            componentBusDevice = false;
            componentBusAddress = string.Empty;
            componentBusPower = 0.0;

            componentFx1 = string.Empty;
            componentFx2 = string.Empty;
            componentFx3 = string.Empty;
            componentFx4 = string.Empty;
            componentFx5 = string.Empty;

            cpukey = string.Empty;
            cpudescription = string.Empty;
            systemname = string.Empty;
            systemdescription = string.Empty;
            systemkey = string.Empty;
            systemmacro = string.Empty;
            installationkey = string.Empty;
            installationdescription = string.Empty;
            tradekey = string.Empty;
            tradedescription = string.Empty;
            typekey = string.Empty;
            typedescription = string.Empty;
            functionGroup = string.Empty;

            componentTemplate = string.Empty;
            componentMacro = string.Empty;
            // The faktor starts at 1 here, but both loaders overwrite it: the SQL constructor and
            // SetXmlShort store 0 when the value is missing or not an integer. Only a reference
            // that is never loaded keeps 1.
            componentFaktor = 1;

            componentBimUid = string.Empty;
            componentBimRef = string.Empty;

            // The position starts at the origin (0, 0) and is replaced by the loaders through
            // PointSerializer.
            componentPosition = new Point(0, 0);

            componentGeneratedKey = string.Empty;
            componentGeneratedPageKey = string.Empty;
            componentGeneratedSymbolKey = string.Empty;
            componentGeneratedLabel = string.Empty;
            componentGeneratedSymbolLabel = string.Empty;
            componentGeneratedLevel = string.Empty;
            componentGeneratedRoom = string.Empty;

            systemGeneratedKey = string.Empty;
            systemGeneratedLabel = string.Empty;
            aspGeneratedKey = string.Empty;
            aspGeneratedLabel = string.Empty;

            componentGeneratedCpuKey = string.Empty;
            componentGeneratedCpuDescription = string.Empty;
            componentGeneratedSystemName= string.Empty;
            componentGeneratedSystemDescription = string.Empty;
            componentGeneratedSystemKey = string.Empty;
            componentGeneratedSystemMacro = string.Empty;
            componentGeneratedInstallationKey = string.Empty;
            componentGeneratedInstallationDescription = string.Empty;
            componentGeneratedTradeKey = string.Empty;
            componentGeneratedTradeDescription = string.Empty;
            componentGeneratedTypeKey = string.Empty;
            componentGeneratedTypeDescription = string.Empty;
            componentGeneratedFunctionGroup = string.Empty;

            // Empty collections, not null ones. The SQL constructor and SetXmlShort add to these
            // instances directly, while the xComponent constructor, Clone and Copy replace them
            // with new collections.
            componentDatapoints = new ObservableCollection<RefDatapoint>();
            componentWires = new ObservableCollection<RefWire>();
            componentInterfaces = new ObservableCollection<RefInterface>();
            componentPorts = new ObservableCollection<RefPort>();
            componentArticles = new ObservableCollection<RefArticle>();
            componentAdditionalArticles = new ObservableCollection<RefArticle>();
        }

        // Builds the row form of this reference, the inverse of the SQL constructor: every column
        // the constructor reads is written back from the matching field. Cid is always set to an
        // empty string, and X00 is the sequence as text. The generated fields and pageReference
        // are not written to the row. Each child is converted through its own GetSql and appended
        // in collection order.
        public SqlComponent GetSql()
        {
            var Sql = new SqlComponent
            {
                Pid = componentPid,
                Cid = "",
                Uid = componentUid.ToString(),
                X00 = componentSequence.ToString(),
                X02 = componentUnique,
                X03 = componentKey,
                X04 = componentCounter,
                X05 = componentType,
                X06 = componentFunction,
                X07 = componentInstallation,
                X08 = componentTechnical,
                X09 = componentLevel,
                X10 = componentRoom,
                X11 = componentSegment,
                X12 = componentEngraved,
                X16 = componentGroupKey,
                X17 = componentGroupName,
                X19 = componentMediumKey,
                X20 = componentMediumName,
                X25 = componentSymbol,
                X26 = componentMark
            };

            // Booleans are stored as "1" or an empty string, which the SQL constructor turns back
            // into true only for "1".
            Sql.X28 = componentModul ? "1" : "";
            Sql.X29 = componentModulCpu;
            // Writing with the invariant culture gives the same text whatever the user's culture
            // is. For example, 12.5 becomes "12.5", which the invariant parse in the SQL
            // constructor reads back as 12.5, so the value survives a save and reload.
            Sql.X30 = componentModulPower.ToString(CultureInfo.InvariantCulture);
            Sql.X31 = componentBusDevice ? "1" : "";
            Sql.X32 = componentBusAddress;
            Sql.X33 = componentBusPower.ToString(CultureInfo.InvariantCulture);

            Sql.X49 = cpukey;
            Sql.X50 = cpudescription;
            Sql.X51 = systemname;
            Sql.X52 = systemdescription;
            Sql.X53 = systemkey;
            Sql.X54 = systemmacro;
            Sql.X55 = installationkey;
            Sql.X56 = installationdescription;
            Sql.X57 = tradekey;
            Sql.X58 = tradedescription;
            Sql.X59 = typekey;
            Sql.X60 = typedescription;
            Sql.X61 = functionGroup;

            Sql.X65 = componentBimUid;
            Sql.X66 = componentBimRef;

            Sql.X70 = componentTemplate;
            Sql.X71 = componentMacro;

            // The faktor is written as invariant integer text. For example, 3 becomes "3", and the
            // SQL constructor parses it back to 3.
            Sql.X73 = componentFaktor.ToString(CultureInfo.InvariantCulture);

            // PointSerializer.SerializeSingle is paired with the DeserializeSingle call in the SQL
            // constructor and SetXmlShort, so the position column must keep the format that pair
            // agrees on.
            Sql.X74 = PointSerializer.SerializeSingle(componentPosition);

            Sql.X75 = componentFx1;
            Sql.X76 = componentFx2;
            Sql.X77 = componentFx3;
            Sql.X78 = componentFx4;
            Sql.X79 = componentFx5;

            // AddRange appends to whatever lists the new SqlComponent already holds. The children
            // are written in the order of their collections, datapoints first and additional
            // articles last.
            Sql.Datapoints.AddRange(componentDatapoints.Select(dp => dp.GetSql()));
            Sql.Wires.AddRange(componentWires.Select(w => w.GetSql()));
            Sql.Interfaces.AddRange(componentInterfaces.Select(i => i.GetSql()));
            Sql.Ports.AddRange(componentPorts.Select(p => p.GetSql()));
            Sql.Articles.AddRange(componentArticles.Select(a => a.GetSql()));
            Sql.AdditionalArticles.AddRange(componentAdditionalArticles.Select(aa => aa.GetSql()));

            return Sql;
        }

        // Loads this existing instance from a "cmp" element shaped like the output of GetXmlShort,
        // reading attributes by short name. Pid and pageReference are left unchanged. The g.*
        // attributes that GetXmlShort writes are not read here, so the generated fields keep their
        // current values. Missing text attributes become empty strings.
        public void SetXmlShort(XElement element)
        {
            // Attributes
            componentUid = Guid.TryParse(element.Attribute("uid")?.Value, out Guid parsedUid) ? parsedUid : Guid.NewGuid();
            // A missing or unparsable uid gives a fresh Guid, so such an element loads as a new
            // identity. A missing or non-integer seq gives 0.
            componentSequence = int.TryParse(element.Attribute("seq")?.Value, out int parsedSequence) ? parsedSequence : 0;
            componentUnique = element.Attribute("unq")?.Value ?? string.Empty;
            componentKey = element.Attribute("key")?.Value ?? string.Empty;
            // A missing cnt becomes an empty string, not the "?" that InitializeDefaults and a
            // resetting Copy use.
            componentCounter = element.Attribute("cnt")?.Value ?? string.Empty;
            componentType = element.Attribute("typ")?.Value ?? string.Empty;
            componentFunction = element.Attribute("fnc")?.Value ?? string.Empty;
            componentInstallation = element.Attribute("ins")?.Value ?? string.Empty;
            componentTechnical = element.Attribute("tec")?.Value ?? string.Empty;
            componentLevel = element.Attribute("lvl")?.Value ?? string.Empty;
            componentRoom = element.Attribute("rom")?.Value ?? string.Empty;
            componentSegment = element.Attribute("seg")?.Value ?? string.Empty;
            componentEngraved = element.Attribute("eng")?.Value ?? string.Empty;

            componentGroupKey = element.Attribute("gk")?.Value ?? string.Empty;
            componentGroupName = element.Attribute("gn")?.Value ?? string.Empty;
            componentMediumKey = element.Attribute("mk")?.Value ?? string.Empty;
            componentMediumName = element.Attribute("mn")?.Value ?? string.Empty;
            componentSymbol = element.Attribute("sym")?.Value ?? string.Empty;
            componentMark = element.Attribute("mrk")?.Value ?? string.Empty;

            // As in the SQL form, only "1" gives true. A missing attribute makes the comparison
            // with null false.
            componentModul = element.Attribute("mdl")?.Value == "1";
            componentModulCpu = element.Attribute("mcu")?.Value ?? string.Empty;
            // This overload parses with the invariant culture, so "2.5" gives 2.5. A missing
            // attribute passes null, TryParse returns false, and the power becomes 0. bsp on the
            // line after next works the same way.
            componentModulPower = double.TryParse(element.Attribute("mpw")?.Value, CultureInfo.InvariantCulture, out double parsedModulPower) ? parsedModulPower : 0;
            componentBusDevice = element.Attribute("bsd")?.Value == "1";
            componentBusAddress = element.Attribute("bsa")?.Value ?? string.Empty;
            componentBusPower = double.TryParse(element.Attribute("bsp")?.Value, CultureInfo.InvariantCulture, out double parsedBusPower) ? parsedBusPower : 0;

            componentBimUid = element.Attribute("bid")?.Value ?? string.Empty;
            componentBimRef = element.Attribute("brf")?.Value ?? string.Empty;

            componentTemplate = element.Attribute("tpl")?.Value ?? string.Empty;
            componentMacro = element.Attribute("mac")?.Value ?? string.Empty;
            // For example, fkt="4" gives 4, while a missing or non-integer value gives 0, not the
            // default of 1.
            componentFaktor = int.TryParse(element.Attribute("fkt")?.Value, CultureInfo.InvariantCulture, out int parsedFaktor) ? parsedFaktor : 0;
            // The position text goes through the same PointSerializer pair as the SQL column X74.
            componentPosition = PointSerializer.DeserializeSingle(element.Attribute("pos")?.Value);

            componentFx1 = element.Attribute("fx1")?.Value ?? string.Empty;
            componentFx2 = element.Attribute("fx2")?.Value ?? string.Empty;
            componentFx3 = element.Attribute("fx3")?.Value ?? string.Empty;
            componentFx4 = element.Attribute("fx4")?.Value ?? string.Empty;
            componentFx5 = element.Attribute("fx5")?.Value ?? string.Empty;

            // Unlike the fields above, the thirteen override values are assigned through their
            // public properties, so each of these lines raises PropertyChanged. Earlier
            // assignments write the backing members and notify nothing.
            CpuKey = element.Attribute("cky")?.Value ?? string.Empty;
            CpuDescription = element.Attribute("cds")?.Value ?? string.Empty;
            SystemName = element.Attribute("snm")?.Value ?? string.Empty;
            SystemDescription = element.Attribute("sds")?.Value ?? string.Empty;
            SystemKey = element.Attribute("sky")?.Value ?? string.Empty;
            SystemMacro = element.Attribute("smc")?.Value ?? string.Empty;
            InstallationKey = element.Attribute("iky")?.Value ?? string.Empty;
            InstallationDescription = element.Attribute("ids")?.Value ?? string.Empty;
            TradeKey = element.Attribute("tky")?.Value ?? string.Empty;
            TradeDescription = element.Attribute("tds")?.Value ?? string.Empty;
            TypeKey = element.Attribute("yky")?.Value ?? string.Empty;
            TypeDescription = element.Attribute("yds")?.Value ?? string.Empty;
            FunctionGroup = element.Attribute("fgp")?.Value ?? string.Empty;

            // Children
            componentDatapoints.Clear();
            // Clearing all six collections before the loop makes a repeated load replace the
            // children instead of appending duplicates to the ones already present.
            componentWires.Clear();
            componentInterfaces.Clear();
            componentPorts.Clear();
            componentArticles.Clear();
            componentAdditionalArticles.Clear();

            // Children are dispatched by local element name, so their order in the XML does not
            // matter, and elements with any other name are skipped. "art" and "add" both build a
            // RefArticle and differ only in which collection receives it. This matches the tag
            // names GetXmlShort passes to RefArticle.GetXmlShort. The new children's Component
            // link is not set here.
            foreach (XElement child in element.Elements())
            {
                switch (child.Name.LocalName)
                {
                    case "dpt":
                        var refDpt = new RefDatapoint();
                        refDpt.SetXmlShort(child);
                        componentDatapoints.Add(refDpt);
                        break;
                    case "wir":
                        var refWir = new RefWire();
                        refWir.SetXmlShort(child);
                        componentWires.Add(refWir);
                        break;
                    case "prt":
                        var refPrt = new RefPort();
                        refPrt.SetXmlShort(child);
                        componentPorts.Add(refPrt);
                        break;
                    case "art":
                        var refArt = new RefArticle();
                        refArt.SetXmlShort(child);
                        componentArticles.Add(refArt);
                        break;
                    // An "add" element is read exactly like "art"; only the target collection
                    // makes it an additional article.
                    case "add":
                        var refAdd = new RefArticle();
                        refAdd.SetXmlShort(child);
                        componentAdditionalArticles.Add(refAdd);
                        break;
                    case "itf":
                        var refItf = new RefInterface();
                        refItf.SetXmlShort(child);
                        componentInterfaces.Add(refItf);
                        break;
                }
            }
        }

        // Writes the uid and six generated keys and labels first, then the attributes SetXmlShort
        // reads back, each under the same short name. XAttribute rejects a null value with
        // ArgumentNullException, so every string property used here must be non-null when this
        // runs. The empty defaults from InitializeDefaults meet this until a null is assigned.
        // Numbers use the invariant culture and booleans use "1" or an empty string, as in GetSql.
        public XElement GetXmlShort()
        {
            var Element = new XElement("cmp",
                new XAttribute("uid", ComponentUid),
                new XAttribute("g.ky", ComponentGeneratedKey),
                new XAttribute("g.lb", ComponentGeneratedLabel),
                new XAttribute("g.asp.ky", AspGeneratedKey),
                new XAttribute("g.asp.lb", AspGeneratedLabel),
                new XAttribute("g.sys.ky", SystemGeneratedKey),
                new XAttribute("g.sys.lb", SystemGeneratedLabel),
                new XAttribute("seq", ComponentSequence),
                new XAttribute("unq", ComponentUnique),
                new XAttribute("key", ComponentKey),
                new XAttribute("cnt", ComponentCounter),
                new XAttribute("typ", ComponentType),
                new XAttribute("fnc", ComponentFunction),
                new XAttribute("ins", ComponentInstallation),
                new XAttribute("tec", ComponentTechnical),
                new XAttribute("lvl", ComponentLevel),
                new XAttribute("rom", ComponentRoom),
                new XAttribute("seg", ComponentSegment),
                new XAttribute("eng", ComponentEngraved),
                new XAttribute("gk", ComponentGroupKey),
                new XAttribute("gn", ComponentGroupName),
                new XAttribute("mk", ComponentMediumKey),
                new XAttribute("mn", ComponentMediumName),
                new XAttribute("sym", ComponentSymbol),
                new XAttribute("mrk", ComponentMark),
                new XAttribute("mdl", componentModul ? "1" : ""),
                new XAttribute("mcu", componentModulCpu),
                new XAttribute("mpw", componentModulPower.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("bsd", componentBusDevice ? "1" : ""),
                new XAttribute("bsa", componentBusAddress),
                new XAttribute("bsp", componentBusPower.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("bid", componentBimUid),
                new XAttribute("brf", componentBimRef),
                new XAttribute("tpl", componentTemplate),
                new XAttribute("mac", componentMacro),
                new XAttribute("fkt", componentFaktor.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("pos", PointSerializer.SerializeSingle(componentPosition)),
                new XAttribute("fx1", componentFx1),
                new XAttribute("fx2", componentFx2),
                new XAttribute("fx3", componentFx3),
                new XAttribute("fx4", componentFx4),
                new XAttribute("fx5", componentFx5),
                new XAttribute("cky", CpuKey),
                new XAttribute("cds", CpuDescription),
                new XAttribute("snm", SystemName),
                new XAttribute("sds", SystemDescription),
                new XAttribute("sky", SystemKey),
                new XAttribute("smc", SystemMacro),
                new XAttribute("iky", InstallationKey),
                new XAttribute("ids", InstallationDescription),
                new XAttribute("tky", TradeKey),
                new XAttribute("tds", TradeDescription),
                new XAttribute("yky", TypeKey),
                new XAttribute("yds", TypeDescription),
                new XAttribute("fgp", FunctionGroup)
            );

            // Children are appended after the attributes in a fixed order: datapoints, wires,
            // interfaces, ports, articles, then additional articles. SetXmlShort accepts them in
            // any order.
            foreach (RefDatapoint item in ComponentDatapoints)
            {
                Element.Add(item.GetXmlShort());
            }

            foreach (RefWire item in ComponentWires)
            {
                Element.Add(item.GetXmlShort());
            }

            foreach (RefInterface item in ComponentInterfaces)
            {
                Element.Add(item.GetXmlShort());
            }

            foreach (RefPort item in ComponentPorts)
            {
                Element.Add(item.GetXmlShort());
            }

            foreach (RefArticle item in ComponentArticles)
            {
                // The tag name is passed in because ordinary and additional articles share
                // RefArticle; "art" and "add" are the names SetXmlShort switches on.
                Element.Add(item.GetXmlShort("art"));
            }

            foreach (RefArticle item in ComponentAdditionalArticles)
            {
                // Writing "add" here is what sends these articles back into
                // ComponentAdditionalArticles when the element is loaded again.
                Element.Add(item.GetXmlShort("add"));
            }

            return Element;
        }

        // Builds a second instance with the same Pid and Uid, so it stands for the same component.
        // The parameterless constructor runs first and its defaults are replaced by the
        // initializer. Each child collection is rebuilt from the children's own Clone results, so
        // the clone's lists and child objects are separate from this instance's.
        public RefComponent Clone()
        {
            var clone = new RefComponent
            {
                componentPid = this.componentPid,
                componentUid = this.componentUid,
                componentSequence = this.componentSequence,

                componentKey = this.componentKey,
                componentCounter = this.componentCounter,
                componentUnique = this.componentUnique,

                componentType = this.componentType,
                componentFunction = this.componentFunction,
                componentInstallation = this.componentInstallation,
                componentTechnical = this.componentTechnical,
                componentLevel = this.componentLevel,
                componentRoom = this.componentRoom,
                componentSegment = this.componentSegment,
                componentEngraved = this.componentEngraved,

                componentGroupKey = this.componentGroupKey,
                componentGroupName = this.componentGroupName,
                componentMediumKey = this.componentMediumKey,
                componentMediumName = this.componentMediumName,
                componentSymbol = this.componentSymbol,
                componentMark = this.componentMark,

                componentModul = this.componentModul,
                componentModulCpu = this.componentModulCpu,
                componentModulPower = this.componentModulPower,
                componentBusDevice = this.componentBusDevice,
                componentBusAddress = this.componentBusAddress,
                componentBusPower = this.componentBusPower,

                componentFx1 = this.componentFx1,
                componentFx2 = this.componentFx2,
                componentFx3 = this.componentFx3,
                componentFx4 = this.componentFx4,
                componentFx5 = this.componentFx5,

                cpukey = this.cpukey,
                cpudescription = this.cpudescription,
                systemname = this.systemname,
                systemdescription = this.systemdescription,
                systemkey = this.systemkey,
                systemmacro = this.systemmacro,
                installationkey = this.installationkey,
                installationdescription = this.installationdescription,
                tradekey = this.tradekey,
                tradedescription = this.tradedescription,
                typekey = this.typekey,
                typedescription = this.typedescription,
                functionGroup = this.functionGroup,

                componentTemplate = this.componentTemplate,
                componentMacro = this.componentMacro,
                componentFaktor = this.componentFaktor,

                componentBimUid = this.componentBimUid,
                componentBimRef = this.componentBimRef,

                componentPosition = new Point(this.componentPosition.X, this.componentPosition.Y),

                componentGeneratedKey = this.componentGeneratedKey,
                componentGeneratedPageKey = this.componentGeneratedPageKey,
                componentGeneratedSymbolKey = this.componentGeneratedSymbolKey,
                componentGeneratedLabel = this.componentGeneratedLabel,
                componentGeneratedSymbolLabel = this.componentGeneratedSymbolLabel,

                componentGeneratedLevel = this.componentGeneratedLevel,
                componentGeneratedRoom = this.componentGeneratedRoom,

                componentDatapoints = new(this.componentDatapoints.Select(dp => dp.Clone())),
                componentWires = new(this.componentWires.Select(w => w.Clone())),
                componentInterfaces = new(this.componentInterfaces.Select(i => i.Clone())),
                componentPorts = new(this.componentPorts.Select(p => p.Clone())),
                componentArticles = new(this.componentArticles.Select(a => a.Clone())),
                componentAdditionalArticles = new(this.componentAdditionalArticles.Select(aa => aa.Clone()))
            };

            // clone is a target, we set master page reference
            if (pageReference != null)
            {
                // The page reference is assigned, not cloned, so the clone and this instance share
                // one PageReference object. The null check keeps the fresh PageReference from
                // InitializeDefaults when this instance has none.
                clone.pageReference = pageReference;
            }

            // sub references are cloned
            foreach (var item in clone.componentDatapoints) item.Component = clone;
            // Points every cloned child at the clone instead of this instance, so navigation from
            // a child reaches the object that owns it. SetSubReferences does the same for an
            // existing instance.
            foreach (var item in clone.componentWires) item.Component = clone;
            foreach (var item in clone.componentInterfaces) item.Component = clone;
            foreach (var item in clone.componentPorts) item.Component = clone;
            foreach (var item in clone.componentArticles) item.Component = clone;
            foreach (var item in clone.componentAdditionalArticles) item.Component = clone;

            return clone;
        }

        // Builds a new component from this one: Pid becomes empty and Uid is new. The counter
        // becomes "?" when ResetCounter is true or when the QuestionDisabled flag read through
        // G_CacheResources is true; otherwise it keeps the current text. For example, counter "3"
        // with both flags false stays "3", and with either flag true becomes "?". Datapoints and
        // wires receive ResetCounter in their own Copy, while interfaces, ports and articles use a
        // parameterless Copy.
        public RefComponent Copy(bool ResetCounter)
        {
            var copy = new RefComponent
            {
                componentPid = Guid.Empty,
                componentUid = Guid.NewGuid(),
                componentSequence = this.componentSequence,

                componentKey = this.componentKey,
                componentCounter = ResetCounter || G_CacheResources.G.xItemResourceParameter.QuestionDisabled ? "?" : componentCounter,
                componentUnique = this.componentUnique,

                componentType = this.componentType,
                componentFunction = this.componentFunction,
                componentInstallation = this.componentInstallation,
                componentTechnical = this.componentTechnical,
                componentLevel = this.componentLevel,
                componentRoom = this.componentRoom,
                componentSegment = this.componentSegment,
                componentEngraved = this.componentEngraved,

                componentGroupKey = this.componentGroupKey,
                componentGroupName = this.componentGroupName,
                componentMediumKey = this.componentMediumKey,
                componentMediumName = this.componentMediumName,
                componentSymbol = this.componentSymbol,
                componentMark = this.componentMark,

                componentModul = this.componentModul,
                componentModulCpu = this.componentModulCpu,
                componentModulPower = this.componentModulPower,
                componentBusDevice = this.componentBusDevice,
                componentBusAddress = this.componentBusAddress,
                componentBusPower = this.componentBusPower,

                componentFx1 = this.componentFx1,
                componentFx2 = this.componentFx2,
                componentFx3 = this.componentFx3,
                componentFx4 = this.componentFx4,
                componentFx5 = this.componentFx5,

                cpukey = this.cpukey,
                cpudescription = this.cpudescription,
                systemname = this.systemname,
                systemdescription = this.systemdescription,
                systemkey = this.systemkey,
                systemmacro = this.systemmacro,
                installationkey = this.installationkey,
                installationdescription = this.installationdescription,
                tradekey = this.tradekey,
                tradedescription = this.tradedescription,
                typekey = this.typekey,
                typedescription = this.typedescription,
                functionGroup = this.functionGroup,

                componentTemplate = this.componentTemplate,
                componentMacro = this.componentMacro,
                componentFaktor = this.componentFaktor,

                componentBimUid = this.componentBimUid,
                componentBimRef = this.componentBimRef,

                componentPosition = new Point(this.componentPosition.X, this.componentPosition.Y),

                componentGeneratedKey = this.componentGeneratedKey,
                componentGeneratedPageKey = this.componentGeneratedPageKey,
                componentGeneratedSymbolKey = this.componentGeneratedSymbolKey,
                componentGeneratedLabel = this.componentGeneratedLabel,
                componentGeneratedSymbolLabel = this.componentGeneratedSymbolLabel,

                componentGeneratedLevel = this.componentGeneratedLevel,
                componentGeneratedRoom = this.componentGeneratedRoom,

                componentDatapoints = new(this.componentDatapoints.Select(dp => dp.Copy(ResetCounter))),
                componentWires = new(this.componentWires.Select(w => w.Copy(ResetCounter))),
                componentInterfaces = new(this.componentInterfaces.Select(i => i.Copy())),
                componentPorts = new(this.componentPorts.Select(p => p.Copy())),
                componentArticles = new(this.componentArticles.Select(a => a.Copy())),
                componentAdditionalArticles = new(this.componentAdditionalArticles.Select(aa => aa.Copy()))
            };

            // The copy keeps the fresh PageReference created by its constructor rather than this
            // instance's.
            return copy;
        }

        // Transfers values from another reference into this same object, keeping any existing
        // bindings to this instance. Every assignment goes through a public setter, so each
        // changed property raises PropertyChanged. Pid, pageReference and the six child
        // collections stay as they were, so children have to be handled separately.
        public void Update(RefComponent input)
        {
            // The Uid is taken over as well, so after the call this instance carries the input's
            // identity.
            ComponentUid = input.ComponentUid;
            ComponentSequence = input.ComponentSequence;

            ComponentKey = input.ComponentKey;
            ComponentCounter = input.ComponentCounter;
            ComponentUnique = input.ComponentUnique;

            ComponentType = input.ComponentType;
            ComponentFunction = input.ComponentFunction;
            ComponentInstallation = input.ComponentInstallation;
            ComponentTechnical = input.ComponentTechnical;
            ComponentLevel = input.ComponentLevel;
            ComponentRoom = input.ComponentRoom;
            ComponentSegment = input.ComponentSegment;
            ComponentEngraved = input.ComponentEngraved;

            ComponentGroupKey = input.ComponentGroupKey;
            ComponentGroupName = input.ComponentGroupName;
            ComponentMediumKey = input.ComponentMediumKey;
            ComponentMediumName = input.ComponentMediumName;
            ComponentSymbol = input.ComponentSymbol;
            ComponentMark = input.ComponentMark;

            ComponentModul = input.ComponentModul;
            ComponentModulCpu = input.ComponentModulCpu;
            ComponentModulPower = input.ComponentModulPower;
            ComponentBusDevice = input.ComponentBusDevice;
            ComponentBusAddress = input.ComponentBusAddress;
            ComponentBusPower = input.ComponentBusPower;

            ComponentFx1 = input.ComponentFx1;
            ComponentFx2 = input.ComponentFx2;
            ComponentFx3 = input.ComponentFx3;
            ComponentFx4 = input.ComponentFx4;
            ComponentFx5 = input.ComponentFx5;

            CpuKey = input.CpuKey;
            CpuDescription = input.CpuDescription;
            SystemName = input.SystemName;
            SystemDescription = input.SystemDescription;
            SystemKey = input.SystemKey;
            SystemMacro = input.SystemMacro;
            InstallationKey = input.InstallationKey;
            InstallationDescription = input.InstallationDescription;
            TradeKey = input.TradeKey;
            TradeDescription = input.TradeDescription;
            TypeKey = input.TypeKey;
            TypeDescription = input.TypeDescription;
            FunctionGroup = input.FunctionGroup;

            ComponentTemplate = input.ComponentTemplate;
            ComponentMacro = input.ComponentMacro;
            ComponentFaktor = input.ComponentFaktor;

            // The BIM values are read from the input's backing members directly; within the class
            // this gives the same values as its public getters.
            ComponentBimUid = input.componentBimUid;
            ComponentBimRef = input.componentBimRef;

            // The position is rebuilt from X and Y, so the assignment goes through the setter and
            // raises PropertyChanged for ComponentPosition.
            ComponentPosition = new Point(input.ComponentPosition.X, input.ComponentPosition.Y);

            ComponentGeneratedKey = input.ComponentGeneratedKey;
            ComponentGeneratedPageKey = input.ComponentGeneratedPageKey;
            ComponentGeneratedSymbolKey = input.ComponentGeneratedSymbolKey;
            ComponentGeneratedLabel = input.ComponentGeneratedLabel;
            ComponentGeneratedSymbolLabel = input.ComponentGeneratedSymbolLabel;

            ComponentGeneratedLevel = input.ComponentGeneratedLevel;
            ComponentGeneratedRoom = input.ComponentGeneratedRoom;
        }


        // Sets each child's Component to this instance across all six collections. None of the
        // constructors, SetXmlShort or a collection setter does this, so it is the step that links
        // children loaded or assigned that way to their owner.
        public void SetSubReferences()
        {
            foreach (var item in componentDatapoints) item.Component = this;
            foreach (var item in componentWires) item.Component = this;
            foreach (var item in componentInterfaces) item.Component = this;
            foreach (var item in componentPorts) item.Component = this;
            foreach (var item in componentArticles) item.Component = this;
            foreach (var item in componentAdditionalArticles) item.Component = this;
        }

        // Returns true when the text parses as a Guid in any format Guid.TryParse accepts, and
        // false for null, empty or malformed text.
        public static bool IsGuid(string input)
        {
            return Guid.TryParse(input, out _);
        }

        // Display(AutoGenerateField = false) keeps a member out of automatically generated
        // property fields. The identity, generated and collection members below use the same
        // attribute.
        [Display(AutoGenerateField = false)]
        public string Temporary { get; set; }

        // InitializeDefaults sets a new PageReference, Clone shares this object with the clone,
        // and the property raises no change notification.
        [Display(AutoGenerateField = false)]
        public PageReference pageReference { get; set; }

        // Each value is kept in a private auto-property and exposed through a public wrapper. The
        // constructors, InitializeDefaults, SetXmlShort, Clone and Copy write the private member,
        // so those writes raise no PropertyChanged, while code going through the public property
        // does.
        private Guid componentPid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid ComponentPid
        {
            get => componentPid;
            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged; each wrapper in the class follows this pattern.
            set { componentPid = value; OnComponentPropertyChanged(nameof(ComponentPid)); }
        }

        private Guid componentUid { get; set; }
        [Display(AutoGenerateField = false)]
        public Guid ComponentUid
        {
            get => componentUid;
            set { componentUid = value; OnComponentPropertyChanged(nameof(ComponentUid)); }
        }

        private int componentSequence { get; set; }

        [Display(AutoGenerateField = false)]
        public int ComponentSequence
        {
            get => componentSequence;
            set { componentSequence = value; OnComponentPropertyChanged(nameof(ComponentSequence)); }
        }

        private string componentKey { get; set; }

        [Category("Component"), Description("Key")]
        public string ComponentKey
        {
            get => componentKey;
            set { componentKey = value; OnComponentPropertyChanged(nameof(ComponentKey)); }
        }

        private string componentCounter { get; set; }

        [Category("Component"), Description("Counter")]
        public string ComponentCounter
        {
            get => componentCounter;
            set { componentCounter = value; OnComponentPropertyChanged(nameof(ComponentCounter)); }
        }

        private string componentUnique { get; set; }

        [Category("Component"), Description("Key")]
        public string ComponentUnique
        {
            get => componentUnique;
            set { componentUnique = value; OnComponentPropertyChanged(nameof(ComponentUnique)); }
        }

        private string componentType { get; set; }

        [Category("Component")]
        public string ComponentType
        {
            get => componentType;
            set { componentType = value; OnComponentPropertyChanged(nameof(ComponentType)); }
        }

        private string componentFunction { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentFunction
        {
            get => componentFunction;
            set { componentFunction = value; OnComponentPropertyChanged(nameof(ComponentFunction)); }
        }

        private string componentInstallation { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentInstallation
        {
            get => componentInstallation;
            set { componentInstallation = value; OnComponentPropertyChanged(nameof(ComponentInstallation)); }
        }

        private string componentTechnical { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentTechnical
        {
            get => componentTechnical;
            set { componentTechnical = value; OnComponentPropertyChanged(nameof(ComponentTechnical)); }
        }

        private string componentEngraved { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentEngraved
        {
            get => componentEngraved;
            set { componentEngraved = value; OnComponentPropertyChanged(nameof(ComponentEngraved)); }
        }

        private string componentLevel { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentLevel
        {
            get => componentLevel;
            set { componentLevel = value; OnComponentPropertyChanged(nameof(ComponentLevel)); }
        }

        private string componentRoom { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentRoom
        {
            get => componentRoom;
            set { componentRoom = value; OnComponentPropertyChanged(nameof(ComponentRoom)); }
        }

        private string componentSegment { get; set; }

        [Category("Component"), Description("Label")]
        public string ComponentSegment
        {
            get => componentSegment;
            set { componentSegment = value; OnComponentPropertyChanged(nameof(ComponentSegment)); }
        }

        private string componentSymbol { get; set; }

        [Category("Component")]
        public string ComponentSymbol
        {
            get => componentSymbol;
            set { componentSymbol = value; OnComponentPropertyChanged(nameof(ComponentSymbol)); }
        }

        private string componentMark { get; set; }

        [Category("Component"), Description("Mark")]
        public string ComponentMark
        {
            get => componentMark;
            set { componentMark = value; OnComponentPropertyChanged(nameof(ComponentMark)); }
        }

        private string componentTemplate { get; set; }

        [Category("Component")]
        public string ComponentTemplate
        {
            get => componentTemplate;
            set { componentTemplate = value; OnComponentPropertyChanged(nameof(ComponentTemplate)); }
        }

        private string componentMacro { get; set; }

        [Category("Component")]
        public string ComponentMacro
        {
            get => componentMacro;
            set { componentMacro = value; OnComponentPropertyChanged(nameof(ComponentMacro)); }
        }

        // The faktor is an integer: the loaders parse it with int.TryParse and write it back as
        // invariant text.
        private int componentFaktor { get; set; }

        [Category("Component")]
        public int ComponentFaktor
        {
            get => componentFaktor;
            set { componentFaktor = value; OnComponentPropertyChanged(nameof(ComponentFaktor)); }
        }

        // The Modul group is stored as "1" or an empty string under X28 and as the "mdl" attribute
        // in XML. Its power value is a double edited with CustomDoubleEditor.
        private bool componentModul { get; set; }

        [Category("Modul")]
        public bool ComponentModul
        {
            get => componentModul;
            set { componentModul = value; OnComponentPropertyChanged(nameof(ComponentModul)); }
        }

        private string componentModulCpu { get; set; }

        [Category("Modul")]
        public string ComponentModulCpu
        {
            get => componentModulCpu;
            set { componentModulCpu = value; OnComponentPropertyChanged(nameof(ComponentModulCpu)); }
        }

        // A double written with the invariant culture in both the row and XML forms, so a value
        // such as 0.75 keeps its point separator on disk.
        private double componentModulPower { get; set; }

        [Category("Modul")]
        public double ComponentModulPower
        {
            get => componentModulPower;
            set { componentModulPower = value; OnComponentPropertyChanged(nameof(ComponentModulPower)); }
        }

        private bool componentBusDevice { get; set; }

        [Category("Bus")]
        public bool ComponentBusDevice
        {
            get => componentBusDevice;
            set { componentBusDevice = value; OnComponentPropertyChanged(nameof(ComponentBusDevice)); }
        }

        private string componentBusAddress { get; set; }

        [Category("Bus")]
        public string ComponentBusAddress
        {
            get => componentBusAddress;
            set { componentBusAddress = value; OnComponentPropertyChanged(nameof(ComponentBusAddress)); }
        }

        private double componentBusPower { get; set; }

        [Category("Bus")]
        public double ComponentBusPower
        {
            get => componentBusPower;
            set { componentBusPower = value; OnComponentPropertyChanged(nameof(ComponentBusPower)); }
        }

        private string componentFx1 { get; set; }

        [Category("Fx")]
        public string ComponentFx1
        {
            get => componentFx1;
            set { componentFx1 = value; OnComponentPropertyChanged(nameof(ComponentFx1)); }
        }

        private string componentFx2 { get; set; }

        [Category("Fx")]
        public string ComponentFx2
        {
            get => componentFx2;
            set { componentFx2 = value; OnComponentPropertyChanged(nameof(ComponentFx2)); }
        }

        private string componentFx3 { get; set; }

        [Category("Fx")]
        public string ComponentFx3
        {
            get => componentFx3;
            set { componentFx3 = value; OnComponentPropertyChanged(nameof(ComponentFx3)); }
        }

        private string componentFx4 { get; set; }

        [Category("Fx")]
        public string ComponentFx4
        {
            get => componentFx4;
            set { componentFx4 = value; OnComponentPropertyChanged(nameof(ComponentFx4)); }
        }

        private string componentFx5 { get; set; }

        [Category("Fx")]
        public string ComponentFx5
        {
            get => componentFx5;
            set { componentFx5 = value; OnComponentPropertyChanged(nameof(ComponentFx5)); }
        }


        // The group and medium key and name pairs are kept as independent strings. Nothing in this
        // class keeps a key and its name in step.
        private string componentGroupKey { get; set; }

        [Category("Expanded"), Description("Key")]
        public string ComponentGroupKey
        {
            get => componentGroupKey;
            set { componentGroupKey = value; OnComponentPropertyChanged(nameof(ComponentGroupKey)); }
        }

        private string componentGroupName { get; set; }

        [Category("Expanded"), Description("Label")]
        public string ComponentGroupName
        {
            get => componentGroupName;
            set { componentGroupName = value; OnComponentPropertyChanged(nameof(ComponentGroupName)); }
        }

        private string componentMediumKey { get; set; }

        [Category("Expanded"), Description("Key")]
        public string ComponentMediumKey
        {
            get => componentMediumKey;
            set { componentMediumKey = value; OnComponentPropertyChanged(nameof(ComponentMediumKey)); }
        }

        private string componentMediumName { get; set; }

        [Category("Expanded"), Description("Label")]
        public string ComponentMediumName
        {
            get => componentMediumName;
            set { componentMediumName = value; OnComponentPropertyChanged(nameof(ComponentMediumName)); }
        }

        // The Override group maps to columns X49 to X61 and to XML attributes cky through fgp.
        // SetXmlShort assigns these through the public properties, so they notify on load.
        private string cpukey { get; set; }

        [Category("Override")]
        public string CpuKey
        {
            get => cpukey;
            set { cpukey = value; OnComponentPropertyChanged(nameof(CpuKey)); }
        }

        private string cpudescription { get; set; }

        [Category("Override")]
        public string CpuDescription
        {
            get => cpudescription;
            set { cpudescription = value; OnComponentPropertyChanged(nameof(CpuDescription)); }
        }

        private string systemname { get; set; }

        [Category("Override")]
        public string SystemName
        {
            get => systemname;
            set { systemname = value; OnComponentPropertyChanged(nameof(SystemName)); }
        }

        private string systemdescription { get; set; }

        [Category("Override")]
        public string SystemDescription
        {
            get => systemdescription;
            set { systemdescription = value; OnComponentPropertyChanged(nameof(SystemDescription)); }
        }

        private string systemkey { get; set; }

        [Category("Override")]
        public string SystemKey
        {
            get => systemkey;
            set { systemkey = value; OnComponentPropertyChanged(nameof(SystemKey)); }
        }

        private string systemmacro { get; set; }

        [Category("Override")]
        public string SystemMacro
        {
            get => systemmacro;
            set { systemmacro = value; OnComponentPropertyChanged(nameof(SystemMacro)); }
        }

        private string installationkey { get; set; }

        [Category("Override")]
        public string InstallationKey
        {
            get => installationkey;
            set { installationkey = value; OnComponentPropertyChanged(nameof(InstallationKey)); }
        }

        private string installationdescription { get; set; }

        [Category("Override")]
        public string InstallationDescription
        {
            get => installationdescription;
            set { installationdescription = value; OnComponentPropertyChanged(nameof(InstallationDescription)); }
        }

        private string tradekey { get; set; }

        [Category("Override")]
        public string TradeKey
        {
            get => tradekey;
            set { tradekey = value; OnComponentPropertyChanged(nameof(TradeKey)); }
        }

        private string tradedescription { get; set; }

        [Category("Override")]
        public string TradeDescription
        {
            get => tradedescription;
            set { tradedescription = value; OnComponentPropertyChanged(nameof(TradeDescription)); }
        }

        private string typekey { get; set; }

        [Category("Override")]
        public string TypeKey
        {
            get => typekey;
            set { typekey = value; OnComponentPropertyChanged(nameof(TypeKey)); }
        }

        private string typedescription { get; set; }

        [Category("Override")]
        public string TypeDescription
        {
            get => typedescription;
            set { typedescription = value; OnComponentPropertyChanged(nameof(TypeDescription)); }
        }

        private string functionGroup { get; set; }

        [Category("Override")]
        public string FunctionGroup
        {
            get => functionGroup;
            set { functionGroup = value; OnComponentPropertyChanged(nameof(FunctionGroup)); }
        }


        // The BIM values map to X65 and X66 and to the XML attributes bid and brf.
        private string componentBimUid { get; set; }

        [Category("BIM")]
        public string ComponentBimUid
        {
            get => componentBimUid;
            set { componentBimUid = value; OnComponentPropertyChanged(nameof(ComponentBimUid)); }
        }

        private string componentBimRef { get; set; }

        [Category("BIM")]
        public string ComponentBimRef
        {
            get => componentBimRef;
            set { componentBimRef = value; OnComponentPropertyChanged(nameof(ComponentBimRef)); }
        }

        // Point is a value type, so the getter returns a copy. To move the component, assign a
        // whole new Point to ComponentPosition; that setter raises the notification.
        private Point componentPosition { get; set; }

        [Display(AutoGenerateField = false), Category("Info")]
        public Point ComponentPosition
        {
            get => componentPosition;
            set { componentPosition = value; OnComponentPropertyChanged(nameof(ComponentPosition)); }
        }

        // The Info values are not read by the SQL constructor or SetXmlShort.
        // ComponentGeneratedKey and ComponentGeneratedLabel are written to XML as g.ky and g.lb,
        // and Clone, Copy and Update carry the generated key, page, symbol, label, level and room
        // values across.
        private string componentGeneratedKey { get; set; }

        [Category("Info")]
        public string ComponentGeneratedKey
        {
            get => componentGeneratedKey;
            set { componentGeneratedKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedKey)); }
        }

        private string componentGeneratedPageKey { get; set; }

        [Category("Info")]
        public string ComponentGeneratedPageKey
        {
            get => componentGeneratedPageKey;
            set { componentGeneratedPageKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedPageKey)); }
        }

        private string componentGeneratedSymbolKey { get; set; }

        [Display(AutoGenerateField = false), Category("Info")]
        public string ComponentGeneratedSymbolKey
        {
            get => componentGeneratedSymbolKey;
            set { componentGeneratedSymbolKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSymbolKey)); }
        }

        private string componentGeneratedLabel { get; set; }

        [Category("Info")]
        public string ComponentGeneratedLabel
        {
            get => componentGeneratedLabel;
            set { componentGeneratedLabel = value; OnComponentPropertyChanged(nameof(ComponentGeneratedLabel)); }
        }

        private string componentGeneratedSymbolLabel { get; set; }

        [Display(AutoGenerateField = false), Category("Info")]
        public string ComponentGeneratedSymbolLabel
        {
            get => componentGeneratedSymbolLabel;
            set { componentGeneratedSymbolLabel = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSymbolLabel)); }
        }

        // The system-generated key and label are written to XML as g.sys.ky and g.sys.lb and are
        // not read back by SetXmlShort.
        private string systemGeneratedKey { get; set; }

        [Category("Info")]
        public string SystemGeneratedKey
        {
            get => systemGeneratedKey;
            set { systemGeneratedKey = value; OnComponentPropertyChanged(nameof(SystemGeneratedKey)); }
        }

        private string systemGeneratedLabel { get; set; }

        [Category("Info")]
        public string SystemGeneratedLabel
        {
            get => systemGeneratedLabel;
            set { systemGeneratedLabel = value; OnComponentPropertyChanged(nameof(SystemGeneratedLabel)); }
        }

        // The aspect-generated key and label are written to XML as g.asp.ky and g.asp.lb and, like
        // the other g.* attributes, are not read back.
        private string aspGeneratedKey { get; set; }

        [Display(AutoGenerateField = false), Category("Info")]
        public string AspGeneratedKey
        {
            get => aspGeneratedKey;
            set { aspGeneratedKey = value; OnComponentPropertyChanged(nameof(AspGeneratedKey)); }
        }
        
        private string aspGeneratedLabel { get; set; }

        [Display(AutoGenerateField = false)]
        public string AspGeneratedLabel
        {
            get => aspGeneratedLabel;
            set { aspGeneratedLabel = value; OnComponentPropertyChanged(nameof(AspGeneratedLabel)); }
        }

        // The generated level and room are hidden from generated fields. They are carried by
        // Clone, Copy and Update but appear in neither the SQL nor the XML form.
        private string componentGeneratedLevel { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedLevel
        {
            get => componentGeneratedLevel;
            set { componentGeneratedLevel = value; OnComponentPropertyChanged(nameof(ComponentGeneratedLevel)); }
        }

        private string componentGeneratedRoom { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedRoom
        {
            get => componentGeneratedRoom;
            set { componentGeneratedRoom = value; OnComponentPropertyChanged(nameof(ComponentGeneratedRoom)); }
        }

        // Here the public property comes before its backing member. This generated override group
        // mirrors the Override properties, starts empty from InitializeDefaults and is not written
        // by GetSql or GetXmlShort.
        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedCpuKey
        {
            get => componentGeneratedCpuKey;
            set { componentGeneratedCpuKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedCpuKey)); }
        }

        private string componentGeneratedCpuKey { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedCpuDescription
        {
            get => componentGeneratedCpuDescription;
            set { componentGeneratedCpuDescription = value; OnComponentPropertyChanged(nameof(ComponentGeneratedCpuDescription)); }
        }

        private string componentGeneratedCpuDescription { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSystemName
        {
            get => componentGeneratedSystemName;
            set { componentGeneratedSystemName = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSystemName)); }
        }

        private string componentGeneratedSystemName { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSystemDescription
        {
            get => componentGeneratedSystemDescription;
            set { componentGeneratedSystemDescription = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSystemDescription)); }
        }

        private string componentGeneratedSystemDescription { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSystemKey
        {
            get => componentGeneratedSystemKey;
            set { componentGeneratedSystemKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSystemKey)); }
        }

        private string componentGeneratedSystemKey { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedSystemMacro
        {
            get => componentGeneratedSystemMacro;
            set { componentGeneratedSystemMacro = value; OnComponentPropertyChanged(nameof(ComponentGeneratedSystemMacro)); }
        }

        private string componentGeneratedSystemMacro { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedInstallationKey
        {
            get => componentGeneratedInstallationKey;
            set { componentGeneratedInstallationKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedInstallationKey)); }
        }

        private string componentGeneratedInstallationKey { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedInstallationDescription
        {
            get => componentGeneratedInstallationDescription;
            set { componentGeneratedInstallationDescription = value; OnComponentPropertyChanged(nameof(ComponentGeneratedInstallationDescription)); }
        }

        private string componentGeneratedInstallationDescription { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedTradeKey
        {
            get => componentGeneratedTradeKey;
            set { componentGeneratedTradeKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedTradeKey)); }
        }

        private string componentGeneratedTradeKey { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedTradeDescription
        {
            get => componentGeneratedTradeDescription;
            set { componentGeneratedTradeDescription = value; OnComponentPropertyChanged(nameof(ComponentGeneratedTradeDescription)); }
        }

        private string componentGeneratedTradeDescription { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedTypeKey
        {
            get => componentGeneratedTypeKey;
            set { componentGeneratedTypeKey = value; OnComponentPropertyChanged(nameof(ComponentGeneratedTypeKey)); }
        }

        private string componentGeneratedTypeKey { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedTypeDescription
        {
            get => componentGeneratedTypeDescription;
            set { componentGeneratedTypeDescription = value; OnComponentPropertyChanged(nameof(ComponentGeneratedTypeDescription)); }
        }

        private string componentGeneratedTypeDescription { get; set; }

        [Display(AutoGenerateField = false)]
        public string ComponentGeneratedFunctionGroup
        {
            get => componentGeneratedFunctionGroup;
            set { componentGeneratedFunctionGroup = value; OnComponentPropertyChanged(nameof(ComponentGeneratedFunctionGroup)); }
        }

        private string componentGeneratedFunctionGroup { get; set; }

        // Assigning a new collection replaces the whole object and raises PropertyChanged for
        // ComponentDatapoints. Handlers attached to the old collection's CollectionChanged stay on
        // the old object, and the new items are not linked to this component until
        // SetSubReferences runs. The other five collection properties behave the same way.
        private ObservableCollection<RefDatapoint> componentDatapoints { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefDatapoint> ComponentDatapoints
        {
            get => componentDatapoints;
            set { componentDatapoints = value; OnComponentPropertyChanged(nameof(ComponentDatapoints)); }
        }

        private ObservableCollection<RefWire> componentWires { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefWire> ComponentWires
        {
            get => componentWires;
            set { componentWires = value; OnComponentPropertyChanged(nameof(ComponentWires)); }
        }

        private ObservableCollection<RefInterface> componentInterfaces { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefInterface> ComponentInterfaces
        {
            get => componentInterfaces;
            set { componentInterfaces = value; OnComponentPropertyChanged(nameof(ComponentInterfaces)); }
        }

        private ObservableCollection<RefPort> componentPorts { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefPort> ComponentPorts
        {
            get => componentPorts;
            set { componentPorts = value; OnComponentPropertyChanged(nameof(ComponentPorts)); }
        }

        private ObservableCollection<RefArticle> componentArticles { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefArticle> ComponentArticles
        {
            get => componentArticles;
            set { componentArticles = value; OnComponentPropertyChanged(nameof(ComponentArticles)); }
        }
        // The second RefArticle collection is kept apart from ComponentArticles through the "add"
        // XML tag and the AdditionalArticles list of the row form.
        private ObservableCollection<RefArticle> componentAdditionalArticles { get; set; }

        [Display(AutoGenerateField = false)]
        public ObservableCollection<RefArticle> ComponentAdditionalArticles
        {
            get => componentAdditionalArticles;
            set { componentAdditionalArticles = value; OnComponentPropertyChanged(nameof(ComponentAdditionalArticles)); }
        }

        #region PropertyChanged(INotifyPropertyChanged)

        // Raises PropertyChanged with the given name. The null-conditional call makes it a no-op
        // when nothing is subscribed, so it is safe to call during construction.
        protected void OnComponentPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        // The event is null until a listener subscribes, which is why OnComponentPropertyChanged
        // invokes it through the null-conditional operator.
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion
    }
}
