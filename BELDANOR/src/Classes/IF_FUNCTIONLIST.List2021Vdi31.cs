/*
 * Adds five string properties to the nested F_List_2021 class of IF_FUNCTIONLIST, each holding one
 * value without checks.
 */
namespace BELDANOR.Classes
{
    public partial class IF_FUNCTIONLIST
    {
        public partial class F_List_2021
        {
            public string VDI_3_1_2 { get; set; }
            public string VDI_3_1_3 { get; set; }
            public string VDI_3_1_4 { get; set; }
            public string VDI_3_1_5 { get; set; }
            public string VDI_3_1_6 { get; set; }
        }
    }
}
