using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Stores WireNumeration as "0" to "2"; codes already stored must keep their meaning.
    /// </summary>
    public class WireNumerationHelper
    {
        public static string Serialize(WireNumeration numeration)
        {
            switch(numeration)
            {
                case WireNumeration.SystemThenComponentPosition:
                    return "0";
                case WireNumeration.WireKey:
                    return "1";
                case WireNumeration.SystemThenComponentKey:
                    return "2";
                // Unknown values are written as "0", the same code as SystemThenComponentPosition.
                default:
                    return "0";
            }
        }

        public static WireNumeration Deserialize(string style)
        {
            switch(style)
            {
                case "0":
                    return WireNumeration.SystemThenComponentPosition;
                case "1":
                    return WireNumeration.WireKey;
                case "2":
                    return WireNumeration.SystemThenComponentKey;
                // Unknown or null text reads as SystemThenComponentPosition, matching the default
                // that Serialize writes.
                default:
                    return WireNumeration.SystemThenComponentPosition;
            }
        }
    }
}
