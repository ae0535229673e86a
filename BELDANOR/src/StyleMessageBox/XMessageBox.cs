using BELDANOR.Windows;
using System.Windows;

namespace BELDANOR.StyleMessageBox
{
    /// <summary>
    /// The program's message box: caption, text and kind. It shows the project's CustomMessageBox
    /// with the buttons of the kind and returns the button pressed.
    /// </summary>
    public static class XMessageBox
    {
        public static MessageBoxResult Show(string caption, string text, XMessageBoxType type)
        {
            switch (type)
            {
                case XMessageBoxType.ConfirmationWithYesNo:
                    return CustomMessageBox.Show(caption, text, MessageBoxType.ConfirmationWithYesNo);
                case XMessageBoxType.ConfirmationWithYesNoCancel:
                    return CustomMessageBox.Show(caption, text, MessageBoxType.ConfirmationWithYesNoCancel);
                case XMessageBoxType.Information:
                    return CustomMessageBox.Show(caption, text, MessageBoxType.Information);
                case XMessageBoxType.Error:
                    return CustomMessageBox.Show(caption, text, MessageBoxType.Error);
                default:
                    return CustomMessageBox.Show(caption, text, MessageBoxType.Warning);
            }
        }
    }
}
