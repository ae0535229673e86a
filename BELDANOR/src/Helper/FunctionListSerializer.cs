/*
 * Converts two enums, the function list version and its Lvb setting, to and from single-digit
 * strings so they can be stored as text and read back. Each serialize/deserialize pair must use
 * the same digit for the same member. If a digit changes on one side only, saved data loads as a
 * different member.
 */
using BELDANOR.Enums;
using System.Resources;
using System.Text.Json;
using System.Windows.Controls;
using static System.Net.Mime.MediaTypeNames;

namespace BELDANOR.Helper
{
    public class FunctionlistSerializer
    {
        /// <summary>
        /// FL05 becomes "0", FL21 "1" and FL05BW "2"; any other member falls back to "0".
        /// </summary>
        public static string VersionSerialize(BELDANOR.Enums.FunctionListVersion version)
        {
            if (version == FunctionListVersion.FL05)
            {
                return "0";
            }
            else if (version == FunctionListVersion.FL21)
            {
                return "1";
            }
            else if (version == FunctionListVersion.FL05BW)
            {
                return "2";
            }

            return "0";
        }

        /// <summary>
        /// Exact, case-sensitive match on the digit; null, empty or unknown text such as "3" yields
        /// FL05.
        /// </summary>
        public static BELDANOR.Enums.FunctionListVersion VersionDeserialize(string version)
        {
            if (version == "0")
            {
                return FunctionListVersion.FL05;
            }
            else if (version == "1")
            {
                return FunctionListVersion.FL21;
            }
            else if (version == "2")
            {
                return FunctionListVersion.FL05BW;
            }

            return FunctionListVersion.FL05;
        }

        /// <summary>
        /// none becomes "0", software "1" and hardware "2"; anything else gives "0".
        /// </summary>
        public static string LvbSerialize(BELDANOR.Enums.FunctionListLvb version)
        {
            if (version == FunctionListLvb.none)
            {
                return "0";
            }
            else if (version == FunctionListLvb.software)
            {
                return "1";
            }
            else if (version == FunctionListLvb.hardware)
            {
                return "2";
            }

            return "0";
        }

        /// <summary>
        /// Unmatched text, null included, reads back as none, the same member that "0" maps to.
        /// </summary>
        public static BELDANOR.Enums.FunctionListLvb LvbDeserialize(string version)
        {
            if (version == "0")
            {
                return FunctionListLvb.none;
            }
            else if (version == "1")
            {
                return FunctionListLvb.software;
            }
            else if (version == "2")
            {
                return FunctionListLvb.hardware;
            }

            return FunctionListLvb.none;
        }

    }
}
