/*
 * Keeps a RichTextBox's content and an attached string property in step in both directions, using
 * RTF as the string format. When the property changes, the callback parses the string into a fresh
 * FlowDocument, installs it and hooks that document's changes. Edits are then saved back as RTF
 * into the same property, which re-enters the callback. The static _writingBack field marks the
 * box whose own edit is being written, so that re-entry returns early instead of replacing the
 * document being edited.
 */
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BELDANOR.Classes
{
    public class RichTextBoxHelper : DependencyObject
    {
        // The RichTextBox whose own edit is currently being written back to the property.
        private static RichTextBox _writingBack;

        /// <summary>
        /// The property binds two-way by default, so a plain binding carries edits back to the
        /// source without an explicit mode.
        /// </summary>
        public static readonly DependencyProperty DocumentXamlProperty =
            DependencyProperty.RegisterAttached(
                "DocumentXaml",
                typeof(string),
                typeof(RichTextBoxHelper),
                new FrameworkPropertyMetadata
                {
                    BindsTwoWayByDefault = true,
                    PropertyChangedCallback = (obj, e) =>
                    {
                        var richTextBox = (RichTextBox)obj;
                        // Returns early only for the box that is currently writing back. A change
                        // coming from the binding source always rebuilds the document.
                        if (richTextBox == _writingBack) return;

                        // Load the RTF text into a new document
                        var xaml = GetDocumentXaml(richTextBox);
                        var doc = new FlowDocument();
                        var range = new TextRange(doc.ContentStart, doc.ContentEnd);

                        using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
                        {
                            // The property value must not be null, because Encoding.UTF8.GetBytes
                            // throws on a null string before any loading happens.
                            range.Load(stream, DataFormats.Rtf);
                        }

                        // Set the document
                        richTextBox.Document = doc;

                        // When the document changes update the source
                        range.Changed += (obj2, e2) =>
                        {
                            // Handlers on documents that have since been replaced stay attached.
                            // This check lets only the box's current document write back.
                            if (richTextBox.Document == doc)
                            {
                                MemoryStream buffer = new MemoryStream();
                                range.Save(buffer, DataFormats.Rtf);
                                // Writing back re-enters the callback, which leaves the current
                                // document in place for this box.
                                var previous = _writingBack;
                                _writingBack = richTextBox;
                                try
                                {
                                    SetDocumentXaml(richTextBox, Encoding.UTF8.GetString(buffer.ToArray()));
                                }
                                finally
                                {
                                    // Restoring the previous box rather than null keeps the guard
                                    // correct if a write-back for one box triggers a write-back
                                    // for another.
                                    _writingBack = previous;
                                }
                            }
                        };
                    }
                }
            );

        public static string GetDocumentXaml(DependencyObject obj)
        {
            return (string)obj.GetValue(DocumentXamlProperty);
        }

        public static void SetDocumentXaml(DependencyObject obj, string value)
        {
            obj.SetValue(DocumentXamlProperty, value);
        }
    }
}
