/*
 * Builds one text block for each shared component and shows the blocks in GridText. Which parts go
 * into a block depends on the checkboxes, and any checkbox click rebuilds all of them. On export,
 * the user picks an existing PDF. Each selected block becomes a yellow free-text annotation with a
 * red callout on the document's first page, and the file is saved back to the same path.
 */
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using BELDANOR.References;
using Spire.Pdf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Syncfusion.Windows.Shared;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;

namespace BELDANOR.Windows
{
    public partial class PdfExport : ChromelessWindow, INotifyPropertyChanged
    {

        public ObservableCollection<RefComponent> shareComponents { get; set; } = new ObservableCollection<RefComponent>();

        public List<PdfExportText> PdfExportText { get; set; } = new List<PdfExportText>();

        /// <summary>
        /// Key is checked before the first build, so every component starts with its generated key.
        /// </summary>
        public PdfExport(ref ObservableCollection<RefComponent> _ShareComponents)
        {
            this.shareComponents = _ShareComponents;
            InitializeComponent();
            CheckBox_Key.IsChecked = true;
            GeneratePdfExportText();
            Mouse.OverrideCursor = null;
            DataContext = this;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void ChromelessWindow_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                Close();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        private void Export_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                System.Windows.Forms.OpenFileDialog dialog = new System.Windows.Forms.OpenFileDialog();
                // Although this is an open dialog, the chosen file is both the source and the
                // target, because SaveToFile writes back to that same path.
                dialog.InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop");
                dialog.Filter = "PDF Document (.pdf)|*.pdf";
                dialog.Title = "Select";
                dialog.FilterIndex = 1;
                dialog.RestoreDirectory = true;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
                    string file = new FileInfo(dialog.FileName).ToString();
                    PdfDocument? pdfDocument = new PdfDocument(file);
                    // All annotations go onto the first page only. A document with no pages throws
                    // here, and the catch block reports the error.
                    PdfPageBase pdfPage = pdfDocument.Pages[0];
                    int x = 0;
                    foreach (PdfExportText pdfExportText in GridText.SelectedItems.Cast<PdfExportText>().ToList())
                    {
                        // Each box is moved further right. The first three boxes start at x*2 =
                        // 20, 40 and 60, all 40 units down the page. Each is sized to the measured
                        // text, plus 2 units of height.
                        x += 10;
                        //export text
                        System.Windows.Size s = MeasureString(pdfExportText.Generated);
                        Spire.Pdf.Annotations.PdfFreeTextAnnotation feeText = new Spire.Pdf.Annotations.PdfFreeTextAnnotation(new RectangleF(x * 2, 40f, (float)s.Width, (float)s.Height + 2f));
                        feeText.Text = pdfExportText.Generated;
                        Spire.Pdf.Graphics.PdfFont pdfFont = new Spire.Pdf.Graphics.PdfFont(Spire.Pdf.Graphics.PdfFontFamily.TimesRoman, 10);
                        Spire.Pdf.Annotations.PdfAnnotationBorder pdfBorder = new Spire.Pdf.Annotations.PdfAnnotationBorder(2);
                        // The three callout points run straight down from the top of the page to
                        // the box's top edge at y = 40, at the box's own left x.
                        feeText.CalloutLines = new PointF[] { new PointF(x * 2, 0f), new PointF(x * 2, 25f), new PointF(x * 2, 40f) };
                        feeText.AnnotationIntent = Spire.Pdf.Annotations.PdfAnnotationIntent.None;
                        feeText.Flags = Spire.Pdf.Annotations.PdfAnnotationFlags.Print;
                        feeText.Font = pdfFont;
                        feeText.Author = "BELDANOR";
                        feeText.Name = pdfExportText.Generated;
                        feeText.Border = pdfBorder;
                        feeText.BorderColor = System.Drawing.Color.Red;
                        feeText.LineEndingStyle = Spire.Pdf.Annotations.PdfLineEndingStyle.ROpenArrow;
                        feeText.Color = System.Drawing.Color.Yellow;
                        feeText.TextMarkupColor = System.Drawing.Color.Black;
                        feeText.Opacity = 0.8F;
                        pdfPage.AnnotationsWidget.Add(feeText);
                    }
                    //save
                    pdfDocument.SaveToFile(file, FileFormat.PDF);
                    // If no rows were selected, the file is still saved, with no annotations
                    // added.
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                // The cursor is reset before the message box appears, so the error dialog is not
                // shown with a wait cursor. The full exception text is shown.
                System.Windows.Input.Mouse.OverrideCursor = null;
                CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
            }
            System.Windows.Input.Mouse.OverrideCursor = null;
            // Runs on both success and failure and brings this window back to the front after the
            // file dialog.
            Activate();
        }

        private void CheckBox_Click(object sender, RoutedEventArgs e)
        {
            GeneratePdfExportText();
        }

        private void GeneratePdfExportText()
        {
            // Each call builds a new list of new entries and assigns it to ItemsSource again, so
            // the grid always shows the current checkbox choice.
            PdfExportText = new List<PdfExportText>();
            foreach (RefComponent component in shareComponents)
            {
                PdfExportText pdfExportText = new PdfExportText();
                // Parts are appended in a fixed order: key, label, datapoints, wires, articles,
                // then additional articles. A newline is added only when text is already present.
                // For example, with Key and Wire checked, key "K1" and one wire "W1" of type "T"
                // and gauge "G" give "K1\nW1 [T G]".
                if (CheckBox_Key.IsChecked.GetValueOrDefault())
                {
                    if (!string.IsNullOrEmpty(pdfExportText.Generated))
                    {
                        pdfExportText.Generated += "\n";
                    }
                    pdfExportText.Generated += component.ComponentGeneratedKey;
                }
                if (CheckBox_Label.IsChecked.GetValueOrDefault())
                {
                    if (!string.IsNullOrEmpty(pdfExportText.Generated))
                    {
                        pdfExportText.Generated += "\n";
                    }
                    pdfExportText.Generated += component.ComponentGeneratedLabel;
                }
                if (CheckBox_Datapoint.IsChecked.GetValueOrDefault())
                {
                    foreach (RefDatapoint datapoint in component.ComponentDatapoints)
                    {
                        if (!string.IsNullOrEmpty(pdfExportText.Generated))
                        {
                            pdfExportText.Generated += "\n";
                        }
                        pdfExportText.Generated += datapoint.DatapointProtocol + " " + datapoint.DatapointType + " " + datapoint.DatapointFunction;
                    }
                }
                if (CheckBox_Wire.IsChecked.GetValueOrDefault())
                {
                    foreach (RefWire wire in component.ComponentWires)
                    {
                        if (!string.IsNullOrEmpty(pdfExportText.Generated))
                        {
                            pdfExportText.Generated += "\n";
                        }
                        pdfExportText.Generated += wire.WireGeneratedKey + " [" + wire.WireType + " " + wire.WireGauge + "]";
                    }
                }
                if (CheckBox_Article.IsChecked.GetValueOrDefault())
                {
                    // Article names are joined with ", " into one line. That line is added only if
                    // at least one article exists, so an empty list adds no blank line.
                    string articles = "";
                    foreach (RefArticle article in component.ComponentArticles)
                    {
                        if (!string.IsNullOrEmpty(articles))
                        {
                            articles += ", ";
                        }
                        articles += article.ArticleName;
                    }
                    if (!string.IsNullOrEmpty(articles))
                    {
                        if (!string.IsNullOrEmpty(pdfExportText.Generated))
                        {
                            pdfExportText.Generated += "\n";
                        }
                        pdfExportText.Generated += articles;
                    }
                }
                if (CheckBox_Additional.IsChecked.GetValueOrDefault())
                {
                    string articles = "";
                    foreach (RefArticle article in component.ComponentAdditionalArticles)
                    {
                        if (!string.IsNullOrEmpty(articles))
                        {
                            articles += ", ";
                        }
                        articles += article.ArticleName;
                    }
                    if (!string.IsNullOrEmpty(articles))
                    {
                        if (!string.IsNullOrEmpty(pdfExportText.Generated))
                        {
                            pdfExportText.Generated += "\n";
                        }
                        pdfExportText.Generated += articles;
                    }
                }
                // A component with no selected content still gets its own row.
                PdfExportText.Add(pdfExportText);
            }
            GridText.ItemsSource = PdfExportText;
        }

        private void GridText_QueryRowHeight(object sender, Syncfusion.UI.Xaml.Grid.QueryRowHeightEventArgs e)
        {
            var options = new Syncfusion.UI.Xaml.Grid.GridRowSizingOptions();
            // Uses the auto-fit height for multi-line text but never goes below the grid's normal
            // RowHeight. If auto-fit fails, the default height stays.
            if (GridText.GridColumnSizer.GetAutoRowHeight(e.RowIndex, options, out var height, false))
            {
                if (height < GridText.RowHeight)
                {
                    height = GridText.RowHeight;
                }
                e.Height = height;
                e.Handled = true;
            }
        }

        /// <summary>
        /// The text is measured without wrapping and without limits, so the width is that of the
        /// longest line and the height grows with the line count. Arrange is called so that
        /// ActualWidth and ActualHeight hold the measured values.
        /// </summary>
        private System.Windows.Size MeasureString(string candidate)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Text = candidate;
            textBlock.FontSize = 11;
            textBlock.FontFamily = new System.Windows.Media.FontFamily("TimesRoman");
            textBlock.TextWrapping = TextWrapping.NoWrap;
            textBlock.Measure(new System.Windows.Size(Double.PositiveInfinity, Double.PositiveInfinity));
            textBlock.Arrange(new Rect(textBlock.DesiredSize));
            return new System.Windows.Size(textBlock.ActualWidth, textBlock.ActualHeight);
        }

    }
}
