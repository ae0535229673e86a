/*
 * Builds a text key for an item by joining parts in a configured order. Get turns the requested
 * key kind into a list of part names, either a cached list on G_CacheResources.G.xItemResourceKey
 * or one fixed part. Each part is then resolved against a RefKeyIndex: a field copied as is, a
 * page or component field chosen by the OldKeySystem parameter, or a literal character. When a
 * component, datapoint or loop key is "%", RemoveLastChar trims the separator before it. The
 * result depends on the cached lists and the parameter at the moment of the call.
 */
using BELDANOR.Cache;
using BELDANOR.References;
using System.Collections.Generic;

namespace BELDANOR.Helper
{
    public static class KeyGenerator
    {
        /// <summary>
        /// Returns "" when keyType is not a listed kind and "unknown" as soon as any part name is
        /// unrecognised. Otherwise it returns the joined part values, and an empty part list gives
        /// "". Labels are exact, case-sensitive strings, so part names stored in the cached lists
        /// must be spelled exactly as in the case labels.
        /// </summary>
        public static string Get(string keyType, RefKeyIndex keyIndex)
        {
            // Starts as a fresh empty list so the single-part cases can Add to it; the list cases
            // replace the reference with a cached list, which this method only reads.
            List<string> keys = new List<string>();

            switch (keyType)
            {
                // Layout-driven kinds take their parts and part order from the matching cached
                // list, so a key's format is set by that list.
                case "AspKey":
                    keys = G_CacheResources.G.xItemResourceKey.AspKey;
                    break;
                case "AspLabel":
                    keys = G_CacheResources.G.xItemResourceKey.AspLabel;
                    break;
                case "AspKeyPage":
                    keys = G_CacheResources.G.xItemResourceKey.AspKeyPage;
                    break;
                case "SystemKey":
                    keys = G_CacheResources.G.xItemResourceKey.SystemKey;
                    break;
                case "SystemLabel":
                    keys = G_CacheResources.G.xItemResourceKey.SystemLabel;
                    break;
                case "SystemKeyPage":
                    keys = G_CacheResources.G.xItemResourceKey.SystemKeyPage;
                    break;
                case "SystemLabelPage":
                    keys = G_CacheResources.G.xItemResourceKey.SystemLabelPage;
                    break;
                case "ComponentKey":
                    keys = G_CacheResources.G.xItemResourceKey.ComponentKey;
                    break;
                case "ComponentLabel":
                    keys = G_CacheResources.G.xItemResourceKey.ComponentLabel;
                    break;
                case "ComponentKeySymbol":
                    keys = G_CacheResources.G.xItemResourceKey.ComponentKeySymbol;
                    break;
                // Optional and generated kinds yield a key of exactly one part that reuses that
                // part's rules below; ComponentOptionalLevel, for example, returns just the level
                // chosen by the ComponentLevel case.
                case "ComponentOptionalLevel":
                    keys.Add("ComponentLevel");
                    break;
                case "ComponentOptionalRoom":
                    keys.Add("ComponentRoom");
                    break;
                // Each generated kind adds the part named after its prefix, so its value follows
                // the same old or new key-system choice it would get inside a layout list.
                case "ComponentGeneratedCpuKey":
                    keys.Add("CpuKey");
                    break;
                case "ComponentGeneratedCpuDescription":
                    keys.Add("CpuDescription");
                    break;
                case "ComponentGeneratedSystemName":
                    keys.Add("SystemName");
                    break;
                case "ComponentGeneratedSystemDescription":
                    keys.Add("SystemDescription");
                    break;
                // Here "SystemKey" is added as a part name, so this kind returns the resolved
                // system key alone, whereas keyType "SystemKey" above pulls a whole cached list.
                case "ComponentGeneratedSystemKey":
                    keys.Add("SystemKey");
                    break;
                case "ComponentGeneratedSystemMacro":
                    keys.Add("SystemMacro");
                    break;
                case "ComponentGeneratedInstallationKey":
                    keys.Add("InstallationKey");
                    break;
                case "ComponentGeneratedInstallationDescription":
                    keys.Add("InstallationDescription");
                    break;
                case "ComponentGeneratedTradeKey":
                    keys.Add("TradeKey");
                    break;
                case "ComponentGeneratedTradeDescription":
                    keys.Add("TradeDescription");
                    break;
                case "ComponentGeneratedTypeKey":
                    keys.Add("TypeKey");
                    break;
                case "ComponentGeneratedTypeDescription":
                    keys.Add("TypeDescription");
                    break;
                case "ComponentGeneratedFunctionGroup":
                    keys.Add("FunctionGroup");
                    break;
                // From here on, the symbol, dock, datapoint, wire, interface, modul and loop kinds
                // take cached lists again.
                case "ComponentLabelSymbol":
                    keys = G_CacheResources.G.xItemResourceKey.ComponentLabelSymbol;
                    break;
                case "ComponentKeyDock":
                    keys = G_CacheResources.G.xItemResourceKey.ComponentKeyDock;
                    break;
                case "DatapointKey":
                    keys = G_CacheResources.G.xItemResourceKey.DatapointKey;
                    break;
                case "DatapointLabel":
                    keys = G_CacheResources.G.xItemResourceKey.DatapointLabel;
                    break;
                case "DatapointKeyDock":
                    keys = G_CacheResources.G.xItemResourceKey.DatapointKeyDock;
                    break;
                case "WireKey":
                    keys = G_CacheResources.G.xItemResourceKey.WireKey;
                    break;
                case "InterfaceKey":
                    keys = G_CacheResources.G.xItemResourceKey.InterfaceKey;
                    break;
                case "ModulKey":
                    keys = G_CacheResources.G.xItemResourceKey.ModulKey;
                    break;
                case "LoopModulKey":
                    keys = G_CacheResources.G.xItemResourceKey.LoopModulKey;
                    break;
                case "LoopDeviceKey":
                    keys = G_CacheResources.G.xItemResourceKey.LoopDeviceKey;
                    break;
                case "LoopComponentKey":
                    keys = G_CacheResources.G.xItemResourceKey.LoopComponentKey;
                    break;
                case "LoopCableKey":
                    keys = G_CacheResources.G.xItemResourceKey.LoopCableKey;
                    break;
                case "LoopPinKey":
                    keys = G_CacheResources.G.xItemResourceKey.LoopPinKey;
                    break;
                // An unknown kind, null included, returns "" before any part is looked at.
                default:
                    return "";
            }

            // Parts are appended in list order with no separator added automatically, so
            // separators must appear as Char parts in the list.
            string keyValue = "";


            // Trace: parts AspKey, CharLine, ComponentKey with PageAspKey "A1" and ComponentKey
            // "B2" give "A1-B2". With ComponentKey "%", the third part empties its value and
            // strips the "-", giving "A1".
            foreach (string part in keys)
            {
                // Reset for every part, so a flag raised by one placeholder key only affects the
                // separator just before that key.
                string value = "";
                bool onlyIfKeyAvailableFlag = false;

                switch (part)
                {
                    // Page-level fields are copied unchanged; a null field appends nothing,
                    // because string concatenation treats null as empty.
                    case "AspKey":
                        value = keyIndex.PageAspKey;
                        break;
                    case "AspDescription":
                        value = keyIndex.PageAspDescription;
                        break;
                    case "AspName":
                        value = keyIndex.PageAspName;
                        break;
                    case "PropertyKey":
                        value = keyIndex.PagePropertyKey;
                        break;
                    case "PropertyDescription":
                        value = keyIndex.PagePropertyDescription;
                        break;
                    case "BuildingKey":
                        value = keyIndex.PageBuildingKey;
                        break;
                    case "BuildingDescription":
                        value = keyIndex.PageBuildingDescription;
                        break;
                    case "LocationKey":
                        value = keyIndex.PageLocationKey;
                        break;
                    case "LocationDescription":
                        value = keyIndex.PageLocationDescription;
                        break;
                    // In the old key system the page value wins unless it is "%", in which case
                    // the component value is used. In the new system the component value wins
                    // unless it is null or empty, in which case the page value is used. E.g. page
                    // "K1" and component "K7" give "K1" in old mode and "K7" in new mode. Page "%"
                    // and component "K7" give "K7" in both.
                    case "CpuKey":

                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageCpuKey != "%")
                            {
                                value = keyIndex.PageCpuKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentCpukey;
                            }
                        }
                        else
                        {
                            // In this mode a page value of "%" is passed through as text when the
                            // component value is empty.
                            if ((string.IsNullOrEmpty(keyIndex.ComponentCpukey)))
                            {
                                value = keyIndex.PageCpuKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentCpukey;
                            }
                        }

                        break;
                    // Same page or component choice as CpuKey, applied to the two description
                    // fields.
                    case "CpuDescription":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageCpuDescription != "%")
                            {
                                value = keyIndex.PageCpuDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentCpudescription;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentCpudescription)))
                            {
                                value = keyIndex.PageCpuDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentCpudescription;
                            }
                        }
                        break;
                    // Same choice as CpuKey, using the page and component system key fields.
                    case "SystemKey":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageSystemKey != "%")
                            {
                                value = keyIndex.PageSystemKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemkey;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentSystemkey)))
                            {
                                value = keyIndex.PageSystemKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemkey;
                            }
                        }
                        break;
                    // In the old mode the "%" test here, and in SystemName and SystemMacro, reads
                    // PageSystemKey. These three therefore take component values exactly when the
                    // page system key is "%". The new mode tests each component field itself.
                    case "SystemDescription":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageSystemKey != "%")
                            {
                                value = keyIndex.PageSystemDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemdescription;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentSystemdescription)))
                            {
                                value = keyIndex.PageSystemDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemdescription;
                            }
                        }
                        break;
                    // Uses the same rule as SystemDescription, paired with the system name fields.
                    case "SystemName":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageSystemKey != "%")
                            {
                                value = keyIndex.PageSystemName;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemname;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentSystemname)))
                            {
                                value = keyIndex.PageSystemName;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemname;
                            }
                        }
                        break;

                    // Uses the same rule as SystemDescription, paired with the system macro
                    // fields.
                    case "SystemMacro":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageSystemKey != "%")
                            {
                                value = keyIndex.PageSystemMacro;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemmacro;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentSystemmacro)))
                            {
                                value = keyIndex.PageSystemMacro;
                            }
                            else
                            {
                                value = keyIndex.ComponentSystemmacro;
                            }
                        }
                        break;

                    // Installation, trade and type parts repeat the CpuKey pattern with their own
                    // page and component fields.
                    case "InstallationKey":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageInstallationKey != "%")
                            {
                                value = keyIndex.PageInstallationKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentInstallationkey;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentInstallationkey)))
                            {
                                value = keyIndex.PageInstallationKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentInstallationkey;
                            }
                        }
                        break;
                    case "InstallationDescription":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageInstallationDescription != "%")
                            {
                                value = keyIndex.PageInstallationDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentInstallationdescription;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentInstallationdescription)))
                            {
                                value = keyIndex.PageInstallationDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentInstallationdescription;
                            }
                        }
                        break;

                    case "TradeKey":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageTradeKey != "%")
                            {
                                value = keyIndex.PageTradeKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentTradekey;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentTradekey)))
                            {
                                value = keyIndex.PageTradeKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentTradekey;
                            }
                        }
                        break;
                    case "TradeDescription":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageTradeDescription != "%")
                            {
                                value = keyIndex.PageTradeDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentTradedescription;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentTradedescription)))
                            {
                                value = keyIndex.PageTradeDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentTradedescription;
                            }
                        }
                        break;

                    case "TypeKey":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageTypeKey != "%")
                            {
                                value = keyIndex.PageTypeKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentTypekey;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentTypekey)))
                            {
                                value = keyIndex.PageTypeKey;
                            }
                            else
                            {
                                value = keyIndex.ComponentTypekey;
                            }
                        }
                        break;
                    case "TypeDescription":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageTypeDescription != "%")
                            {
                                value = keyIndex.PageTypeDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentTypedescription;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentTypedescription)))
                            {
                                value = keyIndex.PageTypeDescription;
                            }
                            else
                            {
                                value = keyIndex.ComponentTypedescription;
                            }
                        }
                        break;
                    // New mode has a three-step fallback: component group, then loop group, then
                    // page group, each skipped when null or empty. E.g. component "", loop "L3"
                    // and page "P1" give "L3". The old mode never reads the loop group.
                    case "FunctionGroup":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (keyIndex.PageFunctionGroup != "%")
                            {
                                value = keyIndex.PageFunctionGroup;
                            }
                            else
                            {
                                value = keyIndex.ComponentFunctionGroup;
                            }
                        }
                        else
                        {
                            if ((string.IsNullOrEmpty(keyIndex.ComponentFunctionGroup)))
                            {
                                if ((string.IsNullOrEmpty(keyIndex.LoopFunctionGroup)))
                                {
                                    value = keyIndex.PageFunctionGroup;
                                }
                                else
                                {
                                    value = keyIndex.LoopFunctionGroup;
                                }
                            }
                            else
                            {
                                value = keyIndex.ComponentFunctionGroup;
                            }
                        }
                        break;
                    // A "%" component key means no key. The value becomes empty, and the flag
                    // makes the loop drop one trailing separator from what is built so far. Other
                    // values, empty ones included, are appended as they are, so an empty key
                    // leaves the separator in place.
                    case "ComponentKey":
                        if (keyIndex.ComponentKey != "%")
                        {
                            value = keyIndex.ComponentKey;
                        }
                        else
                        {
                            value = "";
                            onlyIfKeyAvailableFlag = true;
                        }
                        break;
                    // Plain component fields are copied without any page fallback.
                    case "ComponentCounter":
                        value = keyIndex.ComponentCounter;
                        break;
                    case "ComponentUnique":
                        value = keyIndex.ComponentUnique;
                        break;
                    case "ComponentType":
                        value = keyIndex.ComponentType;
                        break;
                    case "ComponentFunction":
                        value = keyIndex.ComponentFunction;
                        break;
                    case "ComponentInstallation":
                        value = keyIndex.ComponentInstallation;
                        break;
                    case "ComponentTechnical":
                        value = keyIndex.ComponentTechnical;
                        break;
                    // Old mode takes the page level only when it is neither empty nor "%",
                    // otherwise the component level. New mode takes the component level when it is
                    // non-empty, otherwise the page level. E.g. page "" and component "03" give
                    // "03" in both modes. Page "02" and component "03" give "02" in old mode and
                    // "03" in new mode.
                    case "ComponentLevel":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (!string.IsNullOrEmpty(keyIndex.PageLevel) && keyIndex.PageLevel != "%")
                            {
                                value = keyIndex.PageLevel;
                            }
                            else
                            {
                                value = keyIndex.ComponentLevel;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(keyIndex.ComponentLevel))
                            {
                                value = keyIndex.ComponentLevel;
                            }
                            else
                            {
                                value = keyIndex.PageLevel;
                            }
                        }
                        break;
                    // Room follows the same rules as level, using the page and component room
                    // fields.
                    case "ComponentRoom":
                        if (G_CacheResources.G.xItemResourceParameter.OldKeySystem)
                        {
                            if (!string.IsNullOrEmpty(keyIndex.PageRoom) && keyIndex.PageRoom != "%")
                            {
                                value = keyIndex.PageRoom;
                            }
                            else
                            {
                                value = keyIndex.ComponentRoom;
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(keyIndex.ComponentRoom))
                            {
                                value = keyIndex.ComponentRoom;
                            }
                            else
                            {
                                value = keyIndex.PageRoom;
                            }
                        }
                        break;
                    // Segment, engraved, group, medium, symbol, macro, Fx and modul CPU values
                    // come straight from the component fields.
                    case "ComponentSegment":
                        value = keyIndex.ComponentSegment;
                        break;
                    case "ComponentEngraved":
                        value = keyIndex.ComponentEngraved;
                        break;
                    case "ComponentGroupKey":
                        value = keyIndex.ComponentGroupKey;
                        break;
                    case "ComponentGroupName":
                        value = keyIndex.ComponentGroupName;
                        break;
                    case "ComponentMediumKey":
                        value = keyIndex.ComponentMediumKey;
                        break;
                    case "ComponentMediumName":
                        value = keyIndex.ComponentMediumName;
                        break;
                    case "ComponentSymbol":
                        value = keyIndex.ComponentSymbol;
                        break;
                    case "ComponentMacro":
                        value = keyIndex.ComponentMacro;
                        break;
                    case "ComponentFx1":
                        value = keyIndex.ComponentFx1;
                        break;
                    case "ComponentFx2":
                        value = keyIndex.ComponentFx2;
                        break;
                    case "ComponentFx3":
                        value = keyIndex.ComponentFx3;
                        break;
                    case "ComponentFx4":
                        value = keyIndex.ComponentFx4;
                        break;
                    case "ComponentFx5":
                        value = keyIndex.ComponentFx5;
                        break;
                    case "ComponentModulCpu":
                        value = keyIndex.ComponentModulCpu;
                        break;
                    // Datapoint fields are copied directly; DatapointKey is the only datapoint
                    // part with placeholder handling.
                    case "DatapointProtocol":
                        value = keyIndex.DatapointProtocol;
                        break;
                    // Same placeholder rule as ComponentKey: "%" yields nothing and trims the
                    // separator before it.
                    case "DatapointKey":
                        if (keyIndex.DatapointKey != "%")
                        {
                            value = keyIndex.DatapointKey;
                        }
                        else
                        {
                            value = "";
                            onlyIfKeyAvailableFlag = true;
                        }
                        break;
                    case "DatapointCounter":
                        value = keyIndex.DatapointCounter;
                        break;
                    case "DatapointUnique":
                        value = keyIndex.DatapointUnique;
                        break;
                    case "DatapointType":
                        value = keyIndex.DatapointType;
                        break;
                    case "DatapointSignal":
                        value = keyIndex.DatapointSignal;
                        break;
                    case "DatapointScale":
                        value = keyIndex.DatapointScale;
                        break;
                    case "DatapointUnit":
                        value = keyIndex.DatapointUnit;
                        break;
                    case "DatapointLvb":
                        value = keyIndex.DatapointLvb;
                        break;
                    case "DatapointExtra":
                        value = keyIndex.DatapointExtra;
                        break;
                    case "DatapointFunction":
                        value = keyIndex.DatapointFunction;
                        break;
                    case "DatapointFunctionS":
                        value = keyIndex.DatapointFunctionS;
                        break;
                    case "DatapointFunctionL":
                        value = keyIndex.DatapointFunctionL;
                        break;
                    case "DatapointMacro":
                        value = keyIndex.DatapointMacro;
                        break;
                    case "DatapointVdi":
                        value = keyIndex.DatapointVdi;
                        break;
                    case "DatapointVdiComment":
                        value = keyIndex.DatapointVdiComment;
                        break;
                    case "DatapointNote":
                        value = keyIndex.DatapointNote;
                        break;
                    case "DatapointComment":
                        value = keyIndex.DatapointComment;
                        break;
                    case "DatapointOption":
                        value = keyIndex.DatapointOption;
                        break;
                    case "DatapointFx1":
                        value = keyIndex.DatapointFx1;
                        break;
                    case "DatapointFx2":
                        value = keyIndex.DatapointFx2;
                        break;
                    case "DatapointFx3":
                        value = keyIndex.DatapointFx3;
                        break;
                    case "DatapointFx4":
                        value = keyIndex.DatapointFx4;
                        break;
                    case "DatapointFx5":
                        value = keyIndex.DatapointFx5;
                        break;
                    // Wire parts, WireKey included, are copied as stored, so a "%" in them ends up
                    // literally in the key.
                    case "WireKey":
                        value = keyIndex.WireKey;
                        break;
                    case "WireCounter":
                        value = keyIndex.WireCounter;
                        break;
                    case "WireFunction":
                        value = keyIndex.WireFunction;
                        break;
                    case "WireTrade":
                        value = keyIndex.WireTrade;
                        break;
                    case "WireType":
                        value = keyIndex.WireType;
                        break;
                    case "WireGauge":
                        value = keyIndex.WireGauge;
                        break;
                    case "WireNote":
                        value = keyIndex.WireNote;
                        break;
                    case "WireComment":
                        value = keyIndex.WireComment;
                        break;
                    // Interface fields, InterfaceKey included, are also copied straight through
                    // with no placeholder handling.
                    case "InterfaceKey":
                        value = keyIndex.InterfaceKey;
                        break;
                    case "InterfaceCounter":
                        value = keyIndex.InterfaceCounter;
                        break;
                    case "InterfaceType":
                        value = keyIndex.InterfaceType;
                        break;
                    case "InterfaceProtocol":
                        value = keyIndex.InterfaceProtocol;
                        break;
                    case "InterfaceAlias":
                        value = keyIndex.InterfaceAlias;
                        break;
                    case "InterfaceNote":
                        value = keyIndex.InterfaceNote;
                        break;
                    case "InterfaceComment":
                        value = keyIndex.InterfaceComment;
                        break;
                    // LoopKey uses the same "%" rule as the component and datapoint keys.
                    case "LoopKey":
                        if (keyIndex.LoopKey != "%")
                        {
                            value = keyIndex.LoopKey;
                        }
                        else
                        {
                            value = "";
                            onlyIfKeyAvailableFlag = true;
                        }
                        break;
                    case "LoopCounter":
                        value = keyIndex.LoopCounter;
                        break;
                    case "LoopSymbol":
                        value = keyIndex.LoopSymbol;
                        break;
                    // Char parts insert a fixed literal. A "%" inserted here is plain text and
                    // does not set the flag, which only the three key fields raise.
                    case "CharLine":
                        value = "-";
                        break;
                    case "CharUnderline":
                        value = "_";
                        break;
                    case "CharSlash":
                        value = "/";
                        break;
                    case "CharPrecent":
                        value = "%";
                        break;
                    case "CharHastag":
                        value = "#";
                        break;
                    case "CharSpace":
                        value = " ";
                        break;
                    case "CharPipe":
                        value = "|";
                        break;
                    case "CharEqual":
                        value = "=";
                        break;
                    case "CharPlus":
                        value = "+";
                        break;
                    case "CharWave":
                        value = "~";
                        break;
                    case "CharAnd":
                        value = "&";
                        break;
                    case "CharPoint":
                        value = ".";
                        break;
                    case "CharSingleQuote":
                        value = "'";
                        break;
                    case "CharColon":
                        value = ":";
                        break;
                    case "CharDegree":
                        value = "°";
                        break;
                    case "CharMoreThan":
                        value = ">";
                        break;
                    case "CharLessThan":
                        value = "<";
                        break;
                    case "CharRoundBracketOpen":
                        value = "(";
                        break;
                    case "CharRoundBracketClose":
                        value = ")";
                        break;
                    case "CharSquareBracketOpen":
                        value = "[";
                        break;
                    case "CharSquareBracketClose":
                        value = "]";
                        break;
                    case "CharCurlyBracketOpen":
                        value = "{";
                        break;
                    case "CharCurlyBracketClose":
                        value = "}";
                        break;
                    // Any unrecognised part name aborts the whole key and returns "unknown",
                    // dropping what was already built.
                    default:
                        return "unknown";
                }

                // Trimming runs before the empty value is appended, so it removes the separator
                // that preceded the placeholder key; at most one character goes, e.g. "A1--"
                // becomes "A1-".
                if (onlyIfKeyAvailableFlag)
                {
                    keyValue = RemoveLastChar(keyValue);
                }
                // A null value adds nothing, so a missing field leaves the key unchanged apart
                // from the separators around it.
                keyValue += value;
            }

            // Separators stay even when the fields beside them are empty, unless a "%" key
            // triggered trimming. E.g. an empty component key between two dashes yields "A1--".
            return keyValue;
        }

        /// <summary>
        /// Drops the last character only if it is in the listed set. ":", "°", "&lt;", "&gt;" and
        /// the brackets are kept, e.g. "A1(" stays unchanged.
        /// </summary>
        static string RemoveLastChar(string _input)
        {
            try
            {
                string output = _input;
                // On an empty string this index is -1 and throws; the catch returns the input, so
                // a placeholder key as the first part just yields "".
                string lastChar = _input[_input.Length - 1].ToString();
                if (lastChar == "-" || lastChar == "_" || lastChar == "." || lastChar == "/" || lastChar == "%" || lastChar == " " ||
                    lastChar == "|" || lastChar == "=" || lastChar == "+" || lastChar == "#" || lastChar == "*" || lastChar == "&" || lastChar == "'")
                {
                    output = _input.Remove(_input.Length - 1);
                }
                return output;
            }
            catch
            {
                return _input;
            }
        }
    }
}
