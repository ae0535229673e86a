/*
 * Translates a key part's Name token (such as KEY_CPU) into a second identifier string (such as
 * CpuKey), and stores an icon, description and display text alongside it. A caller fills the
 * properties and then calls MapKeyPart, which reads only Name and, for the KEY_SYMBOL token,
 * Description. A token outside the table yields an empty string rather than an exception, so
 * callers must check for that result themselves.
 */
namespace BELDANOR.Classes
{
    public class KeyPart
    {
        public string Icon { get; set; }
        /// <summary>
        /// MapKeyPart compares this value with its tokens by exact, case-sensitive equality, so
        /// "key_cpu" or a token with surrounding spaces matches nothing.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Besides free text, MapKeyPart also reads this value when Name is KEY_SYMBOL, expecting
        /// exactly one of the listed characters.
        /// </summary>
        public string Description { get; set; }
        public string Display { get; set; }

        /// <summary>
        /// Every property starts as an empty string, so a freshly built instance maps to an empty
        /// result instead of failing on a null Name.
        /// </summary>
        public KeyPart()
        {
            Icon = "";
            Name = "";
            Description = "";
            Display = "";
        }

        /// <summary>
        /// Works as a lookup table: each recognised Name yields a fixed string, with no parsing or
        /// partial matching. A null Name matches no case in a C# string switch and also returns the
        /// empty default.
        /// </summary>
        public string MapKeyPart()
        {
            // Stays empty whenever neither switch matches, and that empty value is the only signal
            // of an unknown token.
            string returned = "";
            switch (Name)
            {
                case "KEY_ASP_NAME":
                    returned = "AspName";
                    break;
                case "KEY_ASP_DESCRIPTION":
                    returned = "AspDescription";
                    break;
                case "KEY_PROPERTY":
                    returned = "PropertyKey";
                    break;
                case "KEY_BUILDING":
                    returned = "BuildingKey";
                    break;
                case "KEY_ASP":
                    returned = "AspKey";
                    break;
                case "KEY_CPU":
                    returned = "CpuKey";
                    break;
                // Targets do not always echo the token's wording: KEY_INSTALLATION gives
                // LocationKey and KEY_ASSEMBLY gives TradeKey, so check this table instead of
                // deriving names from the token.
                case "KEY_INSTALLATION":
                    returned = "LocationKey";
                    break;
                case "KEY_ASSEMBLY":
                    returned = "TradeKey";
                    break;
                case "KEY_SYSTEM_NAME":
                    returned = "SystemName";
                    break;
                case "KEY_SYSTEM_DESCRIPTION":
                    returned = "SystemDescription";
                    break;
                case "KEY_SYSTEM":
                    returned = "SystemKey";
                    break;
                case "KEY_TYP":
                    returned = "TypeKey";
                    break;
                case "KEY_COMPONENT_SIGN":
                    returned = "ComponentKey";
                    break;
                case "KEY_COMPONENT_COUNT":
                    returned = "ComponentCounter";
                    break;
                case "KEY_COMPONENT_FUNCTION":
                    returned = "ComponentFunction";
                    break;
                case "KEY_COMPONENT_ENGRAVED":
                    returned = "ComponentEngraved";
                    break;
                case "KEY_COMPONENT_TECHNICAL":
                    returned = "ComponentTechnical";
                    break;
                case "KEY_COMPONENT_INSTALLATION":
                    returned = "ComponentInstallation";
                    break;
                case "KEY_COMPONENT_LEVEL":
                    returned = "ComponentLevel";
                    break;
                case "KEY_COMPONENT_ROOM":
                    returned = "ComponentRoom";
                    break;
                case "KEY_COMPONENT_SEGMENT":
                    returned = "ComponentSegment";
                    break;
                // The FUNCTIONPLACE token maps to ComponentMediumKey, another case where the
                // output name differs from the token.
                case "KEY_COMPONENT_FUNCTIONPLACE":
                    returned = "ComponentMediumKey";
                    break;
                case "KEY_COMPONENT_SYMBOL":
                    returned = "ComponentSymbol";
                    break;
                case "KEY_DATAPOINT_SIGN":
                    returned = "DatapointKey";
                    break;
                case "KEY_DATAPOINT_COUNTER":
                    returned = "DatapointCounter";
                    break;
                case "KEY_DATAPOINT_TYPE":
                    returned = "DatapointType";
                    break;
                case "KEY_DATAPOINT_COMMUNICATION":
                    returned = "DatapointProtocol";
                    break;
                case "KEY_DATAPOINT_LVB":
                    returned = "DatapointLvb";
                    break;
                case "KEY_DATAPOINT_SIGNAL":
                    returned = "DatapointSignal";
                    break;
                case "KEY_DATAPOINT_FUNCTION":
                    returned = "DatapointFunction";
                    break;
                // The SHORT and LONG variants get their own outputs, DatapointFunctionS and
                // DatapointFunctionL, separate from plain KEY_DATAPOINT_FUNCTION.
                case "KEY_DATAPOINT_FUNCTION_SHORT":
                    returned = "DatapointFunctionS";
                    break;
                case "KEY_DATAPOINT_FUNCTION_LONG":
                    returned = "DatapointFunctionL";
                    break;
                case "KEY_WIRE_SIGN":
                    returned = "WireKey";
                    break;
                case "KEY_WIRE_COUNTER":
                    returned = "WireCounter";
                    break;
                case "KEY_WIRE_FUNCTION":
                    returned = "WireFunction";
                    break;
                // The result here depends on Description, not on Name alone. For example, Name
                // KEY_SYMBOL with Description "/" gives CharSlash, while Description "//" or "@"
                // matches no inner case and returns the empty default.
                case "KEY_SYMBOL":
                    // Special symbols for BELDANOR
                    switch (Description) {
                        case "-":
                            returned = "CharLine";
                            break;
                        case "_":
                            returned = "CharUnderline";
                            break;
                        case ".":
                            returned = "CharPoint";
                            break;
                        case "/":
                            returned = "CharSlash";
                            break;
                        case "%":
                            returned = "CharPrecent";
                            break;
                        // Matches only a single space, so an empty Description or a run of spaces
                        // still gives the empty result.
                        case " ":
                            returned = "CharSpace";
                            break;
                        case "|":
                            returned = "CharPipe";
                            break;
                        case "=":
                            returned = "CharEqual";
                            break;
                        case "+":
                            returned = "CharPlus";
                            break;
                        case "#":
                            returned = "CharHastag";
                            break;
                        case "*":
                            returned = "CharStar";
                            break;
                        case "&":
                            returned = "CharAnd";
                            break;
                    }
                    // Ends the outer case whether or not the inner switch found a symbol.
                    break; 
            }
            // Returns either the mapped name or the empty default.
            return returned;
        }
    }
}
