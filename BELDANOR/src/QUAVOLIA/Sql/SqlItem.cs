/*
 * Holds one item of type xItem as plain settable data: two Guid ids Pid and Uid, a Name, a
 * Description, sixty-one generic string slots X00 to X60 and a SubItems list of the same type, so
 * instances can nest into a tree of any depth. The constructor runs InitializeDefaults, which
 * gives every member a neutral starting value. A new instance can have its strings read and its
 * SubItems iterated without null checks; what each X slot holds is left to the code that fills it.
 */
using System;
using System.Collections.Generic;
using BELDANOR.Enums;

namespace BELDANOR.Sql
{
    public partial class SqlItem
    {
        /// <summary>
        /// Every construction goes through InitializeDefaults, so a new property needs its default
        /// added there too, or a reference-typed one starts as null.
        /// </summary>
        public SqlItem() {
            InitializeDefaults();
        }

        private void InitializeDefaults()
        {
            // For the enum xItem, default is the value whose underlying number is zero, whether or
            // not a named member has that value.
            Type = default;

            Pid = Guid.Empty;

            // Unlike the string Uid of SqlComponent, both ids here are Guids, and every new item
            // starts with both set to Guid.Empty, so two fresh items cannot be told apart by id.
            Uid = Guid.Empty;

            Name = "";

            Description = "";

            // The X slots run from X00 to X60, which makes sixty-one slots, and each one starts as
            // an empty string rather than null.
            X00 = "";

            X01 = "";

            X02 = "";

            X03 = "";

            X04 = "";

            X05 = "";

            X06 = "";

            X07 = "";

            X08 = "";

            X09 = "";

            X10 = "";

            X11 = "";

            X12 = "";

            X13 = "";

            X14 = "";

            X15 = "";

            X16 = "";

            X17 = "";

            X18 = "";

            X19 = "";

            X20 = "";

            X21 = "";

            X22 = "";

            X23 = "";

            X24 = "";

            X25 = "";

            X26 = "";

            X27 = "";

            X28 = "";

            X29 = "";

            X30 = "";

            X31 = "";

            X32 = "";

            X33 = "";

            X34 = "";

            X35 = "";

            X36 = "";

            X37 = "";

            X38 = "";

            X39 = "";

            X40 = "";

            X41 = "";

            X42 = "";

            X43 = "";

            X44 = "";

            X45 = "";

            X46 = "";

            X47 = "";

            X48 = "";

            X49 = "";

            X50 = "";

            X50 = "";

            X51 = "";

            X52 = "";

            X53 = "";

            X54 = "";

            X55 = "";

            X56 = "";

            X57 = "";

            X58 = "";

            X59 = "";

            X60 = "";

            // The list is created per instance, so children added to one item never show up in
            // another item's SubItems.
            SubItems = new List<SqlItem>();
        }

        /// <summary>
        /// Type is the only property that is not a string, Guid or list; its enum comes from
        /// BELDANOR.Enums.
        /// </summary>
        public xItem Type { get; set; }
        public Guid Pid { get; set; }
        public Guid Uid { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string X00 { get; set; }
        public string X01 { get; set; }
        public string X02 { get; set; }
        public string X03 { get; set; }
        public string X04 { get; set; }
        public string X05 { get; set; }
        public string X06 { get; set; }
        public string X07 { get; set; }
        public string X08 { get; set; }
        public string X09 { get; set; }
        public string X10 { get; set; }
        public string X11 { get; set; }
        public string X12 { get; set; }
        public string X13 { get; set; }
        public string X14 { get; set; }
        public string X15 { get; set; }
        public string X16 { get; set; }
        public string X17 { get; set; }
        public string X18 { get; set; }
        public string X19 { get; set; }
        public string X20 { get; set; }
        public string X21 { get; set; }
        public string X22 { get; set; }
        public string X23 { get; set; }
        public string X24 { get; set; }
        public string X25 { get; set; }
        public string X26 { get; set; }
        public string X27 { get; set; }
        public string X28 { get; set; }
        public string X29 { get; set; }
        public string X30 { get; set; }
        public string X31 { get; set; }
        public string X32 { get; set; }
        public string X33 { get; set; }
        public string X34 { get; set; }
        public string X35 { get; set; }
        public string X36 { get; set; }
        public string X37 { get; set; }
        public string X38 { get; set; }
        public string X39 { get; set; }
        public string X40 { get; set; }
        public string X41 { get; set; }
        public string X42 { get; set; }
        public string X43 { get; set; }
        public string X44 { get; set; }
        public string X45 { get; set; }
        public string X46 { get; set; }
        public string X47 { get; set; }
        public string X48 { get; set; }
        public string X49 { get; set; }
        public string X50 { get; set; }
        public string X51 { get; set; }
        public string X52 { get; set; }
        public string X53 { get; set; }
        public string X54 { get; set; }
        public string X55 { get; set; }
        public string X56 { get; set; }
        public string X57 { get; set; }
        public string X58 { get; set; }
        public string X59 { get; set; }
        public string X60 { get; set; }
        public List<SqlItem> SubItems { get; set; }
    }
}
