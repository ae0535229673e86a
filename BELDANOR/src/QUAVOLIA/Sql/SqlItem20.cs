using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELDANOR.Sql
{
    /// <summary>
    /// Represents an item with 20 fields (X00-X20).
    /// </summary>
    public class SqlItem20
    {
        /// <summary>
        /// Every field starts non-null, so callers can read any field and add sub-items right after
        /// construction.
        /// </summary>
        public SqlItem20()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// X00 through X20 are twenty-one fields, one more than the class summary suggests, and all
        /// of them start as empty strings rather than null. Adding a property without also
        /// resetting it here leaves that property null.
        /// </summary>
        private void InitializeDefaults()
        {
            // Field 00: String value
            X00 = "";

            // Field 01: String value
            X01 = "";

            // Field 02: String value
            X02 = "";

            // Field 03: String value
            X03 = "";

            // Field 04: String value
            X04 = "";

            // Field 05: String value
            X05 = "";

            // Field 06: String value
            X06 = "";

            // Field 07: String value
            X07 = "";

            // Field 08: String value
            X08 = "";

            // Field 09: String value
            X09 = "";

            // Field 10: String value
            X10 = "";

            // Field 11: String value
            X11 = "";

            // Field 12: String value
            X12 = "";

            // Field 13: String value
            X13 = "";

            // Field 14: String value
            X14 = "";

            // Field 15: String value
            X15 = "";

            // Field 16: String value
            X16 = "";

            // Field 17: String value
            X17 = "";

            // Field 18: String value
            X18 = "";

            // Field 19: String value
            X19 = "";

            // Field 20: String value
            X20 = "";

            // Sub-Items collection
            SubItems = new List<SqlItem20>();
        }
        #region Properties
        /// <summary>
        /// The numbering starts at zero, so X20 is the twenty-first field.
        /// </summary>
        public string X00 { get; set; } // Field 00
        public string X01 { get; set; } // Field 01
        public string X02 { get; set; } // Field 02
        public string X03 { get; set; } // Field 03
        public string X04 { get; set; } // Field 04
        public string X05 { get; set; } // Field 05
        public string X06 { get; set; } // Field 06
        public string X07 { get; set; } // Field 07
        public string X08 { get; set; } // Field 08
        public string X09 { get; set; } // Field 09
        public string X10 { get; set; } // Field 10
        public string X11 { get; set; } // Field 11
        public string X12 { get; set; } // Field 12
        public string X13 { get; set; } // Field 13
        public string X14 { get; set; } // Field 14
        public string X15 { get; set; } // Field 15
        public string X16 { get; set; } // Field 16
        public string X17 { get; set; } // Field 17
        public string X18 { get; set; } // Field 18
        public string X19 { get; set; } // Field 19
        public string X20 { get; set; } // Field 20
        /// <summary>
        /// The list starts empty for each instance and can nest further SqlItem20 records to any
        /// depth. Its setter can replace it with null.
        /// </summary>
        public List<SqlItem20> SubItems { get; set; } // Sub-items
        #endregion
    }
}
