using Newtonsoft.Json;
using System.Collections.Generic;

namespace BELDANOR.QUAVOLIA.Sql
{
    /// <summary>
    /// Represents an item with 150 fields (X00-X150).
    /// </summary>
    public class SqlItem150
    {
        /// <summary>
        /// Every field starts non-null, so callers can read any field and add sub-items right after
        /// construction.
        /// </summary>
        public SqlItem150()
        {
            InitializeDefaults();
        }

        /// <summary>
        /// X00 through X150 are 151 fields, one more than the class summary suggests, and every one
        /// of them starts as an empty string rather than null. Adding a property without also
        /// resetting it here leaves that property null while the others are empty.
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

            // Field 21: String value
            X21 = "";

            // Field 22: String value
            X22 = "";

            // Field 23: String value
            X23 = "";

            // Field 24: String value
            X24 = "";

            // Field 25: String value
            X25 = "";

            // Field 26: String value
            X26 = "";

            // Field 27: String value
            X27 = "";

            // Field 28: String value
            X28 = "";

            // Field 29: String value
            X29 = "";

            // Field 30: String value
            X30 = "";

            // Field 31: String value
            X31 = "";

            // Field 32: String value
            X32 = "";

            // Field 33: String value
            X33 = "";

            // Field 34: String value
            X34 = "";

            // Field 35: String value
            X35 = "";

            // Field 36: String value
            X36 = "";

            // Field 37: String value
            X37 = "";

            // Field 38: String value
            X38 = "";

            // Field 39: String value
            X39 = "";

            // Field 40: String value
            X40 = "";

            // Field 41: String value
            X41 = "";

            // Field 42: String value
            X42 = "";

            // Field 43: String value
            X43 = "";

            // Field 44: String value
            X44 = "";

            // Field 45: String value
            X45 = "";

            // Field 46: String value
            X46 = "";

            // Field 47: String value
            X47 = "";

            // Field 48: String value
            X48 = "";

            // Field 49: String value
            X49 = "";

            // Field 50: String value
            X50 = "";

            // Field 51: String value
            X51 = "";

            // Field 52: String value
            X52 = "";

            // Field 53: String value
            X53 = "";

            // Field 54: String value
            X54 = "";

            // Field 55: String value
            X55 = "";

            // Field 56: String value
            X56 = "";

            // Field 57: String value
            X57 = "";

            // Field 58: String value
            X58 = "";

            // Field 59: String value
            X59 = "";

            // Field 60: String value
            X60 = "";

            // Field 61: String value
            X61 = "";

            // Field 62: String value
            X62 = "";

            // Field 63: String value
            X63 = "";

            // Field 64: String value
            X64 = "";

            // Field 65: String value
            X65 = "";

            // Field 66: String value
            X66 = "";

            // Field 67: String value
            X67 = "";

            // Field 68: String value
            X68 = "";

            // Field 69: String value
            X69 = "";

            // Field 70: String value
            X70 = "";

            // Field 71: String value
            X71 = "";

            // Field 72: String value
            X72 = "";

            // Field 73: String value
            X73 = "";

            // Field 74: String value
            X74 = "";

            // Field 75: String value
            X75 = "";

            // Field 76: String value
            X76 = "";

            // Field 77: String value
            X77 = "";

            // Field 78: String value
            X78 = "";

            // Field 79: String value
            X79 = "";

            // Field 80: String value
            X80 = "";

            // Field 81: String value
            X81 = "";

            // Field 82: String value
            X82 = "";

            // Field 83: String value
            X83 = "";

            // Field 84: String value
            X84 = "";

            // Field 85: String value
            X85 = "";

            // Field 86: String value
            X86 = "";

            // Field 87: String value
            X87 = "";

            // Field 88: String value
            X88 = "";

            // Field 89: String value
            X89 = "";

            // Field 90: String value
            X90 = "";

            // Field 91: String value
            X91 = "";

            // Field 92: String value
            X92 = "";

            // Field 93: String value
            X93 = "";

            // Field 94: String value
            X94 = "";

            // Field 95: String value
            X95 = "";

            // Field 96: String value
            X96 = "";

            // Field 97: String value
            X97 = "";

            // Field 98: String value
            X98 = "";

            // Field 99: String value
            X99 = "";

            // Field 100: String value
            X100 = "";

            // Field 101: String value
            X101 = "";

            // Field 102: String value
            X102 = "";

            // Field 103: String value
            X103 = "";

            // Field 104: String value
            X104 = "";

            // Field 105: String value
            X105 = "";

            // Field 106: String value
            X106 = "";

            // Field 107: String value
            X107 = "";

            // Field 108: String value
            X108 = "";

            // Field 109: String value
            X109 = "";

            // Field 110: String value
            X110 = "";

            // Field 111: String value
            X111 = "";

            // Field 112: String value
            X112 = "";

            // Field 113: String value
            X113 = "";

            // Field 114: String value
            X114 = "";

            // Field 115: String value
            X115 = "";

            // Field 116: String value
            X116 = "";

            // Field 117: String value
            X117 = "";

            // Field 118: String value
            X118 = "";

            // Field 119: String value
            X119 = "";

            // Field 120: String value
            X120 = "";

            // Field 121: String value
            X121 = "";

            // Field 122: String value
            X122 = "";

            // Field 123: String value
            X123 = "";

            // Field 124: String value
            X124 = "";

            // Field 125: String value
            X125 = "";

            // Field 126: String value
            X126 = "";

            // Field 127: String value
            X127 = "";

            // Field 128: String value
            X128 = "";

            // Field 129: String value
            X129 = "";

            // Field 130: String value
            X130 = "";

            // Field 131: String value
            X131 = "";

            // Field 132: String value
            X132 = "";

            // Field 133: String value
            X133 = "";

            // Field 134: String value
            X134 = "";

            // Field 135: String value
            X135 = "";

            // Field 136: String value
            X136 = "";

            // Field 137: String value
            X137 = "";

            // Field 138: String value
            X138 = "";

            // Field 139: String value
            X139 = "";

            // Field 140: String value
            X140 = "";

            // Field 141: String value
            X141 = "";

            // Field 142: String value
            X142 = "";

            // Field 143: String value
            X143 = "";

            // Field 144: String value
            X144 = "";

            // Field 145: String value
            X145 = "";

            // Field 146: String value
            X146 = "";

            // Field 147: String value
            X147 = "";

            // Field 148: String value
            X148 = "";

            // Field 149: String value
            X149 = "";

            // Field 150: String value
            X150 = "";

            // Sub-Items collection
            SubItems = new List<SqlItem150>();
        }
        #region Properties
        /// <summary>
        /// The numbering starts at zero, so X150 is the 151st field. Names below X100 use two
        /// digits and names from X100 up use three, so sorting the names as text does not follow
        /// their numeric order; for example, X100 sorts before X11.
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
        public string X21 { get; set; } // Field 21
        public string X22 { get; set; } // Field 22
        public string X23 { get; set; } // Field 23
        public string X24 { get; set; } // Field 24
        public string X25 { get; set; } // Field 25
        public string X26 { get; set; } // Field 26
        public string X27 { get; set; } // Field 27
        public string X28 { get; set; } // Field 28
        public string X29 { get; set; } // Field 29
        public string X30 { get; set; } // Field 30
        public string X31 { get; set; } // Field 31
        public string X32 { get; set; } // Field 32
        public string X33 { get; set; } // Field 33
        public string X34 { get; set; } // Field 34
        public string X35 { get; set; } // Field 35
        public string X36 { get; set; } // Field 36
        public string X37 { get; set; } // Field 37
        public string X38 { get; set; } // Field 38
        public string X39 { get; set; } // Field 39
        public string X40 { get; set; } // Field 40
        public string X41 { get; set; } // Field 41
        public string X42 { get; set; } // Field 42
        public string X43 { get; set; } // Field 43
        public string X44 { get; set; } // Field 44
        public string X45 { get; set; } // Field 45
        public string X46 { get; set; } // Field 46
        public string X47 { get; set; } // Field 47
        public string X48 { get; set; } // Field 48
        public string X49 { get; set; } // Field 49
        public string X50 { get; set; } // Field 50
        public string X51 { get; set; } // Field 51
        public string X52 { get; set; } // Field 52
        public string X53 { get; set; } // Field 53
        public string X54 { get; set; } // Field 54
        public string X55 { get; set; } // Field 55
        public string X56 { get; set; } // Field 56
        public string X57 { get; set; } // Field 57
        public string X58 { get; set; } // Field 58
        public string X59 { get; set; } // Field 59
        public string X60 { get; set; } // Field 60
        public string X61 { get; set; } // Field 61
        public string X62 { get; set; } // Field 62
        public string X63 { get; set; } // Field 63
        public string X64 { get; set; } // Field 64
        public string X65 { get; set; } // Field 65
        public string X66 { get; set; } // Field 66
        public string X67 { get; set; } // Field 67
        public string X68 { get; set; } // Field 68
        public string X69 { get; set; } // Field 69
        public string X70 { get; set; } // Field 70
        public string X71 { get; set; } // Field 71
        public string X72 { get; set; } // Field 72
        public string X73 { get; set; } // Field 73
        public string X74 { get; set; } // Field 74
        public string X75 { get; set; } // Field 75
        public string X76 { get; set; } // Field 76
        public string X77 { get; set; } // Field 77
        public string X78 { get; set; } // Field 78
        public string X79 { get; set; } // Field 79
        public string X80 { get; set; } // Field 80
        public string X81 { get; set; } // Field 81
        public string X82 { get; set; } // Field 82
        public string X83 { get; set; } // Field 83
        public string X84 { get; set; } // Field 84
        public string X85 { get; set; } // Field 85
        public string X86 { get; set; } // Field 86
        public string X87 { get; set; } // Field 87
        public string X88 { get; set; } // Field 88
        public string X89 { get; set; } // Field 89
        public string X90 { get; set; } // Field 90
        public string X91 { get; set; } // Field 91
        public string X92 { get; set; } // Field 92
        public string X93 { get; set; } // Field 93
        public string X94 { get; set; } // Field 94
        public string X95 { get; set; } // Field 95
        public string X96 { get; set; } // Field 96
        public string X97 { get; set; } // Field 97
        public string X98 { get; set; } // Field 98
        public string X99 { get; set; } // Field 99
        /// <summary>
        /// From here on the names use three digits. A name built from an index with a two-digit
        /// pattern would not match these properties.
        /// </summary>
        public string X100 { get; set; } // Field 100
        public string X101 { get; set; } // Field 101
        public string X102 { get; set; } // Field 102
        public string X103 { get; set; } // Field 103
        public string X104 { get; set; } // Field 104
        public string X105 { get; set; } // Field 105
        public string X106 { get; set; } // Field 106
        public string X107 { get; set; } // Field 107
        public string X108 { get; set; } // Field 108
        public string X109 { get; set; } // Field 109
        public string X110 { get; set; } // Field 110
        public string X111 { get; set; } // Field 111
        public string X112 { get; set; } // Field 112
        public string X113 { get; set; } // Field 113
        public string X114 { get; set; } // Field 114
        public string X115 { get; set; } // Field 115
        public string X116 { get; set; } // Field 116
        public string X117 { get; set; } // Field 117
        public string X118 { get; set; } // Field 118
        public string X119 { get; set; } // Field 119
        public string X120 { get; set; } // Field 120
        public string X121 { get; set; } // Field 121
        public string X122 { get; set; } // Field 122
        public string X123 { get; set; } // Field 123
        public string X124 { get; set; } // Field 124
        public string X125 { get; set; } // Field 125
        public string X126 { get; set; } // Field 126
        public string X127 { get; set; } // Field 127
        public string X128 { get; set; } // Field 128
        public string X129 { get; set; } // Field 129
        public string X130 { get; set; } // Field 130
        public string X131 { get; set; } // Field 131
        public string X132 { get; set; } // Field 132
        public string X133 { get; set; } // Field 133
        public string X134 { get; set; } // Field 134
        public string X135 { get; set; } // Field 135
        public string X136 { get; set; } // Field 136
        public string X137 { get; set; } // Field 137
        public string X138 { get; set; } // Field 138
        public string X139 { get; set; } // Field 139
        public string X140 { get; set; } // Field 140
        public string X141 { get; set; } // Field 141
        public string X142 { get; set; } // Field 142
        public string X143 { get; set; } // Field 143
        public string X144 { get; set; } // Field 144
        public string X145 { get; set; } // Field 145
        public string X146 { get; set; } // Field 146
        public string X147 { get; set; } // Field 147
        public string X148 { get; set; } // Field 148
        public string X149 { get; set; } // Field 149
        public string X150 { get; set; } // Field 150
        /// <summary>
        /// The list starts empty for each instance and can nest further SqlItem150 records to any
        /// depth. Its setter can replace it with null.
        /// </summary>
        public List<SqlItem150> SubItems { get; set; } // Sub-items
        #endregion
    }
}
