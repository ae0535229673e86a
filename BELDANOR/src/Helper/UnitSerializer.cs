using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Stores Units as "0" = m, "1" = mm, "2" = cm.
    /// </summary>
    public class UnitSerializer
    {
        public static string Serialize(Units unit)
        {
            switch(unit)
            {
                case Units.m:
                    return "0";
                case Units.mm:
                    return "1";
                case Units.cm:
                    return "2";
                // An unknown unit is written as "0" (m).
                default:
                    return "0";
            }
        }

        public static Units Deserialize(string unit)
        {
            switch(unit)
            {
                case "0":
                    return Units.m;
                case "1":
                    return Units.mm;
                case "2":
                    return Units.cm;
                // Unknown text reads as mm, not m, so writing an unknown unit and reading it back
                // gives mm.
                default:
                    return Units.mm;
            }
        }
    }
}
