/*
 * Edits a project's nineteen text values, R1 to R19, and two images in a dialog window. It copies
 * the values into text boxes when the window opens and copies them back into the project when it
 * closes. The images are held in the project as base64 text, not in any text box, and are decoded
 * into the two Image controls whenever they change. The same set of values can be written to and
 * read back from an XML file with one element per value carrying a Wert attribute, either a shared
 * default file under the resource folders or a per-project file under the project cache path.
 * Imports first push the current text into the project so that a failed import can reload the
 * earlier state; failed writes are silent, while failed reads show a message.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Converters;

namespace BELDANOR.Pops
{
    /// <summary>
    ///     Interaction logic for Pop_ProjectAspSettings.xaml
    /// </summary>
    public partial class Pop_ProjectAspSettings : MetroWindow
    {
        private readonly LanguageConverter if_languageConverter = new LanguageConverter();

        // ********** Variablen

        private Classes.Project Local_Project = new Classes.Project();

        // ********** Construktor
        public Pop_ProjectAspSettings(ref Classes.Project _project)
        {
            InitializeComponent();

            // Replaces the empty Project from the field initializer with the one passed in, which
            // Load, Save, the imports and the image buttons all read or write.
            Local_Project = _project;

            // Must follow InitializeComponent, because Load writes into the text boxes and Image
            // controls that it creates.
            Load();
        }

        /// <summary>
        /// As a preview handler it sees Enter before a focused text box does, so Enter closes the
        /// window from any field; closing raises Closing, which saves.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter) Close();
        }

        /// <summary>
        /// Runs however the window is closed, by Enter or the title bar, so edits in the text boxes
        /// reach the project without a separate confirm step.
        /// </summary>
        private void MetroWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            Save();
        }


        // ********** Methoden

        public void Save()
        {
            // Copies only the nineteen text fields; Image1 and Image2 are left alone here because
            // the image, clear and import handlers already write them straight into Local_Project.
            Local_Project.R1 = Tb_R1.Text;
            Local_Project.R2 = Tb_R2.Text;
            Local_Project.R3 = Tb_R3.Text;
            Local_Project.R4 = Tb_R4.Text;
            Local_Project.R5 = Tb_R5.Text;
            Local_Project.R6 = Tb_R6.Text;
            Local_Project.R7 = Tb_R7.Text;
            Local_Project.R8 = Tb_R8.Text;
            Local_Project.R9 = Tb_R9.Text;
            Local_Project.R10 = Tb_R10.Text;
            Local_Project.R11 = Tb_R11.Text;
            Local_Project.R12 = Tb_R12.Text;
            Local_Project.R13 = Tb_R13.Text;
            Local_Project.R14 = Tb_R14.Text;
            Local_Project.R15 = Tb_R15.Text;
            Local_Project.R16 = Tb_R16.Text;
            Local_Project.R17 = Tb_R17.Text;
            Local_Project.R18 = Tb_R18.Text;
            Local_Project.R19 = Tb_R19.Text;
        }

        /// <summary>
        /// Fills the text boxes from the project and shows each stored image; an empty image string
        /// leaves that Image control as it was, which is why the import failure path clears the
        /// sources before calling here.
        /// </summary>
        public void Load()
        {
            Tb_R1.Text = Local_Project.R1;
            Tb_R2.Text = Local_Project.R2;
            Tb_R3.Text = Local_Project.R3;
            Tb_R4.Text = Local_Project.R4;
            Tb_R5.Text = Local_Project.R5;
            Tb_R6.Text = Local_Project.R6;
            Tb_R7.Text = Local_Project.R7;
            Tb_R8.Text = Local_Project.R8;
            Tb_R9.Text = Local_Project.R9;
            Tb_R10.Text = Local_Project.R10;
            Tb_R11.Text = Local_Project.R11;
            Tb_R12.Text = Local_Project.R12;
            Tb_R13.Text = Local_Project.R13;
            Tb_R14.Text = Local_Project.R14;
            Tb_R15.Text = Local_Project.R15;
            Tb_R16.Text = Local_Project.R16;
            Tb_R17.Text = Local_Project.R17;
            Tb_R18.Text = Local_Project.R18;
            Tb_R19.Text = Local_Project.R19;

            // Decodes the base64 text back into image bytes; text that is not valid base64, or
            // bytes that are not a readable image, throw in this block, and Load has no catch of
            // its own.
            if (Local_Project.Image1.ToString().Length > 0)
            {
                var utf8 = new ASCIIEncoding();
                var bytes = Convert.FromBase64String(Local_Project.Image1.ToString());

                var bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = new MemoryStream(bytes);
                // OnLoad makes EndInit read the whole stream at once, so the bitmap no longer
                // needs the MemoryStream after that call.
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                ImageSource source = bi;

                Image1.Source = source;
            }

            if (Local_Project.Image2.ToString().Length > 0)
            {
                var utf8 = new ASCIIEncoding();
                var bytes = Convert.FromBase64String(Local_Project.Image2.ToString());

                var bi = new BitmapImage();
                bi.BeginInit();
                bi.StreamSource = new MemoryStream(bytes);
                bi.CacheOption = BitmapCacheOption.OnLoad;
                bi.EndInit();
                ImageSource source = bi;

                Image2.Source = source;
            }
        }

        /// <summary>
        /// Writes the current values to the shared default file as a Root element with one child
        /// per value, R1 to R19 then Image1 and Image2; for example, a text box R3 holding abc
        /// becomes an element named R3 whose Wert attribute is abc.
        /// </summary>
        private void Btn_Export_Click(object sender, RoutedEventArgs e)
        {
            var xdocument = new XElement("Root");

            // Text is taken from the text boxes rather than from Local_Project, so edits are
            // exported even though Save has not run yet.
            var xmlo_p1 = new XElement("R1", new XAttribute("Wert", Tb_R1.Text));
            xdocument.Add(xmlo_p1);

            var xmlo_p2 = new XElement("R2", new XAttribute("Wert", Tb_R2.Text));
            xdocument.Add(xmlo_p2);

            var xmlo_p3 = new XElement("R3", new XAttribute("Wert", Tb_R3.Text));
            xdocument.Add(xmlo_p3);

            var xmlo_p4 = new XElement("R4", new XAttribute("Wert", Tb_R4.Text));
            xdocument.Add(xmlo_p4);

            var xmlo_p5 = new XElement("R5", new XAttribute("Wert", Tb_R5.Text));
            xdocument.Add(xmlo_p5);

            var xmlo_p6 = new XElement("R6", new XAttribute("Wert", Tb_R6.Text));
            xdocument.Add(xmlo_p6);

            var xmlo_p7 = new XElement("R7", new XAttribute("Wert", Tb_R7.Text));
            xdocument.Add(xmlo_p7);

            var xmlo_p8 = new XElement("R8", new XAttribute("Wert", Tb_R8.Text));
            xdocument.Add(xmlo_p8);

            var xmlo_p9 = new XElement("R9", new XAttribute("Wert", Tb_R9.Text));
            xdocument.Add(xmlo_p9);

            var xmlo_p10 = new XElement("R10", new XAttribute("Wert", Tb_R10.Text));
            xdocument.Add(xmlo_p10);

            var xmlo_p11 = new XElement("R11", new XAttribute("Wert", Tb_R11.Text));
            xdocument.Add(xmlo_p11);

            var xmlo_p12 = new XElement("R12", new XAttribute("Wert", Tb_R12.Text));
            xdocument.Add(xmlo_p12);

            var xmlo_p13 = new XElement("R13", new XAttribute("Wert", Tb_R13.Text));
            xdocument.Add(xmlo_p13);

            var xmlo_p14 = new XElement("R14", new XAttribute("Wert", Tb_R14.Text));
            xdocument.Add(xmlo_p14);

            var xmlo_p15 = new XElement("R15", new XAttribute("Wert", Tb_R15.Text));
            xdocument.Add(xmlo_p15);

            var xmlo_p16 = new XElement("R16", new XAttribute("Wert", Tb_R16.Text));
            xdocument.Add(xmlo_p16);

            var xmlo_p17 = new XElement("R17", new XAttribute("Wert", Tb_R17.Text));
            xdocument.Add(xmlo_p17);

            var xmlo_p18 = new XElement("R18", new XAttribute("Wert", Tb_R18.Text));
            xdocument.Add(xmlo_p18);

            var xmlo_p19 = new XElement("R19", new XAttribute("Wert", Tb_R19.Text));
            xdocument.Add(xmlo_p19);

            // Images come from Local_Project because they have no text box; an empty string gives
            // an empty Wert, which imports back as no image.
            var xmlo_p20 = new XElement("Image1", new XAttribute("Wert", Local_Project.Image1));
            xdocument.Add(xmlo_p20);

            var xmlo_p21 = new XElement("Image2", new XAttribute("Wert", Local_Project.Image2));
            xdocument.Add(xmlo_p21);

            try
            {
                // The server copy is written only if a file of that name already exists there;
                // otherwise the local resource folder gets it, so this button does not create a
                // new default file on the server. Any failure, such as a missing folder or no
                // write access, is swallowed without a message.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\ISPASP_default.config"))
                    xdocument.Save(G_Settings.G.Pfad_ResourcenXServer + "\\System\\ISPASP_default.config");
                else
                    xdocument.Save(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\ISPASP_default.config");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Loads the shared default file from the same server-or-local location the export uses,
        /// replacing all nineteen text values and both images.
        /// </summary>
        private void Btn_Import_Click(object sender, RoutedEventArgs e)
        {
            // The image strings are set aside because they are the only values the import writes
            // straight into the project, and the catch must put them back.
            var oldImage1 = Local_Project.Image1;
            var oldImage2 = Local_Project.Image2;
            // Pushes the current text boxes into the project before any are overwritten, so Load
            // in the catch can restore them if the import stops halfway; for example, R1 to R5 may
            // already be replaced when R6 turns out to be missing.
            Save();
            try
            {
                XElement xmi;

                // If the server file is missing and the local one is too, XElement.Load throws and
                // the catch reports the failure; a file that is not well-formed XML fails the same
                // way.
                if (File.Exists(G_Settings.G.Pfad_ResourcenXServer + "\\System\\ISPASP_default.config"))
                    xmi = XElement.Load(G_Settings.G.Pfad_ResourcenXServer + "\\System\\ISPASP_default.config");
                else
                    xmi = XElement.Load(G_Settings.G.Pfad_ResourcenXLocal + "\\System\\ISPASP_default.config");

                if (xmi == null)
                    return;

                // Every element from R1 to R19 and both image elements must exist; a missing
                // element or attribute throws a NullReferenceException, and the catch then
                // restores the previous values and reports that the import did not succeed.
                Tb_R1.Text = xmi.Element("R1").Attribute("Wert").Value;
                Tb_R2.Text = xmi.Element("R2").Attribute("Wert").Value;
                Tb_R3.Text = xmi.Element("R3").Attribute("Wert").Value;
                Tb_R4.Text = xmi.Element("R4").Attribute("Wert").Value;
                Tb_R5.Text = xmi.Element("R5").Attribute("Wert").Value;
                Tb_R6.Text = xmi.Element("R6").Attribute("Wert").Value;
                Tb_R7.Text = xmi.Element("R7").Attribute("Wert").Value;
                Tb_R8.Text = xmi.Element("R8").Attribute("Wert").Value;
                Tb_R9.Text = xmi.Element("R9").Attribute("Wert").Value;
                Tb_R10.Text = xmi.Element("R10").Attribute("Wert").Value;
                Tb_R11.Text = xmi.Element("R11").Attribute("Wert").Value;
                Tb_R12.Text = xmi.Element("R12").Attribute("Wert").Value;
                Tb_R13.Text = xmi.Element("R13").Attribute("Wert").Value;
                Tb_R14.Text = xmi.Element("R14").Attribute("Wert").Value;
                Tb_R15.Text = xmi.Element("R15").Attribute("Wert").Value;
                Tb_R16.Text = xmi.Element("R16").Attribute("Wert").Value;
                Tb_R17.Text = xmi.Element("R17").Attribute("Wert").Value;
                Tb_R18.Text = xmi.Element("R18").Attribute("Wert").Value;
                Tb_R19.Text = xmi.Element("R19").Attribute("Wert").Value;

                // Images go into the project at once, unlike the text values, which reach the
                // project only through Save.
                Local_Project.Image1 = xmi.Element("Image1").Attribute("Wert").Value;
                Local_Project.Image2 = xmi.Element("Image2").Attribute("Wert").Value;


                // A badly encoded image string throws in these blocks after both image strings
                // have already been replaced, which is the case the restore in the catch covers.
                if (Local_Project.Image1.ToString().Length > 0)
                {
                    var utf8 = new ASCIIEncoding();
                    var bytes = Convert.FromBase64String(Local_Project.Image1.ToString());

                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = new MemoryStream(bytes);
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    ImageSource source = bi;

                    Image1.Source = source;
                }

                if (Local_Project.Image2.ToString().Length > 0)
                {
                    var utf8 = new ASCIIEncoding();
                    var bytes = Convert.FromBase64String(Local_Project.Image2.ToString());

                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = new MemoryStream(bytes);
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    ImageSource source = bi;

                    Image2.Source = source;
                }
            }
            catch
            {
                // Puts the old image strings back, then clears both Image controls, so an imported
                // image does not stay on screen when the old string is empty and Load skips that
                // control.
                Local_Project.Image1 = oldImage1;
                Local_Project.Image2 = oldImage2;
                Image1.Source = null;
                Image2.Source = null;
                // Reloads the text boxes from the values stored by Save at the start and redraws
                // the earlier images.
                Load();
                MessageBox.Show("Import failed.");
            }
        }

        /// <summary>
        /// Writes the same layout as the default export, but to a per-project file under the
        /// project cache path, so the two files hold their values in the same form.
        /// </summary>
        private void Btn_Export_Project_Click(object sender, RoutedEventArgs e)
        {
            var xdocument = new XElement("Root");

            var xmlo_p1 = new XElement("R1", new XAttribute("Wert", Tb_R1.Text));
            xdocument.Add(xmlo_p1);

            var xmlo_p2 = new XElement("R2", new XAttribute("Wert", Tb_R2.Text));
            xdocument.Add(xmlo_p2);

            var xmlo_p3 = new XElement("R3", new XAttribute("Wert", Tb_R3.Text));
            xdocument.Add(xmlo_p3);

            var xmlo_p4 = new XElement("R4", new XAttribute("Wert", Tb_R4.Text));
            xdocument.Add(xmlo_p4);

            var xmlo_p5 = new XElement("R5", new XAttribute("Wert", Tb_R5.Text));
            xdocument.Add(xmlo_p5);

            var xmlo_p6 = new XElement("R6", new XAttribute("Wert", Tb_R6.Text));
            xdocument.Add(xmlo_p6);

            var xmlo_p7 = new XElement("R7", new XAttribute("Wert", Tb_R7.Text));
            xdocument.Add(xmlo_p7);

            var xmlo_p8 = new XElement("R8", new XAttribute("Wert", Tb_R8.Text));
            xdocument.Add(xmlo_p8);

            var xmlo_p9 = new XElement("R9", new XAttribute("Wert", Tb_R9.Text));
            xdocument.Add(xmlo_p9);

            var xmlo_p10 = new XElement("R10", new XAttribute("Wert", Tb_R10.Text));
            xdocument.Add(xmlo_p10);

            var xmlo_p11 = new XElement("R11", new XAttribute("Wert", Tb_R11.Text));
            xdocument.Add(xmlo_p11);

            var xmlo_p12 = new XElement("R12", new XAttribute("Wert", Tb_R12.Text));
            xdocument.Add(xmlo_p12);

            var xmlo_p13 = new XElement("R13", new XAttribute("Wert", Tb_R13.Text));
            xdocument.Add(xmlo_p13);

            var xmlo_p14 = new XElement("R14", new XAttribute("Wert", Tb_R14.Text));
            xdocument.Add(xmlo_p14);

            var xmlo_p15 = new XElement("R15", new XAttribute("Wert", Tb_R15.Text));
            xdocument.Add(xmlo_p15);

            var xmlo_p16 = new XElement("R16", new XAttribute("Wert", Tb_R16.Text));
            xdocument.Add(xmlo_p16);

            var xmlo_p17 = new XElement("R17", new XAttribute("Wert", Tb_R17.Text));
            xdocument.Add(xmlo_p17);

            var xmlo_p18 = new XElement("R18", new XAttribute("Wert", Tb_R18.Text));
            xdocument.Add(xmlo_p18);

            var xmlo_p19 = new XElement("R19", new XAttribute("Wert", Tb_R19.Text));
            xdocument.Add(xmlo_p19);

            var xmlo_p20 = new XElement("Image1", new XAttribute("Wert", Local_Project.Image1));
            xdocument.Add(xmlo_p20);

            var xmlo_p21 = new XElement("Image2", new XAttribute("Wert", Local_Project.Image2));
            xdocument.Add(xmlo_p21);

            try
            {
                // There is no existence check or fallback here: if the XFilesProject folder is
                // missing the save throws, the empty catch swallows it, and nothing is written or
                // reported.
                xdocument.Save(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Default.config");
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Reads the per-project file written by the project export, using the same backup, Save
        /// and restore steps as the default import.
        /// </summary>
        private void Btn_Import_Project_Click(object sender, RoutedEventArgs e)
        {
            var oldImage1 = Local_Project.Image1;
            var oldImage2 = Local_Project.Image2;
            Save();
            try
            {
                // If the file is missing, XElement.Load throws and the catch reports that the
                // import did not succeed.
                var xmi = XElement.Load(G_ProjectCache.G.Path + "\\XFilesProject\\BA-Default.config");
                if (xmi == null)
                    return;

                Tb_R1.Text = xmi.Element("R1").Attribute("Wert").Value;
                Tb_R2.Text = xmi.Element("R2").Attribute("Wert").Value;
                Tb_R3.Text = xmi.Element("R3").Attribute("Wert").Value;
                Tb_R4.Text = xmi.Element("R4").Attribute("Wert").Value;
                Tb_R5.Text = xmi.Element("R5").Attribute("Wert").Value;
                Tb_R6.Text = xmi.Element("R6").Attribute("Wert").Value;
                Tb_R7.Text = xmi.Element("R7").Attribute("Wert").Value;
                Tb_R8.Text = xmi.Element("R8").Attribute("Wert").Value;
                Tb_R9.Text = xmi.Element("R9").Attribute("Wert").Value;
                Tb_R10.Text = xmi.Element("R10").Attribute("Wert").Value;
                Tb_R11.Text = xmi.Element("R11").Attribute("Wert").Value;
                Tb_R12.Text = xmi.Element("R12").Attribute("Wert").Value;
                Tb_R13.Text = xmi.Element("R13").Attribute("Wert").Value;
                Tb_R14.Text = xmi.Element("R14").Attribute("Wert").Value;
                Tb_R15.Text = xmi.Element("R15").Attribute("Wert").Value;
                Tb_R16.Text = xmi.Element("R16").Attribute("Wert").Value;
                Tb_R17.Text = xmi.Element("R17").Attribute("Wert").Value;
                Tb_R18.Text = xmi.Element("R18").Attribute("Wert").Value;
                Tb_R19.Text = xmi.Element("R19").Attribute("Wert").Value;
                // A missing element or Wert attribute here or above throws and leads to the same
                // restore as in the default import.
                Local_Project.Image1 = xmi.Element("Image1").Attribute("Wert").Value;
                Local_Project.Image2 = xmi.Element("Image2").Attribute("Wert").Value;


                if (Local_Project.Image1.ToString().Length > 0)
                {
                    var utf8 = new ASCIIEncoding();
                    var bytes = Convert.FromBase64String(Local_Project.Image1.ToString());

                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = new MemoryStream(bytes);
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    ImageSource source = bi;

                    Image1.Source = source;
                }

                if (Local_Project.Image2.ToString().Length > 0)
                {
                    var utf8 = new ASCIIEncoding();
                    var bytes = Convert.FromBase64String(Local_Project.Image2.ToString());

                    var bi = new BitmapImage();
                    bi.BeginInit();
                    bi.StreamSource = new MemoryStream(bytes);
                    bi.CacheOption = BitmapCacheOption.OnLoad;
                    bi.EndInit();
                    ImageSource source = bi;

                    Image2.Source = source;
                }
            }
            catch
            {
                Local_Project.Image1 = oldImage1;
                Local_Project.Image2 = oldImage2;
                Image1.Source = null;
                Image2.Source = null;
                Load();
                MessageBox.Show("Import failed.");
            }
        }

        /// <summary>
        /// Lets the user pick a PNG, BMP or JPEG file, re-encodes it as PNG, stores it as base64 in
        /// Image1 and shows it.
        /// </summary>
        private void Btn_Image1_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            // Starts in the current user's Desktop folder; RestoreDirectory puts the process
            // working directory back after the dialog closes.
            openFileDialog.InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop");
            openFileDialog.Filter = "Images|*.png;*.bmp;*.jpg";
            openFileDialog.Title = "Import";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                try
                {
                    // System.Drawing decodes the file whatever its format; a file that is not a
                    // readable image throws here, and the empty catch leaves Image1 and its
                    // control unchanged.
                    var picture = new Bitmap(openFileDialog.FileName);

                    byte[] bytes;
                    using (var mStream = new MemoryStream())
                    {
                        // Saving as PNG makes the stored bytes PNG even for a BMP or JPEG source,
                        // so this button puts only one image format into the project.
                        picture.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                        bytes = mStream.ToArray();
                    }

                    // The string is then decoded again to build the on-screen bitmap the same way
                    // Load does, so the picture shown matches what the project stores.
                    Local_Project.Image1 = Convert.ToBase64String(bytes);

                    if (Local_Project.Image1.ToString().Length > 0)
                    {
                        var utf8 = new ASCIIEncoding();
                        var bytes2 = Convert.FromBase64String(Local_Project.Image1.ToString());

                        var bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = new MemoryStream(bytes2);
                        bi.CacheOption = BitmapCacheOption.OnLoad;
                        bi.EndInit();
                        ImageSource source = bi;

                        Image1.Source = source;
                    }
                }
                catch (Exception ex)
                {
                }

            // Brings this window back to the front and gives it focus after the file dialog
            // closes, whether or not a file was chosen.
            Activate();
        }

        /// <summary>
        /// Works like the Image1 handler but writes to Image2 and its control.
        /// </summary>
        private void Btn_Image2_Click(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new System.Windows.Forms.OpenFileDialog();
            openFileDialog.InitialDirectory = Environment.ExpandEnvironmentVariables("%USERPROFILE%\\Desktop");
            openFileDialog.Filter = "Images|*.png;*.bmp;*.jpg";
            openFileDialog.Title = "Import";
            openFileDialog.FilterIndex = 1;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                try
                {
                    var picture = new Bitmap(openFileDialog.FileName);

                    byte[] bytes;
                    using (var mStream = new MemoryStream())
                    {
                        picture.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
                        bytes = mStream.ToArray();
                    }

                    Local_Project.Image2 = Convert.ToBase64String(bytes);

                    if (Local_Project.Image2.ToString().Length > 0)
                    {
                        var utf8 = new ASCIIEncoding();
                        var bytes2 = Convert.FromBase64String(Local_Project.Image2.ToString());

                        var bi = new BitmapImage();
                        bi.BeginInit();
                        bi.StreamSource = new MemoryStream(bytes2);
                        bi.CacheOption = BitmapCacheOption.OnLoad;
                        bi.EndInit();
                        ImageSource source = bi;

                        Image2.Source = source;
                    }
                }
                catch (Exception ex)
                {
                }

            Activate();
        }

        /// <summary>
        /// An empty string is the no-image state: Load and both imports skip decoding it, and the
        /// exports write it as an empty Wert.
        /// </summary>
        private void Btn_Image1_Clear_Click(object sender, RoutedEventArgs e)
        {
            Local_Project.Image1 = "";
            Image1.Source = null;
        }

        private void Btn_Image2_Clear_Click(object sender, RoutedEventArgs e)
        {
            Local_Project.Image2 = "";
            Image2.Source = null;
        }

        /// <summary>
        /// Fills R10 with today's date as two-digit day, two-digit month and four-digit year
        /// separated by dots; in a custom format string the dot is literal, so the separator does
        /// not change with the culture.
        /// </summary>
        private void Btn_R10_Click(object sender, RoutedEventArgs e)
        {
            Tb_R10.Text = DateTime.Now.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// Uses the same four-digit-year format as R10.
        /// </summary>
        private void Btn_R8_Click(object sender, RoutedEventArgs e)
        {
            Tb_R8.Text = DateTime.Now.ToString("dd.MM.yyyy");
        }

        /// <summary>
        /// R12, R15 and R18 keep only the last two digits of the year, so their text is two
        /// characters shorter than R8 and R10; day 5 of month 3 still gives 05.03 before the year.
        /// </summary>
        private void Btn_R12_Click(object sender, RoutedEventArgs e)
        {
            Tb_R12.Text = DateTime.Now.ToString("dd.MM.yy");
        }

        private void Btn_R15_Click(object sender, RoutedEventArgs e)
        {
            Tb_R15.Text = DateTime.Now.ToString("dd.MM.yy");
        }

        private void Btn_R18_Click(object sender, RoutedEventArgs e)
        {
            Tb_R18.Text = DateTime.Now.ToString("dd.MM.yy");
        }
    }
}
