/*
 * Translates the office file format and the list type into short numeric string codes and back,
 * using paired static switch expressions that share no state. Each Serialize method and its
 * Deserialize partner must keep the same code table, or a value will not survive the round trip.
 */
using BELDANOR.Enums;

namespace BELDANOR.Helper
{
    public  class ExcelSerializer
    {
        /// <summary>
        /// Any office value outside the three listed cases becomes "0", the same code as XLSX, so
        /// it reads back as XLSX.
        /// </summary>
        public static string SerializeOffice(ExcelOffice office)
        {
            return office switch
            {
                ExcelOffice.XLSX => "0",
                ExcelOffice.DOCX => "1",
                ExcelOffice.XLSM => "2",
                _ => "0"
            };
        }
        /// <summary>
        /// Matching is exact on the whole string, so "1" gives DOCX, while " 1", "01" or null fall
        /// to the discard arm and give XLSX.
        /// </summary>
        public static ExcelOffice DeserializeOffice(string office)
        {
            return office switch
            {
                "0" => ExcelOffice.XLSX,
                "1" => ExcelOffice.DOCX,
                "2" => ExcelOffice.XLSM,
                _ => ExcelOffice.XLSX
            };
        }

        /// <summary>
        /// The codes skip 11 and 15 to 19. Any type without an arm, including None, becomes "0" and
        /// so reads back as ArticleList.
        /// </summary>
        public static string SerializeExcelType(ExcelType type)
        {
            return type switch
            {
                ExcelType.ArticleList => "0",
                ExcelType.ComponentList => "1",
                ExcelType.WireList => "2",
                ExcelType.DatapointList => "3",
                ExcelType.InterfaceList => "4",
                ExcelType.MatchingList => "5",
                ExcelType.TotalList => "6",
                ExcelType.SystemList => "7",
                ExcelType.Vdi05BWList => "8",
                ExcelType.Vdi05List => "9",
                ExcelType.Vdi21List => "10",
                ExcelType.ConsumptionList => "12",
                ExcelType.ExtendedComponentList => "13",
                ExcelType.RemarkList => "14",
                ExcelType.LoopDeviceList => "20",
                _ => "0"
            };
        }
        /// <summary>
        /// Unlike the office mapping, an unknown code yields None instead of a list type; for
        /// example, "11" and "15" both give None.
        /// </summary>
        public static ExcelType DeserializeExcelType(string type)
        {
            return type switch
            {
                "0" => ExcelType.ArticleList,
                "1" => ExcelType.ComponentList,
                "2" => ExcelType.WireList,
                "3" => ExcelType.DatapointList,
                "4" => ExcelType.InterfaceList,
                "5" => ExcelType.MatchingList,
                "6" => ExcelType.TotalList,
                "7" => ExcelType.SystemList,
                "8" => ExcelType.Vdi05BWList,
                "9" => ExcelType.Vdi05List,
                "10" => ExcelType.Vdi21List,
                "12" => ExcelType.ConsumptionList,
                "13" => ExcelType.ExtendedComponentList,
                "14" => ExcelType.RemarkList,
                "20" => ExcelType.LoopDeviceList,
                _ => ExcelType.None
            };
        }
    }
}
