using BELDANOR.Helper;
using Syncfusion.Windows.Controls.RichTextBoxAdv;
using Syncfusion.Windows.Tools.Controls;
using System;
using System.ComponentModel;
using System.IO;
using System.IO.Compression;
using System.Windows;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaction logic for DescriptionTextEdit.xaml
    /// </summary>
    public partial class DescriptionTextEdit : RibbonWindow
    {
        public ShareWindow share = new ShareWindow();

        /// <summary>
        /// The caller's ShareWindow is kept by reference, so the compressed text written on closing
        /// reaches the calling screen.
        /// </summary>
        public DescriptionTextEdit(ref ShareWindow _Share)
        {
            this.share = _Share;
            InitializeComponent();
            System.Windows.Input.Mouse.OverrideCursor = null;
        }


        private void richTextBoxAdv_DocumentSaving(object sender, DocumentSavingEventArgs e)
        {
        }

        private void richTextBoxAdv_DocumentSaved(object sender, DocumentSavedEventArgs e)
        {


        }

        private void richTextBoxAdv_Unloaded(object sender, RoutedEventArgs e)
        {

        }


        private void ribbonWindow_Closing(object sender, CancelEventArgs e)
        {
            // Any failure here leaves share.Share1 holding the text it had when the window opened.
            try
            {
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    this.richTextBoxAdv.Save(memoryStream, FormatType.Rtf);

                    // Sıkıştırılmış veriyi oluşturmak için GZipStream kullanın
                    using (MemoryStream zipStream = new MemoryStream())
                    {
                        // The GZipStream must be disposed before zipStream.ToArray() is read,
                        // because disposing flushes the final compressed block and footer; reading
                        // inside this block would give truncated data.
                        using (GZipStream gzipStream = new GZipStream(zipStream, CompressionMode.Compress))
                        {
                            // Save leaves the position at the end of the RTF; rewinding is needed
                            // or CopyTo copies zero bytes.
                            memoryStream.Position = 0;

                            memoryStream.CopyTo(gzipStream);
                        }
                        // Sıkıştırılmış veriyi al
                        share.Share1 = System.Convert.ToBase64String(zipStream.ToArray());
                    }
                }

            }
            catch { }
        }

        private void ribbonWindow_Loaded(object sender, RoutedEventArgs e)
        {

            try
            {
                // Share1 must hold Base64 of GZip data; a null, empty or malformed value throws
                // and is caught below.
                using (MemoryStream zipStream = new MemoryStream(Convert.FromBase64String(share.Share1)))
                {
                    // Açılan verinin içeriğini tutmak için bir MemoryStream oluştur
                    using (MemoryStream outputStream = new MemoryStream())
                    {
                        using (GZipStream gzipStream = new GZipStream(zipStream, CompressionMode.Decompress))
                        {
                            // Açılan veriyi outputStream'e kopyala
                            gzipStream.CopyTo(outputStream);
                        }
                        // CopyTo leaves the position at the end; without rewinding, Load would
                        // read nothing.
                        outputStream.Position = 0;

                        // Dosyayı yükle
                        richTextBoxAdv.Load(outputStream, FormatType.Automatic);
                    }
                }

            }
            catch
            {
                // Stored text that is not compressed Base64 is shown as plain text, so closing
                // saves it back instead of an empty document.
                if (!string.IsNullOrEmpty(share.Share1))
                    richTextBoxAdv.Load(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(share.Share1)), FormatType.Txt);
            }
        }
    }
}
