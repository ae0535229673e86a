// Stand-in for Syncfusion.Windows.Controls.RichTextBoxAdv (not served here): SfRichTextBoxAdv as a WPF
// RichTextBox that loads and saves its document as RTF, XAML or plain text, and SfRichTextRibbon as a
// ToolBar whose buttons send WPF's editing commands to the RichTextBox given as its DataContext.
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace Syncfusion.Windows.Controls.RichTextBoxAdv
{
    public enum FormatType { Automatic, Rtf, Txt, Xaml }

    public class DocumentSavingEventArgs : CancelEventArgs
    {
    }

    public class DocumentSavedEventArgs : EventArgs
    {
    }

    public class SfRichTextBoxAdv : RichTextBox
    {
        public event EventHandler<DocumentSavingEventArgs> DocumentSaving;
        public event EventHandler<DocumentSavedEventArgs> DocumentSaved;

        private static string DataFormatOf(FormatType type)
        {
            switch (type)
            {
                case FormatType.Txt: return DataFormats.Text;
                case FormatType.Xaml: return DataFormats.Xaml;
                case FormatType.Rtf: return DataFormats.Rtf;
                default: throw new NotSupportedException("Format " + type + " is not supported by this RichTextBox.");
            }
        }

        private TextRange All => new TextRange(Document.ContentStart, Document.ContentEnd);

        /// <summary>Writes the document to the stream; Automatic writes RTF.</summary>
        public void Save(Stream stream, FormatType formatType)
        {
            DocumentSavingEventArgs saving = new DocumentSavingEventArgs();
            DocumentSaving?.Invoke(this, saving);
            if (saving.Cancel) return;
            All.Save(stream, DataFormatOf(formatType == FormatType.Automatic ? FormatType.Rtf : formatType));
            DocumentSaved?.Invoke(this, new DocumentSavedEventArgs());
        }

        /// <summary>Reads the document from the stream; Automatic tells RTF ("{\rtf") from XAML and plain text.</summary>
        public void Load(Stream stream, FormatType formatType)
        {
            if (formatType == FormatType.Automatic)
            {
                long start = stream.Position;
                byte[] head = new byte[5];
                int read = stream.Read(head, 0, head.Length);
                stream.Position = start;
                string text = System.Text.Encoding.ASCII.GetString(head, 0, read);
                formatType = text.StartsWith("{\\rtf", StringComparison.Ordinal) ? FormatType.Rtf : text.StartsWith("<", StringComparison.Ordinal) ? FormatType.Xaml : FormatType.Txt;
            }
            Document = new FlowDocument();
            All.Load(stream, DataFormatOf(formatType));
        }
    }

    /// <summary>A ToolBar of editing commands for the RichTextBox in its DataContext.</summary>
    public class SfRichTextRibbon : ToolBar
    {
        public SfRichTextRibbon()
        {
            Add("Cut", ApplicationCommands.Cut);
            Add("Copy", ApplicationCommands.Copy);
            Add("Paste", ApplicationCommands.Paste);
            Add("Undo", ApplicationCommands.Undo);
            Add("Redo", ApplicationCommands.Redo);
            Add("B", EditingCommands.ToggleBold);
            Add("I", EditingCommands.ToggleItalic);
            Add("U", EditingCommands.ToggleUnderline);
            Add("•", EditingCommands.ToggleBullets);
            Add("1.", EditingCommands.ToggleNumbering);
            Add("Left", EditingCommands.AlignLeft);
            Add("Center", EditingCommands.AlignCenter);
            Add("Right", EditingCommands.AlignRight);
            Add("A+", EditingCommands.IncreaseFontSize);
            Add("A-", EditingCommands.DecreaseFontSize);
        }

        private void Add(string text, ICommand command)
        {
            Button button = new Button { Content = text, Command = command, Focusable = false };
            button.SetBinding(Button.CommandTargetProperty, new System.Windows.Data.Binding());
            Items.Add(button);
        }
    }
}

namespace Syncfusion.RichTextBoxAdv { internal static class NamespaceAnchor { } }
