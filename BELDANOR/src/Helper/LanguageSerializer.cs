/*
 * Converts the Language enum to the digits "0" to "4" and back, for DE, ENG, FR, IT and ES in that
 * order. Both directions fall back to DE and "0" when nothing matches.
 */
using BELDANOR.Enums;
using System.IO.Compression;
using System.Windows.Controls;

namespace BELDANOR.Helper
{
    public static class LanguageSerializer
    {
        /// <summary>
        /// Uses separate if checks; because each one returns, the effect is the same as an else-if
        /// chain.
        /// </summary>
        public static string Serialize(BELDANOR.Enums.Language type)
        {
            if (type == Language.DE)
            {
                return "0";
            }
            if (type == Language.ENG)
            {
                return "1";
            }
            if (type == Language.FR)
            {
                return "2";
            }
            if (type == Language.IT)
            {
                return "3";
            }
            if (type == Language.ES)
            {
                return "4";
            }

            return "0";
        }

        /// <summary>
        /// Null, empty or any other text returns DE, so a stored value beyond "4" loads as DE.
        /// </summary>
        public static BELDANOR.Enums.Language Deserialize(string type)
        {
            if (type == "0")
            {
                return Language.DE;
            }
            if (type == "1")
            {
                return Language.ENG;
            }
            if (type == "2")
            {
                return Language.FR;
            }
            if (type == "3")
            {
                return Language.IT;
            }
            if (type == "4")
            {
                return Language.ES;
            }

            return Language.DE;
        }

    }
}
