using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELDANOR.Sql
{
    /// <summary>
    /// Represents an item with 10 fields (X00-X10).
    /// </summary>
    public class SqlItem10
    {
        /// <summary>
        /// Every field starts non-null, so callers can read any field and add sub-items right after
        /// construction.
        /// </summary>
        public SqlItem10()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// X00 through X10 are eleven fields, one more than the class summary suggests, and all of
        /// them start as empty strings rather than null.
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

            // Sub-Items collection
            SubItems = new List<SqlItem10>();
        }
        #region Properties
        /// <summary>
        /// The numbering starts at zero, so X10 is the eleventh field.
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
        /// <summary>
        /// The list starts empty for each instance and can nest further SqlItem10 records to any
        /// depth. Its setter can replace it with null.
        /// </summary>
        public List<SqlItem10> SubItems { get; set; } // Sub-items
        #endregion
    }
}
