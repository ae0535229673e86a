/*
 * Message box kinds. ConfirmationWithYesNo is 0, so it is the default value.
 */
namespace BELDANOR.StyleMessageBox
{
    public enum XMessageBoxType
    {
        ConfirmationWithYesNo,
        ConfirmationWithYesNoCancel,
        Information,
        Error,
        Warning
    }
}
