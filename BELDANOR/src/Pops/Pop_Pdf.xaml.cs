/*
 * Groups the wires of an ExcelASP into one grid row per component key, then writes the rows the
 * user selects onto the first page of a chosen PDF as printable callout notes. The constructor
 * stores the ASP and calls Load, which builds the rows, sorts them and binds them to the grid.
 * Both Assign handlers follow the same path: commit grid edits, pick a PDF, size each note with
 * MeasureString, place the notes left to right and save over the same file. They differ only in
 * whether the article names are added as a last line of the note.
 */
using MahApps.Metro.Controls;
using Spire.Pdf;
using Spire.Pdf.Annotations;
using Spire.Pdf.Graphics;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using xFrm = System.Windows.Forms;
using Color = System.Drawing.Color;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;

using BELDANOR.Classes;
using BELDANOR.Converters;
using BELDANOR.StyleMessageBox;

namespace BELDANOR.Pops
{
    public partial class Pop_Pdf : MetroWindow
    {
        /// <summary>
        /// Supplies the localized strings used for dialog titles and error captions.
        /// </summary>
        LanguageConverter if_languageConverter = new LanguageConverter();

        /// <summary>
        /// The ASP must be stored before Load runs, because Load reads its components; in the other
        /// order Load would read the instance made by the field initializer.
        /// </summary>
        public Pop_Pdf(ExcelASP asp)
        {
            InitializeComponent();
            _excelASP = asp;
            Load();
        }

        /// <summary>
        /// Escape closes the popup at once, before any focused control handles the key.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
                Close();
        }

        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Rows bound to the grid; Load replaces the whole list on each call.
        /// </summary>
        List<xWire> ListWires = new List<xWire>();
        /// <summary>
        /// One grid row per distinct component key, merging all wires that share that key.
        /// </summary>
        public class xWire
        {
            public string Component_Key { get; set; }
            public string Component_Function { get; set; }
            /// <summary>
            /// One line per wire, joined with "\n": wire key directly followed by its counter, two
            /// spaces, type, one space, gauge. For example key "W", counter 3, type "T" and gauge
            /// "G" give "W3  T G".
            /// </summary>
            public string Wires { get; set; }

            /// <summary>
            /// Non-empty article names of the component, joined by " | ".
            /// </summary>
            public string Articles { get; set; }

            /// <summary>
            /// Number of wires merged into this row.
            /// </summary>
            public int Counter { get; set; }
        }

        ExcelASP _excelASP = new ExcelASP();

        public void Load()
        {
            try
            {
                // Starting from a new list keeps a repeated Load from adding the same wires twice.
                ListWires = new List<xWire>();
                // Unbinding first means the grid stays empty, not stale, if building the rows
                // throws.
                Docking_Datagrid.ItemsSource = null;
                Docking_Datagrid.CanUserAddRows = false;
                Docking_Datagrid.AutoGenerateColumns = false;

                foreach (ExcelComponent component in _excelASP.components)
                {
                    foreach (ExcelWire wire in component.wires)
                    {
                        // The first wire seen for a key creates the row; later wires with the same
                        // key only add a line and raise the counter.
                        if (!ListWires.Exists(x => x.Component_Key == wire.key_component))
                        {
                            xWire item = new xWire();
                            item.Component_Key = wire.key_component;
                            item.Component_Function = wire.keyValues.KEY_COMPONENT_FUNCTION;
                            item.Wires = wire.Key + wire.Counter + "  " + wire.Type + " " + wire.Gauge;
                            // Counts the wire that created the row, so a row with three wires ends
                            // at 3.
                            item.Counter = 1;

                            item.Articles = "";
                            // Articles come only from the component of the first wire with this
                            // key; if the same key shows up under another component, that
                            // component's articles are not added.
                            foreach (ExcelArticle article in component.harticles)
                            {
                                if (article.Name.Length > 0)
                                {
                                    if (item.Articles.Length > 0)
                                        item.Articles = item.Articles + " | " + article.Name;
                                    else
                                        item.Articles = article.Name;
                                }
                            }
                            

                            ListWires.Add(item);
                        }
                        else
                        {
                            // Appends the next wire as a new line of the existing row; each First
                            // call searches the list again from the start.
                            ListWires.First(x => x.Component_Key == wire.key_component).Wires = 
                                ListWires.First(x => x.Component_Key == wire.key_component).Wires + "\n" + wire.Key + wire.Counter + "  " + wire.Type + " " + wire.Gauge;
                            ListWires.First(x => x.Component_Key == wire.key_component).Counter++;
                        }
                    }
                }
                
                // Sorts rows by component key with the default string comparer, so the grid lists
                // components in key order, not in the order they were read.
                var _tempList = from s in ListWires
                                orderby s.Component_Key
                                select s;
                ListWires = _tempList.ToList();

                Docking_Datagrid.ItemsSource = ListWires;
            }
            catch (Exception ex)
            {
                // The full exception text goes into the message box, and the grid stays unbound.
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }
        }

        /// <summary>
        /// The header checkbox selects every row; Refresh redraws row templates that show the
        /// selection.
        /// </summary>
        private void Docking_Grid_Check_Checked(object sender, RoutedEventArgs e)
        {
            Docking_Datagrid.SelectAll();
            Docking_Datagrid.Items.Refresh();
        }

        private void Docking_Grid_Check_Unchecked(object sender, RoutedEventArgs e)
        {
            Docking_Datagrid.UnselectAll();
            Docking_Datagrid.Items.Refresh();
        }

        private void Docking_Grid_Assign_Click(object sender, RoutedEventArgs e)
        {
            // Commits any pending cell edit before the selected rows are read.
            Docking_Datagrid.CommitEdit();
            try
            {
                using (xFrm.OpenFileDialog dialog = new xFrm.OpenFileDialog())
                {
                    // The dialog opens on the user's desktop; RestoreDirectory puts the process's
                    // current directory back after the dialog closes.
                    dialog.InitialDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Desktop");
                    dialog.Filter = "PDF Document (.pdf)|*.pdf";
                    dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = true;

                    if (dialog.ShowDialog() == xFrm.DialogResult.OK)
                    {
                        // The wait cursor is cleared after the try/catch, so it is reset on error
                        // as well.
                        Mouse.OverrideCursor = Cursors.Wait;

                        string file_path = new FileInfo(dialog.FileName).ToString();
                        PdfDocument pdf = new PdfDocument(file_path);
                        // Notes go only onto the first page; a PDF with no pages throws here and
                        // ends in the error box.
                        PdfPageBase page = pdf.Pages[0];
                        // Despite its name, this drives the horizontal position: x is note_top *
                        // 2, so the first note sits at 20, the second at 40, the third at 60.
                        int note_top = 0;
                        // Copies the selection into a new collection before looping, so the notes
                        // follow the grid's SelectedItems order.
                        foreach (xWire modelItem in new ObservableCollection<xWire>(Docking_Datagrid.SelectedItems.Cast<xWire>()))
                        {
                            note_top = note_top + 10;

                            // The box size comes from WPF text measuring at size 11, while the
                            // note font is 10 points, which leaves some spare room in the box.
                            Size size = MeasureString(modelItem.Component_Key + "\n" + modelItem.Component_Function + "\n" + modelItem.Wires);

                            // Every note box starts at y = 40, so notes differ only in x and may
                            // overlap when their widths exceed the 20-unit step.
                            PdfFreeTextAnnotation comment = new PdfFreeTextAnnotation(new RectangleF(((note_top * 2)), 40, (float)size.Width, (float)size.Height));
                            comment.Text = modelItem.Component_Key + "\n" + modelItem.Component_Function + "\n" + modelItem.Wires;
                            PdfFont font = new PdfFont(PdfFontFamily.TimesRoman, 10);
                            // The callout is a vertical line at the note's x, running from y 0 to
                            // y 40, where the box starts.
                            comment.CalloutLines = new PointF[] {
                            new PointF(((note_top * 2)), 0),
                            new PointF(((note_top * 2)), 25),
                            new PointF(((note_top * 2)), 40)};



                            comment.AnnotationIntent = PdfAnnotationIntent.FreeTextCallout;
                            comment.Flags = PdfAnnotationFlags.Print;
                            comment.Font = font;
                            comment.Author = "BELDANOR";
                            // The component key becomes the annotation name, so notes can be told
                            // apart in a PDF viewer.
                            comment.Name = modelItem.Component_Key;
                            PdfAnnotationBorder border = new PdfAnnotationBorder(2);
                            comment.Border = border;
                            comment.BorderColor = new PdfRGBColor(Color.Red);
                            comment.LineEndingStyle = PdfLineEndingStyle.ROpenArrow;
                            comment.Color = new PdfRGBColor(Color.Yellow);
                            comment.TextMarkupColor = new PdfRGBColor(Color.Black);
                            comment.Opacity = 0.8F;
                            page.AnnotationsWidget.Add(comment);
                        }

                        // The result overwrites the chosen file in place; the original content is
                        // not kept separately.
                        pdf.SaveToFile(file_path, FileFormat.PDF);
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            // Runs after both success and failure, clearing the wait cursor.
            Mouse.OverrideCursor = null;
            // Brings the popup back to the front after the file dialog.
            Activate();
        }

        /// <summary>
        /// Same flow as Docking_Grid_Assign_Click, but the note ends with the component's article
        /// names.
        /// </summary>
        private void Docking_Grid_Assign_Articles_Click(object sender, RoutedEventArgs e)
        {
            Docking_Datagrid.CommitEdit();
            try
            {
                using (xFrm.OpenFileDialog dialog = new xFrm.OpenFileDialog())
                {
                    dialog.InitialDirectory = Environment.ExpandEnvironmentVariables(@"%USERPROFILE%\Desktop");
                    dialog.Filter = "PDF Document (.pdf)|*.pdf";
                    dialog.Title = if_languageConverter.ConvertInCode("LANG.IC.Select");
                    dialog.FilterIndex = 1;
                    dialog.RestoreDirectory = true;

                    if (dialog.ShowDialog() == xFrm.DialogResult.OK)
                    {
                        Mouse.OverrideCursor = Cursors.Wait;

                        string file_path = new FileInfo(dialog.FileName).ToString();
                        PdfDocument pdf = new PdfDocument(file_path);
                        PdfPageBase page = pdf.Pages[0];
                        int note_top = 0;
                        foreach (xWire modelItem in new ObservableCollection<xWire>(Docking_Datagrid.SelectedItems.Cast<xWire>()))
                        {
                            note_top = note_top + 10;

                            // If Articles is empty, the text ends with a blank line, which still
                            // adds one line of height to the box.
                            Size size = MeasureString(modelItem.Component_Key + "\n" + modelItem.Component_Function + "\n" + modelItem.Wires +"\n"+ modelItem.Articles);

                            PdfFreeTextAnnotation comment = new PdfFreeTextAnnotation(new RectangleF(((note_top * 2)), 40, (float)size.Width, (float)size.Height));
                            comment.Text = modelItem.Component_Key + "\n" + modelItem.Component_Function + "\n" + modelItem.Wires +"\n"+ modelItem.Articles;
                            PdfFont font = new PdfFont(PdfFontFamily.TimesRoman, 10);
                            comment.CalloutLines = new PointF[] {
                        new PointF(((note_top * 2)), 0),
                        new PointF(((note_top * 2)), 25),
                        new PointF(((note_top * 2)), 40)};

                            comment.AnnotationIntent = PdfAnnotationIntent.FreeTextCallout;
                            comment.Flags = PdfAnnotationFlags.Print;
                            comment.Font = font;
                            comment.Author = "BELDANOR";
                            comment.Name = modelItem.Component_Key;
                            PdfAnnotationBorder border = new PdfAnnotationBorder(2);
                            comment.Border = border;
                            comment.BorderColor = new PdfRGBColor(Color.Red);
                            comment.LineEndingStyle = PdfLineEndingStyle.ROpenArrow;
                            comment.Color = new PdfRGBColor(Color.Yellow);
                            comment.TextMarkupColor = new PdfRGBColor(Color.Black);
                            comment.Opacity = 0.8F;
                            page.AnnotationsWidget.Add(comment);
                        }
                        
                        pdf.SaveToFile(file_path, FileFormat.PDF);
                        GC.Collect();
                    }
                }
            }
            catch (Exception ex)
            {
                XMessageBox.Show(if_languageConverter.ConvertInCode("LANG.IC.Error"), ex.ToString(), XMessageBoxType.Error);
            }

            Mouse.OverrideCursor = null;
            Activate();
        }
        
        /// <summary>
        /// Measures the text as one unwrapped block in a TextBlock that is never shown, so each
        /// "\n" adds a line of height and the longest line sets the width.
        /// </summary>
        private Size MeasureString(string candidate)
        {
            var textBlock = new TextBlock
            {
                Text = candidate,
                FontSize = 11,
                FontFamily = new FontFamily("TimesRoman"),
                TextWrapping = TextWrapping.NoWrap
            };

            // Measuring against infinite space gives the text's natural size with no clipping.
            textBlock.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Arrange is needed because ActualWidth and ActualHeight stay zero until the element
            // has been arranged.
            textBlock.Arrange(new Rect(textBlock.DesiredSize));
            return new Size(textBlock.ActualWidth, textBlock.ActualHeight);
        }
    }
}
