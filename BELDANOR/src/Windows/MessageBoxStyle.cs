/*
 * Two enums: MessageBoxType offers Yes/No confirmations, while MessageBoxStyle offers Question
 * instead.
 */
namespace BELDANOR.Windows;

public enum MessageBoxType {
    ConfirmationWithYesNo,
    ConfirmationWithYesNoCancel,
    Information,
    Error,
    Warning
}

public enum MessageBoxStyle {
    Question,
    Information,
    Error,
    Warning
}
