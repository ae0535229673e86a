/*
 * Partial page code behind a set of calculator panels: a voltage drop estimate for a cable, and
 * heating calculations for power, flow, a pressure-scaled value and the temperature of mixed
 * volumes. Each handler reads its own text boxes, computes with decimal arithmetic and writes the
 * result with two decimals. The voltage drop handler writes into a label and ignores errors. The
 * other calculators write into a text box, then focus it and select its text, and show any
 * exception in an error box. Each Clear handler empties the boxes of one panel.
 */
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Docks
{
    /// <summary>
    /// Interaction logic for Dictionary.xaml
    /// </summary>
    public partial class Dictionary : Page
    {
        /// <summary>
        /// Runs when the selection drop-down closes. Every input is parsed with comma as the
        /// decimal mark and dot as the group mark, so "2,5" reads as 2.5 whatever the system
        /// culture is. Any empty or unparsable field, or a zero divisor, lands in the empty catch,
        /// and the label keeps its old text.
        /// </summary>
        private void Math_TB_Gauge_Select_DropDownClosed(object sender, EventArgs e)
        {
            try
            {
                NumberFormatInfo commaFormat = new NumberFormatInfo { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
                decimal P = Convert.ToDecimal(Math_TB_Gauge_Power.Text, commaFormat);
                decimal U = Convert.ToDecimal(Math_TB_Gauge_Voltage.Text, commaFormat);
                decimal L = Convert.ToDecimal(Math_TB_Gauge_Lenght.Text, commaFormat);
                decimal cosPhi = Convert.ToDecimal(Math_TB_Gauge_Cos.Text, commaFormat);
                decimal vdrop = Convert.ToDecimal(Math_TB_Gauge_VoltageDrop.Text, commaFormat);
                decimal valuee = Convert.ToDecimal(Math_TB_Gauge_Select.Text, commaFormat);

                decimal deltaU;
                decimal ugest;

                // IsChecked != false treats both checked and indeterminate (null) as selected. The
                // blocks are not exclusive, so with several boxes checked the last block that runs
                // writes the label. With no phase or no material checked, the label is left
                // unchanged.
                if (Math_CB_Gauge_ThreePhase.IsChecked != false)
                {
                    if (Math_CB_Gauge_CU.IsChecked != false)
                    {
                        // The 1.732 before the formula cancels the one in the current term, so
                        // this equals L/(valuee*58)*P*1000/U*cosPhi. Example: L=50, valuee=4,
                        // P=10, U=400, cosPhi=0.9 gives deltaU≈4.85 and usable voltage 395.15.
                        deltaU = 1.732m * (L / (valuee * 58)) * (P * 1000 / (U * 1.732m)) * cosPhi;
                        ugest = U - deltaU;
                        Math_TB_Gauge_Result_2.Content = if_languageConverter.ConvertInCode("LANG.IC.VoltageDrop") + $"{deltaU:0.00}" + "V\n" + if_languageConverter.ConvertInCode("LANG.IC.Usable") + $"{ugest:0.00}" + "V";
                    }

                    if (Math_CB_Gauge_AU.IsChecked != false)
                    {
                        deltaU = 1.732m * (L / (valuee * 37)) * (P * 1000 / (U * 1.732m)) * cosPhi;
                        ugest = U - deltaU;
                        Math_TB_Gauge_Result_2.Content = if_languageConverter.ConvertInCode("LANG.IC.VoltageDrop") + $"{deltaU:0.00}" + "V\n" + if_languageConverter.ConvertInCode("LANG.IC.Usable") + $"{ugest:0.00}" + "V";
                    }
                }

                if (Math_CB_Gauge_OnePhase.IsChecked != false)
                {
                    if (Math_CB_Gauge_CU.IsChecked != false)
                    {
                        // Example: L=20, valuee=2.5, P=2, U=230, cosPhi=1 gives
                        // 2*(20/145)*(2000/230)≈2.40, so the label shows 2.40V and 227.60V.
                        deltaU = 2 * (L / (valuee * 58)) * (P * 1000 / U) * cosPhi;
                        ugest = U - deltaU;
                        Math_TB_Gauge_Result_2.Content = if_languageConverter.ConvertInCode("LANG.IC.VoltageDrop") + $"{deltaU:0.00}" + "V\n" + if_languageConverter.ConvertInCode("LANG.IC.Usable") + $"{ugest:0.00}" + "V";
                    }

                    if (Math_CB_Gauge_AU.IsChecked != false)
                    {
                        deltaU = 2 * (L / (valuee * 37)) * (P * 1000 / U) * cosPhi;
                        ugest = U - deltaU;
                        Math_TB_Gauge_Result_2.Content = if_languageConverter.ConvertInCode("LANG.IC.VoltageDrop") + $"{deltaU:0.00}" + "V\n" + if_languageConverter.ConvertInCode("LANG.IC.Usable") + $"{ugest:0.00}" + "V";
                    }
                }
            }
            catch
            {
            }
        }

        private void Math_CB_HeatPower_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Despite its name, temperature holds the Volume box value. These handlers parse
                // with the current culture, unlike the voltage drop handler above.
                decimal temperature = Convert.ToDecimal(Math_TB_HeatPower_Volume.Text);
                // Example: delta 10 and volume 1 give 10*1*4185*0.9832/3600≈11.43.
                decimal result = Convert.ToDecimal(Math_TB_HeatPower_Delta.Text) * temperature * 4185 * 0.9832m / 3600;

                // Formatting, focus and SelectAll leave the rounded result highlighted in its box.
                Math_TB_HeatPower_Result_1.Text = string.Format("{0:0.00}", result);
                Math_TB_HeatPower_Result_1.Focus();
                Math_TB_HeatPower_Result_1.SelectAll();
            }
            catch (Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the error
                // box.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        private void Math_CB_HeatPower_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_HeatPower_Delta.Text = "";
            Math_TB_HeatPower_Volume.Text = "";
            Math_TB_HeatPower_Result_1.Text = "";
        }

        private void Math_CB_HeatPowerAir_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decimal temperature = Convert.ToDecimal(Math_TB_HeatPowerAir_Volume.Text);
                // Same shape as the heat power formula, with different constants. Example: delta
                // 10 and volume 100 give 1000*1005*0.0012041/3600≈0.34.
                decimal result = Convert.ToDecimal(Math_TB_HeatPowerAir_Delta.Text) * temperature * 1005 * 0.0012041m / 3600;

                Math_TB_HeatPowerAir_Result_1.Text = string.Format("{0:0.00}", result);
                Math_TB_HeatPowerAir_Result_1.Focus();
                Math_TB_HeatPowerAir_Result_1.SelectAll();
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }
        private void Math_CB_HeatPowerAir_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_HeatPowerAir_Delta.Text = "";
            Math_TB_HeatPowerAir_Volume.Text = "";
            Math_TB_HeatPowerAir_Result_1.Text = "";
        }

        private void Math_CB_HeatVolume_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decimal power = Convert.ToDecimal(Math_TB_HeatVolume_Power.Text);
                decimal result;
                decimal tofrom = Convert.ToDecimal(Math_TB_HeatVolume_Delta.Text);

                // This is the heat power formula solved for volume, so power 11.43 with delta 10
                // gives about 1.00. A delta of 0 throws DivideByZeroException, which the error box
                // reports.
                result = power * 3600 / (4185 * tofrom * 0.9832m);

                Math_TB_HeatVolume_Result_1.Text = string.Format("{0:0.00}", result);
                Math_TB_HeatVolume_Result_1.Focus();
                Math_TB_HeatVolume_Result_1.SelectAll();
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        private void Math_CB_HeatVolume_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_HeatVolume_Delta.Text = "";
            Math_TB_HeatVolume_Power.Text = "";
            Math_TB_HeatVolume_Result_1.Text = "";
        }

        private void Math_CB_HeatKV_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decimal p = Convert.ToDecimal(Math_TB_HeatKV_Pressure.Text);
                // The pressure goes through double for Math.Sqrt. Example: volume 2 and pressure
                // 25 give 2*sqrt(4)=4.00. With a pressure of 0 the square root is infinity, and
                // with a negative pressure it is NaN; either one throws OverflowException when
                // cast back to decimal, which goes to the error box.
                decimal result = Convert.ToDecimal(Math_TB_HeatKV_Volume.Text) * (decimal)Math.Sqrt(100d / (double)p);

                Math_TB_HeatKV_Result_1.Text = string.Format("{0:0.00}", result);
                Math_TB_HeatKV_Result_1.Focus();
                Math_TB_HeatKV_Result_1.SelectAll();
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        private void Math_CB_HeatKV_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_HeatKV_Volume.Text = "";
            Math_TB_HeatKV_Pressure.Text = "";
            Math_TB_HeatKV_Result_1.Text = "";
        }
        private void Math_CB_MixTemperature_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_MixTemperature_1_Volume.Text = "";
            Math_TB_MixTemperature_2_Volume.Text = "";
            Math_TB_MixTemperature_1_Temperature.Text = "";
            Math_TB_MixTemperature_2_Temperature.Text = "";
            Math_TB_MixTemperature_Result_Volume.Text = "";
            Math_TB_MixTemperature_Result_Temperature.Text = "";
        }

        /// <summary>
        /// Combines two volumes: the result volume is their sum, and the result temperature is
        /// their volume-weighted mean.
        /// </summary>
        private void Math_CB_MixTemperature_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decimal temp1 = Convert.ToDecimal(Math_TB_MixTemperature_1_Temperature.Text);
                decimal temp2 = Convert.ToDecimal(Math_TB_MixTemperature_2_Temperature.Text);

                decimal volume1 = Convert.ToDecimal(Math_TB_MixTemperature_1_Volume.Text);
                decimal volume2 = Convert.ToDecimal(Math_TB_MixTemperature_2_Volume.Text);

                decimal resultVolume = (volume1 + volume2);
                // Example: 2 at 20 and 3 at 70 give (40+210)/5=50.00. A total volume of 0 throws
                // DivideByZeroException.
                decimal resultTemperature = (volume1 * temp1 + volume2 * temp2) / (volume1 + volume2);

                Math_TB_MixTemperature_Result_Volume.Text = string.Format("{0:0.00}", resultVolume);
                Math_TB_MixTemperature_Result_Temperature.Text = string.Format("{0:0.00}", resultTemperature);
                // Only the temperature result takes focus; the volume result is written without
                // selection.
                Math_TB_MixTemperature_Result_Temperature.Focus();
                Math_TB_MixTemperature_Result_Temperature.SelectAll();
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// All four fields must parse, or the error box is shown. The result uses the same formula
        /// and the same HeatKV boxes as the pressure-scaled handler above.
        /// </summary>
        private void Math_CB_Test_Calc_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                decimal P, U;
                P = Convert.ToDecimal(Math_TB_Amp_Power.Text);
                U = Convert.ToDecimal(Math_TB_Amp_Voltage.Text);

                decimal p = Convert.ToDecimal(Math_TB_HeatKV_Pressure.Text);
                decimal result = Convert.ToDecimal(Math_TB_HeatKV_Volume.Text) * (decimal)Math.Sqrt(100d / (double)p);

                Math_TB_HeatKV_Result_1.Text = string.Format("{0:0.00}", result);
                Math_TB_HeatKV_Result_1.Focus();
                Math_TB_HeatKV_Result_1.SelectAll();

            }
            catch(Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// Clears the same HeatKV boxes as the HeatKV Clear handler.
        /// </summary>
        private void Math_CB_Test_Clear_Click(object sender, RoutedEventArgs e)
        {
            Math_TB_HeatKV_Volume.Text = "";
            Math_TB_HeatKV_Pressure.Text = "";
            Math_TB_HeatKV_Result_1.Text = "";
        }
    }
}
