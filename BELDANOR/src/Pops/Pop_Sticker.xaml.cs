using MahApps.Metro.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Prints a sticker (Tools > Aufkleber): the typed lines, centred, in the chosen font size,
    /// on the printer and paper picked in the print dialog (a label printer). Escape closes.
    /// </summary>
    public partial class Pop_Sticker : MetroWindow
    {
        public Pop_Sticker()
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;
        }

        private void Btn_Print_Click(object sender, RoutedEventArgs e)
        {
            PrintDialog printDialog = new PrintDialog();
            if (printDialog.ShowDialog() != true) return;

            double fontSize;
            if (!double.TryParse(Tb_FontSize.Text, out fontSize) || fontSize <= 0) fontSize = 24;

            // The text is laid out on the printable area of the chosen paper.
            TextBlock sticker = new TextBlock
            {
                Text = Tb_Text.Text,
                FontSize = fontSize,
                TextAlignment = TextAlignment.Center,
                TextWrapping = TextWrapping.Wrap,
                VerticalAlignment = VerticalAlignment.Center,
                Width = printDialog.PrintableAreaWidth,
            };
            Size size = new Size(printDialog.PrintableAreaWidth, printDialog.PrintableAreaHeight);
            sticker.Measure(size);
            sticker.Arrange(new Rect(new Point(0, (size.Height - sticker.DesiredSize.Height) / 2), sticker.DesiredSize));
            printDialog.PrintVisual(sticker, Title);
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape) { Close(); }
        }
    }
}
