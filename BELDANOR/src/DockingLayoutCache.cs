using BELDANOR.Enums;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR
{
    /// <summary>
    /// Holds the label layouts of DockingLayout.config; Load_DockingLayoutCache in MainWindow
    /// replaces G and pre-fills every slot.
    /// </summary>
    public static class G_DockingLayoutCache
    {
        // Globale statische Eigenschaft
        public static DockingLayoutCache G { get; set; }
    }

    /// <summary>
    /// One label layout for each docking position of a component (the file sections of the same
    /// names); Hidden is built in code.
    /// </summary>
    public class DockingLayoutCache
    {
        public DockingPositionValues Top_Left { get; set; }
        public DockingPositionValues Top_Center { get; set; }
        public DockingPositionValues Top_Right { get; set; }
        public DockingPositionValues Center_Left { get; set; }
        public DockingPositionValues Center_Center { get; set; }
        public DockingPositionValues Center_Right { get; set; }
        public DockingPositionValues Bottom_Left { get; set; }
        public DockingPositionValues Bottom_Center { get; set; }
        public DockingPositionValues Bottom_Right { get; set; }
        public DockingPositionValues Top_90 { get; set; }
        public DockingPositionValues Bottom_90 { get; set; }
        public DockingPositionValues Right_90 { get; set; }
        public DockingPositionValues Left_90 { get; set; }
        public DockingPositionValues Hidden { get; set; }
    }

    /// <summary>
    /// Where and how the six texts of a component (key, function, technical specification,
    /// engraving, installation, LRS) stand around its symbol. The attribute names of a
    /// PositionValues element are the property names, as Printing reads them.
    /// </summary>
    public class DockingPositionValues
    {
        public Color Key_Color { get; set; }
        public FontFamily Key_FontFamily { get; set; }
        public double Key_FontSize { get; set; }
        public FontStretch Key_FontStretch { get; set; }
        public FontStyle Key_FontStyle { get; set; }
        public FontWeight Key_FontWeight { get; set; }
        public DockingPosition Key_Position { get; set; }
        public double Key_Rotation { get; set; }
        public TextAlign Key_TextAlign { get; set; }
        public double Key_X { get; set; }
        public double Key_Y { get; set; }
        public Color Function_Color { get; set; }
        public FontFamily Function_FontFamily { get; set; }
        public double Function_FontSize { get; set; }
        public FontStretch Function_FontStretch { get; set; }
        public FontStyle Function_FontStyle { get; set; }
        public FontWeight Function_FontWeight { get; set; }
        public DockingPosition Function_Position { get; set; }
        public double Function_Rotation { get; set; }
        public TextAlign Function_TextAlign { get; set; }
        public double Function_X { get; set; }
        public double Function_Y { get; set; }
        public Color TechnicalSpecification_Color { get; set; }
        public FontFamily TechnicalSpecification_FontFamily { get; set; }
        public double TechnicalSpecification_FontSize { get; set; }
        public FontStretch TechnicalSpecification_FontStretch { get; set; }
        public FontStyle TechnicalSpecification_FontStyle { get; set; }
        public FontWeight TechnicalSpecification_FontWeight { get; set; }
        public DockingPosition TechnicalSpecification_Position { get; set; }
        public double TechnicalSpecification_Rotation { get; set; }
        public TextAlign TechnicalSpecification_TextAlign { get; set; }
        public double TechnicalSpecification_X { get; set; }
        public double TechnicalSpecification_Y { get; set; }
        public Color Engraved_Color { get; set; }
        public FontFamily Engraved_FontFamily { get; set; }
        public double Engraved_FontSize { get; set; }
        public FontStretch Engraved_FontStretch { get; set; }
        public FontStyle Engraved_FontStyle { get; set; }
        public FontWeight Engraved_FontWeight { get; set; }
        public DockingPosition Engraved_Position { get; set; }
        public double Engraved_Rotation { get; set; }
        public TextAlign Engraved_TextAlign { get; set; }
        public double Engraved_X { get; set; }
        public double Engraved_Y { get; set; }
        public Color Installation_Color { get; set; }
        public FontFamily Installation_FontFamily { get; set; }
        public double Installation_FontSize { get; set; }
        public FontStretch Installation_FontStretch { get; set; }
        public FontStyle Installation_FontStyle { get; set; }
        public FontWeight Installation_FontWeight { get; set; }
        public DockingPosition Installation_Position { get; set; }
        public double Installation_Rotation { get; set; }
        public TextAlign Installation_TextAlign { get; set; }
        public double Installation_X { get; set; }
        public double Installation_Y { get; set; }
        public Color LRS_Color { get; set; }
        public FontFamily LRS_FontFamily { get; set; }
        public double LRS_FontSize { get; set; }
        public FontStretch LRS_FontStretch { get; set; }
        public FontStyle LRS_FontStyle { get; set; }
        public FontWeight LRS_FontWeight { get; set; }
        public DockingPosition LRS_Position { get; set; }
        public double LRS_Rotation { get; set; }
        public TextAlign LRS_TextAlign { get; set; }
        public double LRS_X { get; set; }
        public double LRS_Y { get; set; }

        public DockingPositionValues()
        {
            Key_Color = Colors.Black;
            Key_FontFamily = new FontFamily("Arial");
            Key_FontSize = 10;
            Key_FontStretch = FontStretches.Normal;
            Key_FontStyle = FontStyles.Normal;
            Key_FontWeight = FontWeights.Normal;
            Key_Position = DockingPosition.Top_Left;
            Key_TextAlign = TextAlign.Left;
            Function_Color = Colors.Black;
            Function_FontFamily = new FontFamily("Arial");
            Function_FontSize = 10;
            Function_FontStretch = FontStretches.Normal;
            Function_FontStyle = FontStyles.Normal;
            Function_FontWeight = FontWeights.Normal;
            Function_Position = DockingPosition.Top_Left;
            Function_TextAlign = TextAlign.Left;
            TechnicalSpecification_Color = Colors.Black;
            TechnicalSpecification_FontFamily = new FontFamily("Arial");
            TechnicalSpecification_FontSize = 10;
            TechnicalSpecification_FontStretch = FontStretches.Normal;
            TechnicalSpecification_FontStyle = FontStyles.Normal;
            TechnicalSpecification_FontWeight = FontWeights.Normal;
            TechnicalSpecification_Position = DockingPosition.Top_Left;
            TechnicalSpecification_TextAlign = TextAlign.Left;
            Engraved_Color = Colors.Black;
            Engraved_FontFamily = new FontFamily("Arial");
            Engraved_FontSize = 10;
            Engraved_FontStretch = FontStretches.Normal;
            Engraved_FontStyle = FontStyles.Normal;
            Engraved_FontWeight = FontWeights.Normal;
            Engraved_Position = DockingPosition.Top_Left;
            Engraved_TextAlign = TextAlign.Left;
            Installation_Color = Colors.Black;
            Installation_FontFamily = new FontFamily("Arial");
            Installation_FontSize = 10;
            Installation_FontStretch = FontStretches.Normal;
            Installation_FontStyle = FontStyles.Normal;
            Installation_FontWeight = FontWeights.Normal;
            Installation_Position = DockingPosition.Top_Left;
            Installation_TextAlign = TextAlign.Left;
            LRS_Color = Colors.Black;
            LRS_FontFamily = new FontFamily("Arial");
            LRS_FontSize = 10;
            LRS_FontStretch = FontStretches.Normal;
            LRS_FontStyle = FontStyles.Normal;
            LRS_FontWeight = FontWeights.Normal;
            LRS_Position = DockingPosition.Top_Left;
            LRS_TextAlign = TextAlign.Left;
        }

        /// <summary>
        /// Reads a PositionValues element; a missing or malformed attribute throws, as the caller
        /// expects.
        /// </summary>
        public DockingPositionValues(XElement _element)
        {
            Key_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("Key_Color").Value);
            Key_FontFamily = new FontFamily(_element.Attribute("Key_FontFamily").Value);
            Key_FontSize = double.Parse(_element.Attribute("Key_FontSize").Value, CultureInfo.InvariantCulture);
            Key_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("Key_FontStretch").Value);
            Key_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("Key_FontStyle").Value);
            Key_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("Key_FontWeight").Value);
            Key_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("Key_Position").Value);
            Key_Rotation = double.Parse(_element.Attribute("Key_Rotation").Value, CultureInfo.InvariantCulture);
            Key_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("Key_TextAlign").Value);
            Key_X = double.Parse(_element.Attribute("Key_X").Value, CultureInfo.InvariantCulture);
            Key_Y = double.Parse(_element.Attribute("Key_Y").Value, CultureInfo.InvariantCulture);
            Function_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("Function_Color").Value);
            Function_FontFamily = new FontFamily(_element.Attribute("Function_FontFamily").Value);
            Function_FontSize = double.Parse(_element.Attribute("Function_FontSize").Value, CultureInfo.InvariantCulture);
            Function_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("Function_FontStretch").Value);
            Function_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("Function_FontStyle").Value);
            Function_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("Function_FontWeight").Value);
            Function_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("Function_Position").Value);
            Function_Rotation = double.Parse(_element.Attribute("Function_Rotation").Value, CultureInfo.InvariantCulture);
            Function_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("Function_TextAlign").Value);
            Function_X = double.Parse(_element.Attribute("Function_X").Value, CultureInfo.InvariantCulture);
            Function_Y = double.Parse(_element.Attribute("Function_Y").Value, CultureInfo.InvariantCulture);
            TechnicalSpecification_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("TechnicalSpecification_Color").Value);
            TechnicalSpecification_FontFamily = new FontFamily(_element.Attribute("TechnicalSpecification_FontFamily").Value);
            TechnicalSpecification_FontSize = double.Parse(_element.Attribute("TechnicalSpecification_FontSize").Value, CultureInfo.InvariantCulture);
            TechnicalSpecification_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("TechnicalSpecification_FontStretch").Value);
            TechnicalSpecification_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("TechnicalSpecification_FontStyle").Value);
            TechnicalSpecification_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("TechnicalSpecification_FontWeight").Value);
            TechnicalSpecification_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("TechnicalSpecification_Position").Value);
            TechnicalSpecification_Rotation = double.Parse(_element.Attribute("TechnicalSpecification_Rotation").Value, CultureInfo.InvariantCulture);
            TechnicalSpecification_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("TechnicalSpecification_TextAlign").Value);
            TechnicalSpecification_X = double.Parse(_element.Attribute("TechnicalSpecification_X").Value, CultureInfo.InvariantCulture);
            TechnicalSpecification_Y = double.Parse(_element.Attribute("TechnicalSpecification_Y").Value, CultureInfo.InvariantCulture);
            Engraved_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("Engraved_Color").Value);
            Engraved_FontFamily = new FontFamily(_element.Attribute("Engraved_FontFamily").Value);
            Engraved_FontSize = double.Parse(_element.Attribute("Engraved_FontSize").Value, CultureInfo.InvariantCulture);
            Engraved_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("Engraved_FontStretch").Value);
            Engraved_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("Engraved_FontStyle").Value);
            Engraved_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("Engraved_FontWeight").Value);
            Engraved_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("Engraved_Position").Value);
            Engraved_Rotation = double.Parse(_element.Attribute("Engraved_Rotation").Value, CultureInfo.InvariantCulture);
            Engraved_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("Engraved_TextAlign").Value);
            Engraved_X = double.Parse(_element.Attribute("Engraved_X").Value, CultureInfo.InvariantCulture);
            Engraved_Y = double.Parse(_element.Attribute("Engraved_Y").Value, CultureInfo.InvariantCulture);
            Installation_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("Installation_Color").Value);
            Installation_FontFamily = new FontFamily(_element.Attribute("Installation_FontFamily").Value);
            Installation_FontSize = double.Parse(_element.Attribute("Installation_FontSize").Value, CultureInfo.InvariantCulture);
            Installation_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("Installation_FontStretch").Value);
            Installation_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("Installation_FontStyle").Value);
            Installation_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("Installation_FontWeight").Value);
            Installation_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("Installation_Position").Value);
            Installation_Rotation = double.Parse(_element.Attribute("Installation_Rotation").Value, CultureInfo.InvariantCulture);
            Installation_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("Installation_TextAlign").Value);
            Installation_X = double.Parse(_element.Attribute("Installation_X").Value, CultureInfo.InvariantCulture);
            Installation_Y = double.Parse(_element.Attribute("Installation_Y").Value, CultureInfo.InvariantCulture);
            LRS_Color = (Color)ColorConverter.ConvertFromString(_element.Attribute("LRS_Color").Value);
            LRS_FontFamily = new FontFamily(_element.Attribute("LRS_FontFamily").Value);
            LRS_FontSize = double.Parse(_element.Attribute("LRS_FontSize").Value, CultureInfo.InvariantCulture);
            LRS_FontStretch = (FontStretch)new FontStretchConverter().ConvertFromString(_element.Attribute("LRS_FontStretch").Value);
            LRS_FontStyle = (FontStyle)new FontStyleConverter().ConvertFromString(_element.Attribute("LRS_FontStyle").Value);
            LRS_FontWeight = (FontWeight)new FontWeightConverter().ConvertFromString(_element.Attribute("LRS_FontWeight").Value);
            LRS_Position = (DockingPosition)Enum.Parse(typeof(DockingPosition), _element.Attribute("LRS_Position").Value);
            LRS_Rotation = double.Parse(_element.Attribute("LRS_Rotation").Value, CultureInfo.InvariantCulture);
            LRS_TextAlign = (TextAlign)Enum.Parse(typeof(TextAlign), _element.Attribute("LRS_TextAlign").Value);
            LRS_X = double.Parse(_element.Attribute("LRS_X").Value, CultureInfo.InvariantCulture);
            LRS_Y = double.Parse(_element.Attribute("LRS_Y").Value, CultureInfo.InvariantCulture);
        }
    }
}
