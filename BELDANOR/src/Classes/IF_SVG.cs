/*
 * Converts WPF stroke settings (line join, line cap, colour and dash pattern) into the text of SVG
 * stroke attributes, and reads an SVG matrix transform back into a WPF Matrix. The public
 * converters are independent and can be called in any order; each catches exceptions and returns a
 * fixed fallback string instead of throwing. The class follows the dispose pattern, with an empty
 * virtual Dispose(bool) for subclasses to fill in.
 */
using System.Windows.Media;
using System.Windows;
using System.Xml.Linq;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Controls;
using Color = System.Drawing.Color;
using BELDANOR.Converters;

namespace BELDANOR.Classes
{
    public class IF_SVG : IDisposable
    {
        BELDANOR.Converters.LanguageConverter if_languageConverter = new BELDANOR.Converters.LanguageConverter();
        #region SVG
        //Get
        public string ToLineJoin(PenLineJoin InputPenLineJoin)
        {
            // Starts from "round", so any join not matched below is written as SVG round.
            try
            {
                string ReturnStr = "round";
                if (InputPenLineJoin == PenLineJoin.Miter)
                {
                    ReturnStr = "miter";
                }
                if (InputPenLineJoin == PenLineJoin.Bevel)
                {
                    ReturnStr = "bevel";
                }
                if (InputPenLineJoin == PenLineJoin.Round)
                {
                    ReturnStr = "round";
                }
                return ReturnStr;
            }
            catch
            {
                return "round";
            }
        }
        //Get
        public string ToLineCap(PenLineCap InputPenLineCap)
        {
            try
            {
                // Starts from "butt", so a cap not matched below, such as PenLineCap.Triangle, is
                // written as butt.
                string ReturnStr = "butt";
                if (InputPenLineCap == PenLineCap.Flat)
                {
                    ReturnStr = "butt";
                }
                if (InputPenLineCap == PenLineCap.Square)
                {
                    ReturnStr = "square";
                }
                if (InputPenLineCap == PenLineCap.Round)
                {
                    ReturnStr = "round";
                }
                return ReturnStr;
            }
            catch
            {
                return "butt";
            }
        }
        //Get
        public string ToHtmlColor(System.Windows.Media.Color InputColor)
        {
            try
            {
                // The alpha byte is copied, but the HTML form carries only red, green and blue:
                // A=128, R=255, G=0, B=0 gives "#FF0000".
                return ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(InputColor.A, InputColor.R, InputColor.G, InputColor.B));
            }
            catch
            {
                return "";
            }
        }
        //Get
        public string ToDash(string InputDash, double InputWidth)
        {
            // WPF dash lengths are multiples of the stroke width, while SVG wants absolute
            // lengths. For example, "2,1" with width 3 gives "6,3". Only the first two comma parts
            // are used. An unparseable part leaves "0", and a null input falls to the catch.
            try
            {
                string ReturnStr = "0";
                if (InputDash.Contains(","))
                {
                    string[] strArray = InputDash.Split(',');
                    double X1 = 0;
                    double X2 = 0;
                    if (double.TryParse(strArray[0], out X1) && double.TryParse(strArray[1], out X2))
                    {
                        ReturnStr = (X1 * InputWidth).ToString() + "," + (X2 * InputWidth).ToString();
                    }
                }
                else
                {
                    double X = 0;
                    if (double.TryParse(InputDash, out X))
                    {
                        ReturnStr = (X * InputWidth).ToString();
                    }

                }
                return ReturnStr;
            }
            catch
            {
                return "0";
            }
        }
        // 解析来自SVG的matrix变换字符串
        private static System.Windows.Media.Matrix ParseMatrixTransform(string transformString)
        {
            // 移除"matrix()"字符串，保留变换值
            string[] matrixValues = transformString.Replace("matrix(", "").Replace(")", "").Split(' ');

            // 确保matrixValues是一个有6个元素的数组
            if (matrixValues.Length != 6)
            {
                throw new ArgumentException("Invalid matrix transform string format.");
            }

            // 解析每个值并创建Matrix对象
            double m11 = double.Parse(matrixValues[0]);
            double m12 = double.Parse(matrixValues[1]);
            double m21 = double.Parse(matrixValues[2]);
            double m22 = double.Parse(matrixValues[3]);
            double offsetX = double.Parse(matrixValues[4]);
            double offsetY = double.Parse(matrixValues[5]);

            return new System.Windows.Media.Matrix(m11, m12, m21, m22, offsetX, offsetY);
        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is skipped because Dispose(true) has already run the cleanup.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Subclasses override this to release what they own when disposing is true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
    
        }
        #endregion  
    }
}
