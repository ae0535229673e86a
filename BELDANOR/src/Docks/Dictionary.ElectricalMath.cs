/*
 * Supplies the wire tables and three electrical calculators of the Dictionary page. Load_Data_Wire
 * builds four lists of display strings, and a single-phase/three-phase checkbox pair swaps them
 * into two data grids. Each checkbox pair on the page behaves like a radio group because its
 * handlers flip the partner box, and the calculators' phase handlers also write a default voltage.
 * The Calc handlers read text boxes, compute in decimal and write results rounded to two places,
 * and they route any parse or arithmetic exception to an error message box. Load_Data_Wire needs
 * to run before the wire checkboxes are used, since their Checked handlers bind the lists it
 * creates.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for Dictionary.xaml
    /// </summary>
    public partial class Dictionary : Page
    {
        /// <summary>
        /// Fills the four tables first and sets the checkbox last, because the single-phase Checked
        /// handler reads these fields to set the grids' ItemsSource. WPF raises Checked only when
        /// IsChecked actually changes, so if the single-phase box is already checked when this
        /// runs, no handler fires here and the grids keep their previous source.
        /// </summary>
        public void Load_Data_Wire()
        {
            // Wir erstellen die Item das Datagrid
            ListeKabeldurchmessers3PH = new List<Kabeldruchmesser>();
            ListeKabeldurchmessers1PH = new List<Kabeldruchmesser>();
            // Each row holds thirteen strings: the current rating, then twelve length cells in a
            // fixed column order. Empty strings leave a cell blank, and the filled cells of each
            // row form one contiguous run that moves right as the rating rises, so 6 A fills only
            // the first two cells and 400 A only the last.
            Kabeldruchmesser item_0 = new Kabeldruchmesser("6 A", "92 m", "150 m", "", "", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_1 = new Kabeldruchmesser("10 A", "55 m", "90 m", "141 m", "", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_2 = new Kabeldruchmesser("16 A", "34 m", "56 m", "88 m", "132 m", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_3 = new Kabeldruchmesser("20 A", "28 m", "45 m", "70 m", "106 m", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_4 = new Kabeldruchmesser("25 A", "", "36 m", "56 m", "85 m", "142 m", "", "", "", "", "", "", "");
            Kabeldruchmesser item_5 = new Kabeldruchmesser("35 A", "", "", "40 m", "60 m", "101 m", "160 m", "", "", "", "", "", "");
            Kabeldruchmesser item_6 = new Kabeldruchmesser("40 A", "", "", "", "53 m", "89 m", "140 m", "220 m", "", "", "", "", "");
            Kabeldruchmesser item_7 = new Kabeldruchmesser("50 A", "", "", "", "", "71 m", "112 m", "176 m", "242 m", "", "", "", "");
            Kabeldruchmesser item_8 = new Kabeldruchmesser("63 A", "", "", "", "", "56 m", "89 m", "140 m", "192 m", "257 m", "", "", "");
            Kabeldruchmesser item_9 = new Kabeldruchmesser("80 A", "", "", "", "", "", "70 m", "110 m", "151 m", "203 m", "287 m", "", "");
            Kabeldruchmesser item_10 = new Kabeldruchmesser("100 A", "", "", "", "", "", "", "88 m", "121 m", "162 m", "229 m", "", "");
            Kabeldruchmesser item_11 = new Kabeldruchmesser("125 A", "", "", "", "", "", "", "", "97 m", "130 m", "183 m", "246 m", "");
            Kabeldruchmesser item_12 = new Kabeldruchmesser("160 A", "", "", "", "", "", "", "", "", "101 m", "143 m", "192 m", "234 m");
            Kabeldruchmesser item_13 = new Kabeldruchmesser("200 A", "", "", "", "", "", "", "", "", "", "115 m", "154 m", "188 m");
            Kabeldruchmesser item_14 = new Kabeldruchmesser("250 A", "", "", "", "", "", "", "", "", "", "", "123 m", "150 m");
            Kabeldruchmesser item_15 = new Kabeldruchmesser("315 A", "", "", "", "", "", "", "", "", "", "", "98 m", "119 m");
            Kabeldruchmesser item_16 = new Kabeldruchmesser("400 A", "", "", "", "", "", "", "", "", "", "", "", "94 m");
            // Add order is display order: the list is bound directly as ItemsSource and is not
            // sorted in this file, so rows run from 6 A to 400 A.
            ListeKabeldurchmessers3PH.Add(item_0);
            ListeKabeldurchmessers3PH.Add(item_1);
            ListeKabeldurchmessers3PH.Add(item_2);
            ListeKabeldurchmessers3PH.Add(item_3);
            ListeKabeldurchmessers3PH.Add(item_4);
            ListeKabeldurchmessers3PH.Add(item_5);
            ListeKabeldurchmessers3PH.Add(item_6);
            ListeKabeldurchmessers3PH.Add(item_7);
            ListeKabeldurchmessers3PH.Add(item_8);
            ListeKabeldurchmessers3PH.Add(item_9);
            ListeKabeldurchmessers3PH.Add(item_10);
            ListeKabeldurchmessers3PH.Add(item_11);
            ListeKabeldurchmessers3PH.Add(item_12);
            ListeKabeldurchmessers3PH.Add(item_13);
            ListeKabeldurchmessers3PH.Add(item_14);
            ListeKabeldurchmessers3PH.Add(item_15);
            ListeKabeldurchmessers3PH.Add(item_16);
            
            
            
            // 1 PH
            Kabeldruchmesser item_18 = new Kabeldruchmesser("6 A", "46 m", "75 m", "", "", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_19 = new Kabeldruchmesser("10 A", "27.5 m", "45 m", "70.5 m", "", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_20 = new Kabeldruchmesser("16 A", "17 m", "28 m", "44 m", "66 m", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_21 = new Kabeldruchmesser("20 A", "14 m", "22.5 m", "35 m", "53 m", "", "", "", "", "", "", "", "");
            Kabeldruchmesser item_22 = new Kabeldruchmesser("25 A", "", "18 m", "28 m", "42.5 m", "71 m", "", "", "", "", "", "", "");
            Kabeldruchmesser item_23 = new Kabeldruchmesser("35 A", "", "", "20 m", "30 m", "50.5 m", "80 m", "", "", "", "", "", "");
            Kabeldruchmesser item_24 = new Kabeldruchmesser("40 A", "", "", "", "26.5 m", "44.5 m", "70 m", "110 m", "", "", "", "", "");
            Kabeldruchmesser item_25 = new Kabeldruchmesser("50 A", "", "", "", "", "35.5 m", "56 m", "88 m", "121 m", "", "", "", "");
            Kabeldruchmesser item_26 = new Kabeldruchmesser("63 A", "", "", "", "", "28 m", "44.5 m", "70 m", "96 m", "128.5 m", "", "", "");
            Kabeldruchmesser item_27 = new Kabeldruchmesser("80 A", "", "", "", "", "", "35 m", "55 m", "75.5 m", "101.5 m", "143.5 m", "", "");
            Kabeldruchmesser item_28 = new Kabeldruchmesser("100 A", "", "", "", "", "", "", "44 m", "60.5 m", "81 m", "114.5 m", "", "");
            Kabeldruchmesser item_29 = new Kabeldruchmesser("125 A", "", "", "", "", "", "", "", "48.5 m", "65 m", "91.5 m", "123 m", "");
            Kabeldruchmesser item_30 = new Kabeldruchmesser("160 A", "", "", "", "", "", "", "", "", "50.5 m", "71.5 m", "96 m", "117 m");
            Kabeldruchmesser item_31 = new Kabeldruchmesser("200 A", "", "", "", "", "", "", "", "", "", "57.5 m", "77 m", "94 m");
            Kabeldruchmesser item_32 = new Kabeldruchmesser("250 A", "", "", "", "", "", "", "", "", "", "", "61.5 m", "75 m");
            Kabeldruchmesser item_33 = new Kabeldruchmesser("315 A", "", "", "", "", "", "", "", "", "", "", "49 m", "59.5 m");
            Kabeldruchmesser item_34 = new Kabeldruchmesser("400 A", "", "", "", "", "", "", "", "", "", "", "", "47 m");
            
            // Every filled single-phase cell is exactly half the three-phase cell at the same
            // rating and column, for example 92 m becomes 46 m and 55 m becomes 27.5 m, and the
            // blank cells match; editing one table without the other breaks that relation.
            ListeKabeldurchmessers1PH.Add(item_18);
            ListeKabeldurchmessers1PH.Add(item_19);
            ListeKabeldurchmessers1PH.Add(item_20);
            ListeKabeldurchmessers1PH.Add(item_21);
            ListeKabeldurchmessers1PH.Add(item_22);
            ListeKabeldurchmessers1PH.Add(item_23);
            ListeKabeldurchmessers1PH.Add(item_24);
            ListeKabeldurchmessers1PH.Add(item_25);
            ListeKabeldurchmessers1PH.Add(item_26);
            ListeKabeldurchmessers1PH.Add(item_27);
            ListeKabeldurchmessers1PH.Add(item_28);
            ListeKabeldurchmessers1PH.Add(item_29);
            ListeKabeldurchmessers1PH.Add(item_30);
            ListeKabeldurchmessers1PH.Add(item_31);
            ListeKabeldurchmessers1PH.Add(item_32);
            ListeKabeldurchmessers1PH.Add(item_33);
            ListeKabeldurchmessers1PH.Add(item_34);


            
            Strombelastbarkeitstabelle1PH = new List<Strombelastbarkeit>();
            // Each row is an mm² label followed by three strings that pair a rating with a current
            // in parentheses. Like the length tables, these are plain display text that nothing in
            // this file parses, which is why they can use the comma ("16,5 A") while the length
            // tables use a dot ("27.5 m").
            Strombelastbarkeit item_35 =new Strombelastbarkeit("1,5 mm²", "16 A (16,5 A)", "16 A (17,5 A)", "20 A (21 A)");
            Strombelastbarkeit item_36 =new Strombelastbarkeit("2,5 mm²", "16 A (19,5 A)", "20 A (24 A)", "25 A (29 A)");
            Strombelastbarkeit item_37 =new Strombelastbarkeit("4 mm²", "25 A (27 A)", "32 A (32 A)", "35 A (38 A)");
            Strombelastbarkeit item_38 =new Strombelastbarkeit("6 mm²", "32 A (34 A)", "40 A (40 A)", "40 A (49 A)");
            Strombelastbarkeit item_39 =new Strombelastbarkeit("10 mm²", "40 A (46 A)", "50 A (55 A)", "63 A (67 A)");
            Strombelastbarkeit item_40 =new Strombelastbarkeit("16 mm²", "50 A (60 A)", "63 A (73 A)", "80 A (90 A)");
            Strombelastbarkeit item_41 =new Strombelastbarkeit("25 mm²", "80 A (80 A)", "80 A (95 A)", "100 A (119 A)");
            Strombelastbarkeit item_42 =new Strombelastbarkeit("35 mm²", "80 A (98 A)", "100 A (118 A)", "125 A (146 A)");
            Strombelastbarkeit item_43 =new Strombelastbarkeit("50 mm²", "100 A (117 A)", "125 A (141 A)", "160 A (178 A)");
            Strombelastbarkeit item_44 =new Strombelastbarkeit("70 mm²", "125 A (147 A)", "160 A (178 A)", "200 A (226 A)");
            Strombelastbarkeit item_45 =new Strombelastbarkeit("95 mm²", "160 A (177 A)", "200 A (213 A)", "250 A (273 A)");
            Strombelastbarkeit item_46 =new Strombelastbarkeit("120 mm²", "200 A (204 A)", "200 A (246 A)", "300 A (317 A)");
            Strombelastbarkeitstabelle1PH.Add(item_35);
            Strombelastbarkeitstabelle1PH.Add(item_36);
            Strombelastbarkeitstabelle1PH.Add(item_37);
            Strombelastbarkeitstabelle1PH.Add(item_38);
            Strombelastbarkeitstabelle1PH.Add(item_39);
            Strombelastbarkeitstabelle1PH.Add(item_40);
            Strombelastbarkeitstabelle1PH.Add(item_41);
            Strombelastbarkeitstabelle1PH.Add(item_42);
            Strombelastbarkeitstabelle1PH.Add(item_43);
            Strombelastbarkeitstabelle1PH.Add(item_44);
            Strombelastbarkeitstabelle1PH.Add(item_45);
            Strombelastbarkeitstabelle1PH.Add(item_46);
            // Uses the same twelve labels in the same order as the single-phase table, so
            // switching ItemsSource keeps the rows aligned.
            Strombelastbarkeitstabelle3PH = new List<Strombelastbarkeit>();
            Strombelastbarkeit item_47 =new Strombelastbarkeit("1,5 mm²", "13 A (14 A)", "16 A (16 A)", "16 A (18,5 A)");
            Strombelastbarkeit item_48 =new Strombelastbarkeit("2,5 mm²", "16 A (18,5 A)", "20 A (21 A)", "25 A (25 A)");
            Strombelastbarkeit item_49 =new Strombelastbarkeit("4 mm²", "20 A (24 A)", "25 A (29 A)", "32 A (34 A)");
            Strombelastbarkeit item_50 =new Strombelastbarkeit("6 mm²", "25 A (31 A)", "35 A (36 A)", "40 A (43 A)");
            Strombelastbarkeit item_51 =new Strombelastbarkeit("10 mm²", "40 A (41 A)", "40 A (49 A)", "50 A (60 A)");
            Strombelastbarkeit item_52 =new Strombelastbarkeit("16 mm²", "50 A (55 A)", "63 A (66 A)", "80 A (81 A)");
            Strombelastbarkeit item_53 =new Strombelastbarkeit("25 mm²", "63 A (72 A)", "80 A (85 A)", "100 A (102 A)");
            Strombelastbarkeit item_54 =new Strombelastbarkeit("35 mm²", "80 A (88 A)", "100 A (105 A)", "125 A (126 A)");
            Strombelastbarkeit item_55 =new Strombelastbarkeit("50 mm²", "100 A (105 A)", "125 A (125 A)", "125 A (153 A)");
            Strombelastbarkeit item_56 =new Strombelastbarkeit("70 mm²", "125 A (133 A)", "125 A (158 A)", "160 A (195 A)");
            Strombelastbarkeit item_57 =new Strombelastbarkeit("95 mm²", "125 A (159 A)", "160 A (190 A)", "224 A (236 A)");
            Strombelastbarkeit item_58 =new Strombelastbarkeit("120 mm²", "160 A (182 A)", "200 A (218 A)", "250 A (275 A)");
            Strombelastbarkeitstabelle3PH.Add(item_47);
            Strombelastbarkeitstabelle3PH.Add(item_48);
            Strombelastbarkeitstabelle3PH.Add(item_49);
            Strombelastbarkeitstabelle3PH.Add(item_50);
            Strombelastbarkeitstabelle3PH.Add(item_51);
            Strombelastbarkeitstabelle3PH.Add(item_52);
            Strombelastbarkeitstabelle3PH.Add(item_53);
            Strombelastbarkeitstabelle3PH.Add(item_54);
            Strombelastbarkeitstabelle3PH.Add(item_55);
            Strombelastbarkeitstabelle3PH.Add(item_56);
            Strombelastbarkeitstabelle3PH.Add(item_57);
            Strombelastbarkeitstabelle3PH.Add(item_58);
            // Checking this box runs Wire_CB_OnePhase_Checked, which binds the 1PH lists and
            // unchecks the three-phase box.
            Wire_CB_OnePhase.IsChecked = true;
            // By this point this is usually a no-op, because the single-phase Checked handler has
            // already cleared the box; if it does change, the Unchecked handler only re-asserts
            // the single-phase box, which is already true.
            Wire_CB_ThreePhase.IsChecked = false;


        }

        /// <summary>
        /// Unchecking either phase box checks the other, and checking either one unchecks the
        /// other. The chain stops after one round because no event fires when a value stays the
        /// same: clicking the checked three-phase box unchecks it, this handler checks
        /// single-phase, and that box's Checked handler sets three-phase to false, which it already
        /// is.
        /// </summary>
        private void Wire_CB_ThreePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Wire_CB_OnePhase.IsChecked = true;
        }

        private void Wire_CB_ThreePhase_Checked(object sender, RoutedEventArgs e)
        {
            Wire_CB_OnePhase.IsChecked = false;
            // Only the Checked handlers rebind the grids; the Unchecked handlers just flip the
            // partner, whose Checked handler then does the rebinding.
            Lexikon_DG_MaximalKabelLeitungslängen.ItemsSource = ListeKabeldurchmessers3PH;
            Lexikon_DG_Strombelastbarkeitstabelle.ItemsSource = Strombelastbarkeitstabelle3PH;
        }

        private void Wire_CB_OnePhase_Checked(object sender, RoutedEventArgs e)
        {
            Wire_CB_ThreePhase.IsChecked = false;
            Lexikon_DG_MaximalKabelLeitungslängen.ItemsSource = ListeKabeldurchmessers1PH;
            Lexikon_DG_Strombelastbarkeitstabelle.ItemsSource = Strombelastbarkeitstabelle1PH;
        }

        private void Wire_CB_OnePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Wire_CB_ThreePhase.IsChecked = true;
        }

        /// <summary>
        /// Blocks any typed chunk containing a character other than a digit or a comma, so the
        /// comma is the only decimal separator that can be typed. The gauge calculation parses
        /// with the comma as decimal separator; the other calculations parse with the current
        /// culture, so "0,9" reads as nine tenths there only where that culture uses the comma.
        /// </summary>
        private void PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // The pattern matches any run of characters other than 0-9 and the comma, so IsMatch
            // is true if e.Text contains even one of them. Handled = true then keeps the whole
            // chunk out of the text box. "7" or "," passes, while ".", "-" or a letter is dropped,
            // so negative numbers and dot decimals cannot be typed.
            e.Handled = new Regex("[^0-9,]+").IsMatch(e.Text);
        }

        private void Math_CB_Power_ThreePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Power_OnePhase.IsChecked = true;
        }

        private void Math_CB_Power_ThreePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Power_OnePhase.IsChecked = false;
            // Besides unchecking the partner, the calculators' phase handlers overwrite the
            // voltage field with a default, 400 for three-phase and 230 for single-phase,
            // discarding any typed value.
            Math_TB_Power_Voltage.Text = "400";
        }

        private void Math_CB_Power_OnePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Power_ThreePhase.IsChecked = false;
            Math_TB_Power_Voltage.Text = "230";
        }

        private void Math_CB_Power_OnePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Power_ThreePhase.IsChecked = true;
        }

        private void Math_CB_Power_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Testing != false rather than == true makes a null (indeterminate) IsChecked
                // count as selected. The two branches are separate ifs, so if both boxes were set,
                // both would run and the single-phase result, written last, would remain.
                if (Math_CB_Power_ThreePhase.IsChecked != false)
                {
                    // An empty field throws FormatException here, before any result is written, so
                    // the catch shows the error and the result boxes keep their previous text.
                    decimal strom = Convert.ToDecimal(Math_TB_Power_Ampere.Text);
                    decimal result_1 = Convert.ToDecimal(Math_TB_Power_Voltage.Text) * strom * 1.73m;
                    // The "0.00" custom format rounds to two decimals and uses the current
                    // culture's decimal separator, which need not be the comma that the input
                    // filter enforces.
                    Math_TB_Power_Result_1.Text = string.Format("{0:0.00}", result_1);
                    Math_TB_Power_Result_2.Text = string.Format("{0:0.00}", (result_1 / new decimal(1000)));
                    // Focusing Result_1 and selecting its text leaves the new value highlighted,
                    // ready to copy or overwrite.
                    Math_TB_Power_Result_1.Focus();
                    Math_TB_Power_Result_1.SelectAll();
                }
                if (Math_CB_Power_OnePhase.IsChecked != false)
                {
                    decimal strom = Convert.ToDecimal(Math_TB_Power_Ampere.Text);
                    decimal result_1 = Convert.ToDecimal(Math_TB_Power_Voltage.Text) * strom ;
                    Math_TB_Power_Result_1.Text = string.Format("{0:0.00}", result_1);
                    Math_TB_Power_Result_2.Text = string.Format("{0:0.00}", (result_1/new decimal(1000)));
                    Math_TB_Power_Result_1.Focus();
                    Math_TB_Power_Result_1.SelectAll();
                }
            }
            catch (System.Exception error)
            {
                // error.ToString() carries the exception type, message and stack trace into the
                // message body, under a localized title looked up by key.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), error.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Clear also empties the voltage field, and only the phase Checked handlers refill it when
        /// the selection changes. After Clear, the voltage has to be typed or the phase toggled
        /// before the next calculation.
        /// </summary>
        private void Math_CB_Power_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_Power_Voltage.Text = "";
            Math_TB_Power_Ampere.Text = "";
            Math_TB_Power_Result_1.Text = "";
            Math_TB_Power_Result_2.Text = "";
        }

        private void Math_CB_Amp_ThreePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Amp_OnePhase.IsChecked = true;
        }

        private void Math_CB_Amp_ThreePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Amp_OnePhase.IsChecked = false;
            Math_TB_Amp_Voltage.Text = "400";
        }

        private void Math_CB_Amp_OnePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Amp_ThreePhase.IsChecked = false;
            Math_TB_Amp_Voltage.Text = "230";
        }

        private void Math_CB_Amp_OnePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Amp_ThreePhase.IsChecked = true;
        }

        /// <summary>
        /// Reverses the power calculation: the power field is multiplied by 1000 and divided by the
        /// voltage, or by the voltage × 1.73 for three-phase. A power of 11 at 400 V three-phase
        /// gives 11000 / 692 = 15.8959…, shown as 15.90; a power of 2.3 at 230 V single-phase gives
        /// 2300 / 230 = 10.00.
        /// </summary>
        private void Math_CB_Amp_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                if (Math_CB_Amp_ThreePhase.IsChecked != false)
                {
                    decimal power = Convert.ToDecimal(Math_TB_Amp_Power.Text);
                    // A voltage of 0 makes the divisor zero and throws DivideByZeroException,
                    // which the catch reports just like a parse error.
                    decimal result_1 = power * new decimal(1000)/ (Convert.ToDecimal(Math_TB_Amp_Voltage.Text) * 1.73m);
                    Math_TB_Amp_Result_1.Text = string.Format("{0:0.00}", result_1);
                    Math_TB_Amp_Result_1.Focus();
                    Math_TB_Amp_Result_1.SelectAll();

                }

                if (Math_CB_Amp_OnePhase.IsChecked != false)
                {
                    decimal power = Convert.ToDecimal(Math_TB_Amp_Power.Text);
                    decimal  result_1 = power * new decimal(1000) / Convert.ToDecimal(Math_TB_Amp_Voltage.Text);
                    Math_TB_Amp_Result_1.Text = string.Format("{0:0.00}",  result_1);
                    Math_TB_Amp_Result_1.Focus();
                    Math_TB_Amp_Result_1.SelectAll();

                }
            }
            catch (System.Exception error)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), error.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// The phase boxes are left as they are, so the voltage stays empty until it is typed or
        /// the phase selection changes.
        /// </summary>
        private void Math_CB_Amp_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_Amp_Voltage.Text = "";
            Math_TB_Amp_Power.Text = "";
            Math_TB_Amp_Result_1.Text = "";
        }

        /// <summary>
        /// CU and AU form a second radio-style pair for the gauge calculator. They use the same
        /// flip-the-partner pattern as the phase boxes but change no text field.
        /// </summary>
        private void Math_CB_Gauge_CU_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_AU.IsChecked = true;
        }

        private void Math_CB_Gauge_CU_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_AU.IsChecked = false;
        }

        private void Math_CB_Gauge_AU_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_CU.IsChecked = false;
        }

        private void Math_CB_Gauge_AU_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_CU.IsChecked = true;
        }

        private void Math_CB_Gauge_ThreePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_OnePhase.IsChecked = true;
        }

        private void Math_CB_Gauge_ThreePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_OnePhase.IsChecked = false;
            // Whole-number defaults such as 400 parse the same way under the comma format used by
            // the gauge calculation.
            Math_TB_Gauge_Voltage.Text = "400";
        }

        private void Math_CB_Gauge_OnePhase_Checked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_ThreePhase.IsChecked = false;
            Math_TB_Gauge_Voltage.Text = "230";
        }

        private void Math_CB_Gauge_OnePhase_Unchecked(object sender, RoutedEventArgs e)
        {
            Math_CB_Gauge_ThreePhase.IsChecked = true;
        }

        /// <summary>
        /// Blanks Select and Result_2 before anything else, so they end up empty even when parsing
        /// fails and the catch runs. The phase box chooses the formula, and the CU/AU box chooses
        /// the constant.
        /// </summary>
        private void Math_CB_Gauge_Calc_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_Gauge_Select.Text = "";
            Math_TB_Gauge_Result_2.Content = "";

            try
            {
                // Kupfer = 58; Alü = 37;
                NumberFormatInfo commaFormat = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
                // All five fields are parsed before any branch runs, with the comma as decimal
                // separator and the dot as group separator whatever the current culture, so "0,9"
                // reads as 0.9 and "1.000" as 1000. A malformed or empty field throws here and
                // leaves Result_1 unchanged.
                decimal power = Convert.ToDecimal(Math_TB_Gauge_Power.Text, commaFormat);
                decimal voltage = Convert.ToDecimal(Math_TB_Gauge_Voltage.Text, commaFormat);
                decimal lenght = Convert.ToDecimal(Math_TB_Gauge_Lenght.Text, commaFormat);
                decimal cosinus = Convert.ToDecimal(Math_TB_Gauge_Cos.Text, commaFormat);
                decimal voltage_drop = Convert.ToDecimal(Math_TB_Gauge_VoltageDrop.Text, commaFormat);
                // The phase and metal tests are nested, which gives four formulas; with both pairs
                // acting as radio groups, exactly one inner branch runs.
                if (Math_CB_Gauge_ThreePhase.IsChecked != false)
                {
                    if (Math_CB_Gauge_CU.IsChecked != false)
                    {
                        // The two 1.732 factors cancel up to decimal rounding, leaving length ×
                        // power × 1000 × Cos ÷ (58 × drop ÷ 100 × voltage × voltage). Example:
                        // power 10, 400 V, length 50, Cos 0,9 and drop 3 give 450000 ÷ (1.74 × 400
                        // × 400 = 278400) = 1.616…, shown as 1.62.
                        decimal result_1 = 1.732m * lenght * (power * new decimal(1000) / (voltage * 1.732m)) * cosinus / ((new decimal(58) * voltage_drop / new decimal(100)) * voltage);
                        Math_TB_Gauge_Result_1.Text = string.Format("{0:0.00}", result_1);
                        Math_TB_Gauge_Result_1.Focus();
                        Math_TB_Gauge_Result_1.SelectAll();
                    }

                    if (Math_CB_Gauge_AU.IsChecked != false)
                    {
                        // Identical to the CU branch except that 37 replaces 58, so the result
                        // grows by 58/37; the example above becomes 450000 ÷ 177600 = 2.53.
                        decimal result_1 = 1.732m * lenght * (power * new decimal(1000) / (voltage * 1.732m)) * cosinus / ((new decimal(37) * voltage_drop / new decimal(100)) * voltage);
                        Math_TB_Gauge_Result_1.Text = string.Format("{0:0.00}", result_1);
                        Math_TB_Gauge_Result_1.Focus();
                        Math_TB_Gauge_Result_1.SelectAll();
                    }
                }

                if (Math_CB_Gauge_OnePhase.IsChecked != false)
                {
                    if (Math_CB_Gauge_CU.IsChecked != false)
                    {
                        // Single-phase uses a factor of 2 and the plain power × 1000 ÷ voltage.
                        // For power 2.3, 230 V, length 20, Cos 0,9 and drop 3: 2 × 20 × 10 × 0.9 =
                        // 360, divided by 58 × 0.03 × 230 = 400.2, gives 0.8996…, shown as 0.90.
                        decimal result_1 = new decimal(2) * lenght * (power * new decimal(1000) / voltage) * cosinus / ((new decimal(58) * voltage_drop / new decimal(100)) * voltage);
                        Math_TB_Gauge_Result_1.Text = string.Format("{0:0.00}", result_1);
                        Math_TB_Gauge_Result_1.Focus();
                        Math_TB_Gauge_Result_1.SelectAll();
                    }

                    if (Math_CB_Gauge_AU.IsChecked != false)
                    {
                        // Same single-phase formula with 37, so the example above becomes 360 ÷
                        // 255.3 = 1.41.
                        decimal result_1 = new decimal(2) * lenght * (power *new decimal(1000)/ voltage) * cosinus / ((new decimal(37) * voltage_drop / new decimal(100)) * voltage);
                        Math_TB_Gauge_Result_1.Text = string.Format("{0:0.00}", result_1);
                        Math_TB_Gauge_Result_1.Focus();
                        Math_TB_Gauge_Result_1.SelectAll();
                    }
                }
            }
            catch (System.Exception error)
            {
                // A voltage or drop of 0 throws DivideByZeroException, and very large inputs can
                // throw OverflowException; both end up here together with the parse errors.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), error.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Unlike the other Clear handlers, this one resets the Cos and drop fields to defaults
        /// instead of blanking them, while the voltage is emptied as elsewhere.
        /// </summary>
        private void Math_CB_Gauge_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_Gauge_Voltage.Text = "";
            Math_TB_Gauge_Power.Text = "";
            Math_TB_Gauge_Lenght.Text = "";
            // The default uses a comma, so the comma-based parser in the calculation reads it as
            // 0.9.
            Math_TB_Gauge_Cos.Text = "0,9";
            Math_TB_Gauge_VoltageDrop.Text = "3";
            Math_TB_Gauge_Result_1.Text = "";
            Math_TB_Gauge_Select.Text = "";
            Math_TB_Gauge_Result_2.Content = "";
        }
    }
}
