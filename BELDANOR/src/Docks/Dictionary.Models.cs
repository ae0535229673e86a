/*
 * Declares row types nested inside the Dictionary page, each holding only public string properties
 * with no logic or validation. Rohrdurchmesser, KennzeichnungG and Kennzeichnung have no explicit
 * constructor, so callers fill them through setters, while Kabeldruchmesser and Strombelastbarkeit
 * take all their values positionally in the constructor. Because every value is text, ordering or
 * comparing them compares strings, not numbers.
 */
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for Dictionary.xaml
    /// </summary>

    public partial class Dictionary : Page
    {
        #region Models

        /// <summary>
        /// No constructor assigns these properties, so each stays null until a caller sets it.
        /// </summary>
        public class Rohrdurchmesser
        {
            public string Nennweite { get; set; }
            public string Rohrgewinde { get; set; }
            public string Kupferrohr { get; set; }
            public string EmpfHeizung { get; set; }
            public string EmpfKälte { get; set; }
        }
        /// <summary>
        /// Unlike Kennzeichnung, this carries both a short and a long name beside the description.
        /// </summary>
        public class KennzeichnungG
        {
            public string NameKurz { get; set; }
            public string NameLang { get; set; }
            public string Beschreibung { get; set; }
        }
        public class Kennzeichnung
        {
            public string Name { get; set; }
            public string Beschreibung { get; set; }

        }
        public class Kabeldruchmesser
        {
            public string Amp { get; set; }
            public string Gauge_1_5 { get; set; }
            public string Gauge_2_5 { get; set; }
            public string Gauge_4 { get; set; }
            public string Gauge_6 { get; set; }
            public string Gauge_10 { get; set; }
            public string Gauge_16 { get; set; }
            public string Gauge_25 { get; set; }
            public string Gauge_35 { get; set; }
            public string Gauge_50 { get; set; }
            public string Gauge_70 { get; set; }
            public string Gauge_95 { get; set; }
            public string Gauge_120 { get;set; }

            /// <summary>
            /// Arguments are assigned in parameter order to the matching properties, so swapping
            /// two of these thirteen strings at a call site silently moves values between columns
            /// without a compile error.
            /// </summary>
            public Kabeldruchmesser(string _Amp , string _Gauge_1_5, string _Gauge_2_5, string _Gauge_4 , string _Gauge_6, string _Gauge_10, 
                string _Gauge_16 , string _Gauge_25, string _Gauge_35, string _Gauge_50 , string _Gauge_70 , string _Gauge_95 ,string _Gauge_120) {
                Amp = _Amp;
                Gauge_1_5 = _Gauge_1_5;
                Gauge_2_5 = _Gauge_2_5;
                Gauge_4 = _Gauge_4;
                Gauge_6 = _Gauge_6;
                Gauge_10 = _Gauge_10;
                Gauge_16 = _Gauge_16;
                Gauge_25 = _Gauge_25;
                Gauge_35 = _Gauge_35;
                Gauge_50 = _Gauge_50;
                Gauge_70 = _Gauge_70;
                Gauge_95 = _Gauge_95;
                Gauge_120 = _Gauge_120;
            }

        }
        public class Strombelastbarkeit
        {
            public string Gauge { get; set; }
            public string V1 { get; set; }
            public string V2 { get; set; }
            public string V3 { get; set; }

            /// <summary>
            /// The four arguments map in order to Gauge, V1, V2 and V3, and null or empty values
            /// are stored unchanged.
            /// </summary>
            public Strombelastbarkeit(string _Gauge, string _V1, string _V2, string _V3)
            {
                Gauge = _Gauge;
                V1 = _V1;
                V2= _V2;
                V3= _V3;
            }
        }

        #endregion
    }
}
