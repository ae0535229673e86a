/*
 * Collects project values from several sources into one flat set of string properties, grouped by
 * page, component, datapoint, wire, interface and loop element. The constructor fills every
 * property with an empty string, except ComponentCounter, which starts as "?". Each Input method
 * then copies one source object's values into one group and touches no other group. A caller
 * builds up an index by calling several Input methods in turn. Where two methods write the same
 * properties, as InputComponent and InputDescription do, or the many loop inputs do, the later
 * call decides the value. Clone takes an independent snapshot, so one index can be filled further
 * along separate paths.
 */
using System.Linq;
using System.Windows.Media;


namespace BELDANOR.References
{
    /// <summary>
    /// Represents a flattened VDI key index containing all available project metadata.
    /// Used for variable substitution in description and comment templates.
    /// </summary>
    public class RefKeyIndex
    {
        /// <summary>
        /// Initializes a new instance of RefKeyIndex with default empty values.
        /// </summary>
        public RefKeyIndex()
        {
            // Runs before any Input call, so a property that no Input method has written yet reads
            // as an empty string instead of null. Clone depends on this too: its new instance
            // passes through these defaults first and then has them overwritten.
            InitializeDefaults();
        }

        /// <summary>
        /// Populates the index with data from a project page.
        /// </summary>
        /// <param name="page">Project page to extract indices from</param>
        public void InputPage(PageReference page)
        {
            // Copies the page values one to one, with no trimming, checking or defaulting. If the
            // page holds null for a value, that null replaces the empty default.
            PageName = page.PageName;
            PageDescription = page.PageDescription;
            PageKey = page.PageKey;
            PagePage = page.PagePage;
            PagePages = page.PagePages;
            // PageSystemPage and PageSystemPages take their values from the page's SystemPage and
            // SystemPages.
            PageSystemPage = page.SystemPage;
            PageSystemPages = page.SystemPages;

            // From here on, the page's context (project, property, building, location, CPU, ASP,
            // system, installation, trade, type, function group, level, room and wire start) is
            // stored under a Page prefix. This keeps it apart from the component group's own CPU,
            // system, installation, trade and type properties, so a page and a component can sit
            // in one index without overwriting each other.
            PageProjectKey = page.ProjectKey;
            PageProjectName = page.ProjectName;
            PageProjectDescription = page.ProjectDescription;
            PagePropertyKey = page.PropertyKey;
            PagePropertyDescription = page.PropertyDescription;
            PageBuildingKey = page.BuildingKey;
            PageBuildingDescription = page.BuildingDescription;
            PageLocationKey = page.LocationKey;
            PageLocationDescription = page.LocationDescription;
            PageCpuKey = page.CpuKey;
            PageCpuDescription = page.CpuDescription;
            PageAspKey = page.AspKey;
            PageAspName = page.AspName;
            PageAspDescription = page.AspDescription;
            PageSystemKey = page.SystemKey;
            PageSystemName = page.SystemName;
            PageSystemDescription = page.SystemDescription;
            PageSystemMacro = page.SystemMacro;
            PageInstallationKey = page.InstallationKey;
            PageInstallationDescription = page.InstallationDescription;
            PageTradeKey = page.TradeKey;
            PageTradeDescription = page.TradeDescription;
            PageTypeKey = page.TypeKey;
            PageTypeDescription = page.TypeDescription;
            PageFunctionGroup = page.FunctionGroup;
            PageLevel = page.Level;
            PageRoom = page.Room;
            PageWireStart = page.WireStart;
        }

        /// <summary>
        /// Populates the index with data from a reference component.
        /// </summary>
        /// <param name="component">Component to extract indices from</param>
        public void InputComponent(RefComponent component)
        {
            // The uid is stored as text through ToString, keeping every value in the index a
            // string. The remaining lines copy the component's own identity and classification
            // values unchanged.
            ComponentUid = component.ComponentUid.ToString();
            ComponentUnique = component.ComponentUnique;
            ComponentKey = component.ComponentKey;
            // This replaces the "?" placeholder that InitializeDefaults put into ComponentCounter.
            ComponentCounter = component.ComponentCounter;
            ComponentType = component.ComponentType;
            ComponentFunction = component.ComponentFunction;
            ComponentInstallation = component.ComponentInstallation;
            ComponentTechnical = component.ComponentTechnical;
            ComponentLevel = component.ComponentLevel;
            ComponentRoom = component.ComponentRoom;
            ComponentSegment = component.ComponentSegment;
            ComponentEngraved = component.ComponentEngraved;
            ComponentGroupKey = component.ComponentGroupKey;
            ComponentGroupName = component.ComponentGroupName;
            ComponentMediumKey = component.ComponentMediumKey;
            ComponentMediumName = component.ComponentMediumName;
            ComponentSymbol = component.ComponentSymbol;
            ComponentMark = component.ComponentMark;
            ComponentFx1 = component.ComponentFx1;
            ComponentFx2 = component.ComponentFx2;
            ComponentFx3 = component.ComponentFx3;
            ComponentFx4 = component.ComponentFx4;
            ComponentFx5 = component.ComponentFx5;
            ComponentModulCpu = component.ComponentModulCpu;

            // This block writes the same thirteen description properties that InputDescription
            // writes, plus ComponentTemplate and ComponentMacro below. If both methods run on one
            // instance, whichever runs later decides the CPU, system, installation, trade, type
            // and function group values.
            ComponentCpukey = component.CpuKey;
            ComponentCpudescription = component.CpuDescription;
            ComponentSystemname = component.SystemName;
            ComponentSystemdescription = component.SystemDescription;
            ComponentSystemkey = component.SystemKey;
            ComponentSystemmacro = component.SystemMacro;
            ComponentInstallationkey = component.InstallationKey;
            ComponentInstallationdescription = component.InstallationDescription;
            ComponentTradekey = component.TradeKey;
            ComponentTradedescription = component.TradeDescription;
            ComponentTypekey = component.TypeKey;
            ComponentTypedescription = component.TypeDescription;
            ComponentFunctionGroup = component.FunctionGroup;
            ComponentTemplate = component.ComponentTemplate;
            ComponentMacro = component.ComponentMacro;
        }

        /// <summary>
        /// Fills the component group from a drawing element instead of a reference component. The
        /// uid comes from the element's Uid, and the remaining values follow the same pattern as
        /// the other overload.
        /// </summary>
        public void InputComponent(Drawing.Elements.xComponent component)
        {
            ComponentUid = component.Uid.ToString();
            ComponentName = component.ComponentUnique;
            ComponentKey = component.ComponentKey;
            ComponentCounter = component.ComponentCounter;
            ComponentType = component.ComponentType;
            ComponentFunction = component.ComponentFunction;
            ComponentInstallation = component.ComponentInstallation;
            ComponentTechnical = component.ComponentTechnical;
            ComponentLevel = component.ComponentLevel;
            ComponentRoom = component.ComponentRoom;
            ComponentSegment = component.ComponentSegment;
            ComponentEngraved = component.ComponentEngraved;
            ComponentGroupKey = component.ComponentGroupKey;
            ComponentGroupName = component.ComponentGroupName;
            ComponentMediumKey = component.ComponentMediumKey;
            ComponentMediumName = component.ComponentMediumName;
            ComponentSymbol = component.ComponentSymbol;
            ComponentMark = component.ComponentMark;
            ComponentFx1 = component.ComponentFx1;
            ComponentFx2 = component.ComponentFx2;
            ComponentFx3 = component.ComponentFx3;
            ComponentFx4 = component.ComponentFx4;
            ComponentFx5 = component.ComponentFx5;
            ComponentModulCpu = component.ComponentModulCpu;

            // As in the other overload, these properties overlap with the ones InputDescription
            // writes, so the later of the two calls determines them.
            ComponentCpukey = component.CpuKey;
            ComponentCpudescription = component.CpuDescription;
            ComponentSystemname = component.SystemName;
            ComponentSystemdescription = component.SystemDescription;
            ComponentSystemkey = component.SystemKey;
            ComponentSystemmacro = component.SystemMacro;
            ComponentInstallationkey = component.InstallationKey;
            ComponentInstallationdescription = component.InstallationDescription;
            ComponentTradekey = component.TradeKey;
            ComponentTradedescription = component.TradeDescription;
            ComponentTypekey = component.TypeKey;
            ComponentTypedescription = component.TypeDescription;
            ComponentFunctionGroup = component.FunctionGroup;
            ComponentTemplate = component.ComponentTemplate;
            ComponentMacro = component.ComponentMacro;
        }

        /// <summary>
        /// Fills the datapoint group from one datapoint. The uid becomes text through ToString and
        /// the remaining values are copied as they are, without affecting the page, component,
        /// wire, interface or loop groups.
        /// </summary>
        public void InputDatapoint(RefDatapoint datapoint)
        {
            DatapointUid = datapoint.DatapointUid.ToString();
            DatapointKey = datapoint.DatapointKey;
            DatapointCounter = datapoint.DatapointCounter;
            DatapointUnique = datapoint.DatapointUnique;
            DatapointType = datapoint.DatapointType;
            DatapointProtocol = datapoint.DatapointProtocol;
            DatapointSignal = datapoint.DatapointSignal;
            DatapointScale = datapoint.DatapointScale;
            DatapointUnit = datapoint.DatapointUnit;
            DatapointLvb = datapoint.DatapointLvb;
            DatapointExtra = datapoint.DatapointExtra;
            DatapointFunction = datapoint.DatapointFunction;
            DatapointFunctionS = datapoint.DatapointFunctionS;
            DatapointFunctionL = datapoint.DatapointFunctionL;
            DatapointMacro = datapoint.DatapointMacro;
            DatapointVdi = datapoint.DatapointVdi;
            DatapointVdiComment = datapoint.DatapointVdiComment;
            DatapointFx1 = datapoint.DatapointFx1;
            DatapointFx2 = datapoint.DatapointFx2;
            DatapointFx3 = datapoint.DatapointFx3;
            DatapointFx4 = datapoint.DatapointFx4;
            DatapointFx5 = datapoint.DatapointFx5;
            DatapointNote = datapoint.DatapointNote;
            DatapointComment = datapoint.DatapointComment;
            DatapointOption = datapoint.DatapointOption;
        }

        /// <summary>
        /// Fills the wire group from one wire: the uid becomes text and the other eight values are
        /// copied unchanged. No other group is touched, so this call can be combined with the other
        /// Input calls in any order.
        /// </summary>
        public void InputWire (RefWire wire)
        {
            WireUid = wire.WireUid.ToString();
            WireKey = wire.WireKey;
            WireCounter = wire.WireCounter;
            WireFunction = wire.WireFunction;
            WireTrade = wire.WireTrade;
            WireType = wire.WireType;
            WireGauge = wire.WireGauge;
            WireNote = wire.WireNote;
            WireComment = wire.WireComment;
        }

        /// <summary>
        /// Fills the interface group. The parameter carries a leading underscore because interface
        /// is a C# keyword. As with the other groups, the uid becomes text and the other seven
        /// values are copied unchanged.
        /// </summary>
        public void InputInterface(RefInterface _interface)
        {
            InterfaceUid = _interface.InterfaceUid.ToString();
            InterfaceKey = _interface.InterfaceKey;
            InterfaceCounter = _interface.InterfaceCounter;
            InterfaceType = _interface.InterfaceType;
            InterfaceProtocol = _interface.InterfaceProtocol;
            InterfaceAlias = _interface.InterfaceAlias;
            InterfaceNote = _interface.InterfaceNote;
            InterfaceComment = _interface.InterfaceComment;
        }

        /// <summary>
        /// Writes only the component's descriptive context (CPU, system, installation, trade, type
        /// and function group) and leaves key, counter, uid, template and macro untouched. It can
        /// therefore refresh the context of whichever component is already in the index, but a
        /// later InputComponent call overwrites these values again.
        /// </summary>
        public void InputDescription(RefDescription description)
        {
            ComponentCpukey = description.CpuKey;
            ComponentCpudescription = description.CpuDescription;
            ComponentSystemname = description.SystemName;
            ComponentSystemdescription = description.SystemDescription;
            ComponentSystemkey = description.SystemKey;
            ComponentSystemmacro = description.SystemMacro;
            ComponentInstallationkey = description.InstallationKey;
            ComponentInstallationdescription = description.InstallationDescription;
            ComponentTradekey = description.TradeKey;
            ComponentTradedescription = description.TradeDescription;
            ComponentTypekey = description.TypeKey;
            ComponentTypedescription = description.TypeDescription;
            ComponentFunctionGroup = description.FunctionGroup;
        }

        /// <summary>
        /// All loop inputs write into the same four Loop properties, so the index reflects only the
        /// most recently read loop element. The device, module and component variants set all four.
        /// </summary>
        public void InputLpDevice(Drawing.Elements.xLpDevice device)
        {
            LoopKey = device.LoopKey;
            LoopCounter = device.LoopCounter;
            LoopSymbol = device.LoopSymbol;
            LoopFunctionGroup = device.LoopFunctionGroup;
        }

        /// <summary>
        /// Makes the same four assignments as InputLpDevice, taken from a module element.
        /// </summary>
        public void InputLpModul(Drawing.Elements.xLpModul modul)
        {
            LoopKey = modul.LoopKey;
            LoopCounter = modul.LoopCounter;
            LoopSymbol = modul.LoopSymbol;
            LoopFunctionGroup = modul.LoopFunctionGroup;
        }

        /// <summary>
        /// Makes the same four assignments as InputLpDevice, taken from a component element.
        /// </summary>
        public void InputLpComponent(Drawing.Elements.xLpComponent component)
        {
            LoopKey = component.LoopKey;
            LoopCounter = component.LoopCounter;
            LoopSymbol = component.LoopSymbol;
            LoopFunctionGroup = component.LoopFunctionGroup;
        }

        /// <summary>
        /// Cables carry no symbol, so LoopSymbol stays as it was. Example: on an instance that last
        /// read a device with symbol S, LoopSymbol still reads S after this call, while key,
        /// counter and function group switch to the cable's values.
        /// </summary>
        public void InputLpCable(Drawing.Elements.xLpCable cable)
        {
            LoopKey = cable.LoopKey;
            LoopCounter = cable.LoopCounter;
            LoopFunctionGroup = cable.LoopFunctionGroup;
        }

        /// <summary>
        /// Like the cable input, this leaves LoopSymbol at its previous value and sets only key,
        /// counter and function group.
        /// </summary>
        public void InputLpPin(Drawing.Elements.Combine.cxLpPin pin)
        {
            LoopKey = pin.LoopKey;
            LoopCounter = pin.LoopCounter;
            LoopFunctionGroup = pin.LoopFunctionGroup;
        }

        /// <summary>
        /// The reference counterparts of the drawing loop inputs follow the same pattern:
        /// component, module and device set all four loop properties, while cable and pin leave
        /// LoopSymbol alone.
        /// </summary>
        public void InputRefLpComponent(RefLpComponent component)
        {
            LoopKey = component.LoopKey;
            LoopCounter = component.LoopCounter;
            LoopSymbol = component.LoopSymbol;
            LoopFunctionGroup = component.LoopFunctionGroup;
        }

        /// <summary>
        /// Makes the same four assignments as InputRefLpComponent, taken from a reference module.
        /// </summary>
        public void InputRefLpModul(RefLpModul modul)
        {
            LoopKey = modul.LoopKey;
            LoopCounter = modul.LoopCounter;
            LoopSymbol = modul.LoopSymbol;
            LoopFunctionGroup = modul.LoopFunctionGroup;
        }

        /// <summary>
        /// Makes the same four assignments as InputRefLpComponent, taken from a reference device.
        /// </summary>
        public void InputRefLpDevice(RefLpDevice device)
        {
            LoopKey = device.LoopKey;
            LoopCounter = device.LoopCounter;
            LoopSymbol = device.LoopSymbol;
            LoopFunctionGroup = device.LoopFunctionGroup;
        }

        /// <summary>
        /// Sets key, counter and function group and keeps the previous LoopSymbol, like the drawing
        /// cable input.
        /// </summary>
        public void InputRefLpCable(RefLpCable cable)
        {
            LoopKey = cable.LoopKey;
            LoopCounter = cable.LoopCounter;
            LoopFunctionGroup = cable.LoopFunctionGroup;
        }

        /// <summary>
        /// Sets key, counter and function group and keeps the previous LoopSymbol, like the drawing
        /// pin input.
        /// </summary>
        public void InputRefLpPin(RefLpPin pin)
        {
            LoopKey = pin.LoopKey;
            LoopCounter = pin.LoopCounter;
            LoopFunctionGroup = pin.LoopFunctionGroup;
        }

        /// <summary>
        /// The motor generation (motors, their pins and cables) fills the same loop indices from
        /// its own key and counter; only the motor has a symbol.
        /// </summary>
        public void InputRefMotor(RefMotor motor)
        {
            // Only key, counter and symbol are written here. LoopFunctionGroup keeps the value
            // from any earlier loop input, or the empty default on a fresh instance.
            LoopKey = motor.MotorKey;
            LoopCounter = motor.MotorCounter;
            LoopSymbol = motor.MotorSymbol;
        }

        /// <summary>
        /// Writes only LoopKey and LoopCounter. Example: after InputRefMotor with key A, counter 3
        /// and symbol S, calling this with pin key B and counter 1 leaves LoopKey B, LoopCounter 1
        /// and LoopSymbol S. The pin therefore still carries the symbol of the motor read before
        /// it.
        /// </summary>
        public void InputRefPin(RefPin pin)
        {
            LoopKey = pin.PinKey;
            LoopCounter = pin.PinCounter;
        }

        /// <summary>
        /// Like InputRefPin, this writes only key and counter, so symbol and function group carry
        /// over from whatever loop input ran before.
        /// </summary>
        public void InputRefCable(RefCable cable)
        {
            LoopKey = cable.CableKey;
            LoopCounter = cable.CableCounter;
        }

        /// <summary>
        /// Drawing-element counterpart of InputRefPin. It writes only LoopKey and LoopCounter from
        /// the pin's own key and counter.
        /// </summary>
        public void InputPin(Drawing.Elements.Combine.cxPin pin)
        {
            LoopKey = pin.PinKey;
            LoopCounter = pin.PinCounter;
        }

        /// <summary>
        /// Drawing-element counterpart of InputRefCable. It writes only LoopKey and LoopCounter and
        /// keeps the earlier symbol and function group.
        /// </summary>
        public void InputCable(Drawing.Elements.xCable cable)
        {
            LoopKey = cable.CableKey;
            LoopCounter = cable.CableCounter;
        }

        /// <summary>
        /// Initializes all index properties to empty strings or default counter values.
        /// </summary>
        private void InitializeDefaults()
        {
            // Page Indices
            PageName = "";
            // Each page value starts empty, so reading any of them before InputPage runs yields an
            // empty string, not null.
            PageDescription = "";
            PageKey = "";
            PagePage = "";
            PagePages = "";
            PageSystemPage = "";
            PageSystemPages = "";
            PageProjectKey = "";
            PageProjectName = "";
            PageProjectDescription = "";
            PagePropertyKey = "";
            PagePropertyDescription = "";
            PageBuildingKey = "";
            PageBuildingDescription = "";
            PageLocationKey = "";
            PageLocationDescription = "";
            PageCpuKey = "";
            PageCpuDescription = "";
            PageAspKey = "";
            PageAspName = "";
            PageAspDescription = "";
            PageSystemKey = "";
            PageSystemName = "";
            PageSystemDescription = "";
            PageSystemMacro = "";
            PageInstallationKey = "";
            PageInstallationDescription = "";
            PageTradeKey = "";
            PageTradeDescription = "";
            PageTypeKey = "";
            PageTypeDescription = "";
            PageFunctionGroup = "";
            PageLevel = "";
            PageRoom = "";
            PageWireStart = "";

            // Component Indices
            ComponentUid = "";
            ComponentName = "";
            ComponentDescription = "";
            ComponentKey = "";
            // This is the only default that is not empty. The counter reads "?" until a component
            // input supplies one, which keeps an unfilled counter distinguishable from one that
            // was set to an empty string.
            ComponentCounter = "?";
            ComponentUnique = "";
            ComponentType = "";
            ComponentFunction = "";
            ComponentInstallation = "";
            ComponentTechnical = "";
            ComponentLevel = "";
            ComponentRoom = "";
            ComponentSegment = "";
            ComponentEngraved = "";
            ComponentSymbol = "";
            ComponentMark = "";
            ComponentGroupKey = "";
            ComponentGroupName = "";
            ComponentMediumKey = "";
            ComponentMediumName = "";
            ComponentFx1 = "";
            ComponentFx2 = "";
            ComponentFx3 = "";
            ComponentFx4 = "";
            ComponentFx5 = "";
            ComponentModulCpu = "";
            ComponentCpukey = "";
            ComponentCpudescription = "";
            ComponentSystemname = "";
            ComponentSystemdescription = "";
            ComponentSystemkey = "";
            ComponentSystemmacro = "";
            ComponentInstallationkey = "";
            ComponentInstallationdescription = "";
            ComponentTradekey = "";
            ComponentTradedescription = "";
            ComponentTypekey = "";
            ComponentTypedescription = "";
            ComponentFunctionGroup = "";
            ComponentTemplate = "";
            ComponentMacro = "";

            // Datapoint Indices
            DatapointUid = "";
            // The datapoint, wire and interface groups below all start empty, so an index that
            // never receives such an element still returns strings for them.
            DatapointName = "";
            DatapointDescription = "";
            DatapointKey = "";
            DatapointCounter = "";
            DatapointUnique = "";
            DatapointType = "";
            DatapointProtocol = "";
            DatapointSignal = "";
            DatapointScale = "";
            DatapointUnit = "";
            DatapointLvb = "";
            DatapointExtra = "";
            DatapointFunction = "";
            DatapointFunctionS = "";
            DatapointFunctionL = "";
            DatapointMacro = "";
            DatapointVdi = "";
            DatapointVdiComment = "";
            DatapointFx1 = "";
            DatapointFx2 = "";
            DatapointFx3 = "";
            DatapointFx4 = "";
            DatapointFx5 = "";
            DatapointNote = "";
            DatapointComment = "";
            DatapointOption = "";

            // Wire Indices
            WireUid = "";
            WireKey = "";
            WireCounter = "";
            WireFunction = "";
            WireTrade= "";
            WireType = "";
            WireGauge = "";
            WireNote = "";
            WireComment = "";

            // Interface Indices
            InterfaceUid = "";
            InterfaceKey = "";
            InterfaceCounter = "";
            InterfaceType = "";
            InterfaceProtocol = "";
            InterfaceAlias = "";
            InterfaceNote = "";
            InterfaceComment = "";

            //Loop Device Indices
            LoopKey = "";
            // The inputs that set only key and counter (the motor, pin and cable ones) leave
            // LoopSymbol and LoopFunctionGroup at these empty values on a fresh instance.
            LoopCounter = "";
            LoopSymbol = "";
            LoopFunctionGroup = "";
        }

        /// <summary>
        /// Creates a deep copy of the current RefKeyIndex instance.
        /// </summary>
        /// <returns>A new RefKeyIndex with identical values</returns>
        public RefKeyIndex Clone()
        {
            // The new instance first runs InitializeDefaults through the constructor, and the
            // initializer then overwrites each property with this instance's value. Strings are
            // immutable, so sharing the references is enough: later Input calls on either copy
            // leave the other unchanged. Any property added to the class must also be added here
            // and in InitializeDefaults, or the clone would keep the default instead of the copied
            // value.
            RefKeyIndex clone = new RefKeyIndex()
            {
                // Page Indices
                PageName = PageName,
                PageDescription = PageDescription,
                PageKey = PageKey,
                PagePage = PagePage,
                PagePages = PagePages,
                PageSystemPage = PageSystemPage,
                PageSystemPages= PageSystemPages,
                PageProjectKey = PageProjectKey,
                PageProjectName = PageProjectName,
                PageProjectDescription = PageProjectDescription,
                PagePropertyKey = PagePropertyKey,
                PagePropertyDescription = PagePropertyDescription,
                PageBuildingKey = PageBuildingKey,
                PageBuildingDescription = PageBuildingDescription,
                PageLocationKey = PageLocationKey,
                PageLocationDescription = PageLocationDescription,
                PageCpuKey = PageCpuKey,
                PageCpuDescription = PageCpuDescription,
                PageAspKey = PageAspKey,
                PageAspName = PageAspName,
                PageAspDescription = PageAspDescription,
                PageSystemKey = PageSystemKey,
                PageSystemName = PageSystemName,
                PageSystemDescription = PageSystemDescription,
                PageSystemMacro = PageSystemMacro,
                PageInstallationKey = PageInstallationKey,
                PageInstallationDescription = PageInstallationDescription,
                PageTradeKey = PageTradeKey,
                PageTradeDescription = PageTradeDescription,
                PageTypeKey = PageTypeKey,
                PageTypeDescription = PageTypeDescription,
                PageFunctionGroup = PageFunctionGroup,
                PageLevel = PageLevel,
                PageRoom = PageRoom,
                PageWireStart = PageWireStart,
                // Component Indices
                ComponentUid = ComponentUid,
                ComponentName = ComponentName,
                ComponentDescription = ComponentDescription,
                ComponentKey = ComponentKey,
                ComponentCounter = ComponentCounter,
                ComponentUnique = ComponentUnique,
                ComponentType = ComponentType,
                ComponentFunction = ComponentFunction,
                ComponentInstallation = ComponentInstallation,
                ComponentTechnical = ComponentTechnical,
                ComponentLevel = ComponentLevel,
                ComponentRoom = ComponentRoom,
                ComponentSegment = ComponentSegment,
                ComponentEngraved = ComponentEngraved,
                ComponentSymbol = ComponentSymbol,
                ComponentMark = ComponentMark,
                ComponentGroupKey = ComponentGroupKey,
                ComponentGroupName = ComponentGroupName,
                ComponentMediumKey = ComponentMediumKey,
                ComponentMediumName = ComponentMediumName,
                ComponentFx1 = ComponentFx1,
                ComponentFx2 = ComponentFx2,
                ComponentFx3 = ComponentFx3,
                ComponentFx4 = ComponentFx4,
                ComponentFx5 = ComponentFx5,
                ComponentModulCpu = ComponentModulCpu,
                ComponentCpukey = ComponentCpukey,
                ComponentCpudescription = ComponentCpudescription,
                ComponentSystemname = ComponentSystemname,
                ComponentSystemdescription = ComponentSystemdescription,
                ComponentSystemkey = ComponentSystemkey,
                ComponentSystemmacro = ComponentSystemmacro,
                ComponentInstallationkey = ComponentInstallationkey,
                ComponentInstallationdescription = ComponentInstallationdescription,
                ComponentTradekey = ComponentTradekey,
                ComponentTradedescription = ComponentTradedescription,
                ComponentTypekey = ComponentTypekey,
                ComponentTypedescription = ComponentTypedescription,
                ComponentFunctionGroup = ComponentFunctionGroup,
                ComponentTemplate = ComponentTemplate,
                ComponentMacro = ComponentMacro,
                // Datapoint Indices
                DatapointUid = DatapointUid,
                DatapointName = DatapointName,
                DatapointDescription = DatapointDescription,
                DatapointKey = DatapointKey,
                DatapointCounter = DatapointCounter,
                DatapointUnique = DatapointUnique,
                DatapointType = DatapointType,
                DatapointProtocol = DatapointProtocol,
                DatapointSignal = DatapointSignal,
                DatapointScale = DatapointScale,
                DatapointUnit = DatapointUnit,
                DatapointLvb = DatapointLvb,
                DatapointExtra = DatapointExtra,
                DatapointFunction = DatapointFunction,
                DatapointFunctionS = DatapointFunctionS,
                DatapointFunctionL = DatapointFunctionL,
                DatapointMacro = DatapointMacro,
                DatapointVdi = DatapointVdi,
                DatapointVdiComment = DatapointVdiComment,
                DatapointFx1 = DatapointFx1,
                DatapointFx2 = DatapointFx2,
                DatapointFx3 = DatapointFx3,
                DatapointFx4 = DatapointFx4,
                DatapointFx5 = DatapointFx5,
                DatapointNote = DatapointNote,
                DatapointComment = DatapointComment,
                DatapointOption = DatapointOption,
                // Wire Indices
                WireUid = WireUid,
                WireKey = WireKey,
                WireCounter = WireCounter,
                WireFunction = WireFunction,
                WireTrade = WireTrade,
                WireType = WireType,
                WireGauge = WireGauge,
                WireNote = WireNote,
                WireComment = WireComment,
                // Interface Indices
                InterfaceUid = InterfaceUid,
                InterfaceKey = InterfaceKey,
                InterfaceCounter = InterfaceCounter,
                InterfaceType = InterfaceType,
                InterfaceProtocol = InterfaceProtocol,
                InterfaceAlias = InterfaceAlias,
                InterfaceNote = InterfaceNote,
                InterfaceComment = InterfaceComment,
                // Loop Device Indices
                LoopKey = LoopKey,
                LoopCounter = LoopCounter,
                LoopSymbol = LoopSymbol,
                LoopFunctionGroup = LoopFunctionGroup,
            };

            return clone;
        }

        // ==================== PAGE INDICES ====================
        public string PageName { get; set; }
        public string PageDescription { get; set; }
        public string PageKey { get; set; }
        public string PagePage { get; set; }
        public string PagePages { get; set; }
        /// <summary>
        /// Filled from the page's SystemPage, not from a source property that carries the Page
        /// prefix.
        /// </summary>
        public string PageSystemPage { get; set; }
        public string PageSystemPages { get; set; }
        public string PageProjectKey { get; set; }
        public string PageProjectName { get; set; }
        public string PageProjectDescription { get; set; }
        public string PagePropertyKey { get; set; }
        public string PagePropertyDescription { get; set; }
        public string PageBuildingKey { get; set; }
        public string PageBuildingDescription { get; set; }
        public string PageLocationKey { get; set; }
        public string PageLocationDescription { get; set; }
        public string PageCpuKey { get; set; }
        public string PageCpuDescription { get; set; }
        public string PageAspKey { get; set; }
        public string PageAspName { get; set; }
        public string PageAspDescription { get; set; }
        public string PageSystemKey { get; set; }
        public string PageSystemName { get; set; }
        public string PageSystemDescription { get; set; }
        public string PageSystemMacro { get; set; }
        public string PageInstallationKey { get; set; }
        public string PageInstallationDescription { get; set; }
        public string PageTradeKey { get; set; }
        public string PageTradeDescription { get; set; }
        public string PageTypeKey { get; set; }
        public string PageTypeDescription { get; set; }
        public string PageFunctionGroup { get; set; }
        public string PageLevel { get; set; }
        public string PageRoom { get; set; }
        public string PageWireStart { get; set; }

        // ==================== COMPONENT INDICES ====================
        public string ComponentUid { get; set; }
        public string ComponentName { get; set; }
        public string ComponentDescription { get; set; }
        public string ComponentKey { get; set; }
        /// <summary>
        /// Defaults to "?" rather than empty, and is written by both InputComponent overloads.
        /// </summary>
        public string ComponentCounter { get; set; }
        public string ComponentUnique { get; set; }
        public string ComponentType { get; set; }
        public string ComponentFunction { get; set; }
        public string ComponentInstallation { get; set; }
        public string ComponentTechnical { get; set; }
        public string ComponentLevel { get; set; }
        public string ComponentRoom { get; set; }
        public string ComponentSegment { get; set; }
        public string ComponentEngraved { get; set; }
        public string ComponentSymbol { get; set; }
        public string ComponentMark { get; set; }
        public string ComponentGroupKey { get; set; }
        public string ComponentGroupName { get; set; }
        public string ComponentMediumKey { get; set; }
        public string ComponentMediumName { get; set; }
        public string ComponentFx1 { get; set; }
        public string ComponentFx2 { get; set; }
        public string ComponentFx3 { get; set; }
        public string ComponentFx4 { get; set; }
        public string ComponentFx5 { get; set; }
        public string ComponentModulCpu { get; set; }
        /// <summary>
        /// ComponentCpukey through ComponentFunctionGroup are shared by both InputComponent
        /// overloads and InputDescription, so their values come from whichever of these ran last.
        /// </summary>
        public string ComponentCpukey { get; set; }
        public string ComponentCpudescription { get; set; }
        public string ComponentSystemname { get; set; }
        public string ComponentSystemdescription { get; set; }
        public string ComponentSystemkey { get; set; }
        public string ComponentSystemmacro { get; set; }
        public string ComponentInstallationkey { get; set; }
        public string ComponentInstallationdescription { get; set; }
        public string ComponentTradekey { get; set; }
        public string ComponentTradedescription { get; set; }
        public string ComponentTypekey { get; set; }
        public string ComponentTypedescription { get; set; }
        public string ComponentFunctionGroup { get; set; }
        public string ComponentTemplate { get; set; }
        public string ComponentMacro { get; set; }

        // ==================== DATAPOINT INDICES ====================
        public string DatapointUid { get; set; }
        public string DatapointName { get; set; }
        public string DatapointDescription { get; set; }
        public string DatapointKey { get; set; }
        public string DatapointCounter { get; set; }
        public string DatapointUnique { get; set; }
        public string DatapointType { get; set; }
        public string DatapointProtocol { get; set; }
        public string DatapointSignal { get; set; }
        public string DatapointScale { get; set; }
        public string DatapointUnit { get; set; }
        public string DatapointLvb { get; set; }
        public string DatapointExtra { get; set; }
        public string DatapointFunction { get; set; }
        public string DatapointFunctionS { get; set; }
        public string DatapointFunctionL { get; set; }
        public string DatapointMacro { get; set; }
        public string DatapointVdi { get; set; }
        public string DatapointVdiComment { get; set; }
        public string DatapointFx1 { get; set; }
        public string DatapointFx2 { get; set; }
        public string DatapointFx3 { get; set; }
        public string DatapointFx4 { get; set; }
        public string DatapointFx5 { get; set; }
        public string DatapointNote { get; set; }
        public string DatapointComment { get; set; }
        public string DatapointOption { get; set; }

        //==================== WIRE INDICES ====================
        public string WireUid { get; set; }
        public string WireKey { get; set; }
        public string WireCounter { get; set; }
        public string WireFunction { get; set; }
        public string WireTrade { get; set; }
        public string WireType { get; set; }
        public string WireGauge { get; set; }
        public string WireNote { get; set; }
        public string WireComment { get; set; }

        // ==================== INTERFACE INDICES ====================
        public string InterfaceUid { get; set; }
        public string InterfaceKey { get; set; }
        public string InterfaceCounter { get; set; }
        public string InterfaceType { get; set; }
        public string InterfaceProtocol { get; set; }
        public string InterfaceAlias { get; set; }
        public string InterfaceNote { get; set; }
        public string InterfaceComment { get; set; }

        // ==================== LOOP DEVICE INDICES ====================
        public string LoopKey { get; set; }
        /// <summary>
        /// LoopKey and LoopCounter are written by every loop, motor, pin and cable input.
        /// LoopSymbol is written only by inputs whose source has a symbol: the device, module,
        /// component and motor ones.
        /// </summary>
        public string LoopCounter { get; set; }
        public string LoopSymbol { get; set; }
        /// <summary>
        /// The Lp and RefLp inputs write this property. The motor input, the two pin inputs and the
        /// two cable inputs that read a key and counter leave it unchanged.
        /// </summary>
        public string LoopFunctionGroup { get; set; }

    }
}
