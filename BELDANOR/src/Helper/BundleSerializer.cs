using BELDANOR.Enums;


namespace BELDANOR.Helper
{
    public class BundleSerializer
    {
        /// <summary>
        /// Codes are persisted text, so each enum member must keep its digit; unmatched values map
        /// to "0", the same as building.
        /// </summary>
        public static string Serialize(Bundle type)
        {
            if (type == Bundle.building) return "0";
            if (type == Bundle.office) return "1";
            if (type == Bundle.school) return "2";
            if (type == Bundle.government) return "3";
            if (type == Bundle.house) return "4";
            if (type == Bundle.industry) return "5";
            if (type == Bundle.court) return "6";
            if (type == Bundle.floor) return "7";
            if (type == Bundle.block) return "8";

            return "0";
        }
        /// <summary>
        /// Unknown or null text becomes building, so bad input is indistinguishable from a real
        /// "0".
        /// </summary>
        public static Bundle Deserialize(string type)
        {
            if (type == "0") return Bundle.building;
            if (type == "1") return Bundle.office;
            if (type == "2") return Bundle.school;
            if (type == "3") return Bundle.government;
            if (type == "4") return Bundle.house;
            if (type == "5") return Bundle.industry;
            if (type == "6") return Bundle.court;
            if (type == "7") return Bundle.floor;
            if (type == "8") return Bundle.block;

            return Bundle.building;
        }
    }
}
