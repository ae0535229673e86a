/*
 * Shows a modal message window with a caption, text and a chosen set of buttons, and returns which
 * button ended it. Every public Show overload leads into the four-argument Show, and overloads
 * without a style use Warning. That method builds a new window in the static _messageBox, sets
 * button visibility and border style, and resets the static _result. It then blocks in ShowDialog.
 * Button_Click or the Escape key writes _result before closing, and Show returns that value once
 * the dialog ends.
 */
using Syncfusion.SfSkinManager;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace BELDANOR.Windows
{
  /// <summary>
  /// Interaction logic for CustomMessageBox.xaml
  /// </summary>  
  public partial class CustomMessageBox
  {
    /// <summary>
    /// Refers to the window currently shown, so the static helpers and instance handlers all reach
    /// the same dialog. Button_Click sets it back to null after closing.
    /// </summary>
    private static CustomMessageBox? _messageBox;
    /// <summary>
    /// Shared by every call. It is reset to No before a new box is shown, so a box closed without
    /// setting it returns No.
    /// </summary>
    private static MessageBoxResult _result = MessageBoxResult.No;

    private CustomMessageBox()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Maps a MessageBoxType to a button set and style. A type not listed returns No without
    /// showing any window.
    /// </summary>
    public static MessageBoxResult Show(string caption, string msg, MessageBoxType type)
    {
      switch (type)
      {
        case MessageBoxType.ConfirmationWithYesNo:
          return Show(caption, msg, MessageBoxButton.YesNo, MessageBoxStyle.Question);
        case MessageBoxType.ConfirmationWithYesNoCancel:
          return Show(caption, msg, MessageBoxButton.YesNoCancel, MessageBoxStyle.Question);
        case MessageBoxType.Information:
          return Show(caption, msg, MessageBoxButton.OK, MessageBoxStyle.Information);
        case MessageBoxType.Error:
          return Show(caption, msg, MessageBoxButton.OK, MessageBoxStyle.Error);
        case MessageBoxType.Warning:
          return Show(caption, msg, MessageBoxButton.OK, MessageBoxStyle.Warning);
        default:
          return MessageBoxResult.No;
      }
    }

    public static MessageBoxResult Show(string msg, MessageBoxType type)
    {
      return Show(string.Empty, msg, type);
    }

    public static MessageBoxResult Show(string msg)
    {      
      return Show(string.Empty, msg, MessageBoxButton.OK, MessageBoxStyle.Warning);
    }

    public static MessageBoxResult Show(string caption, string text)
    {      
      return Show(caption, text, MessageBoxButton.OK, MessageBoxStyle.Warning);
    }

    public static MessageBoxResult Show(string caption, string text, MessageBoxButton button)
    {      
      return Show(caption, text, button, MessageBoxStyle.Warning);
    }

    /// <summary>
    /// ShowDialog blocks until the window closes, so _result is read only after a handler has set
    /// it, or after a close that leaves the reset value No.
    /// </summary>
    public static MessageBoxResult Show(string caption, string text, MessageBoxButton button, MessageBoxStyle style)
    {      
      _messageBox = new CustomMessageBox
      {
        tbContent = { Text = text },
        Title = caption,
      };
      SetVisibilityOfButtons(button);
      SetStyleOfMessageBox(style);
      _result = MessageBoxResult.No;

      _ = _messageBox.ShowDialog();

      return _result;
    }

    private static void SetStyleOfMessageBox(MessageBoxStyle style)
    {
      switch (style)
      { 
        case MessageBoxStyle.Warning:
          _messageBox?.SetStyle(MessageBoxStyle.Warning);        
          break;
        case MessageBoxStyle.Question:
          _messageBox?.SetStyle(MessageBoxStyle.Question);
          break;
        case MessageBoxStyle.Information:
          _messageBox?.SetStyle(MessageBoxStyle.Information);
          break;
        case MessageBoxStyle.Error:
          _messageBox?.SetStyle(MessageBoxStyle.Error);
          break;
      }
    }

    /// <summary>
    /// Hides the buttons the chosen set does not use and focuses one of the rest. For example,
    /// YesNo hides OK and Cancel and focuses No, while YesNoCancel hides only OK and focuses
    /// Cancel. A value not listed leaves every button visible.
    /// </summary>
    private static void SetVisibilityOfButtons(MessageBoxButton button)
    {
      switch (button)
      {
        case MessageBoxButton.OK:
          _messageBox!.btnCancel.Visibility = Visibility.Hidden;
          _messageBox!.btnNo.Visibility = Visibility.Hidden;
          _messageBox!.btnYes.Visibility = Visibility.Hidden;
          _ = _messageBox!.btnOk.Focus();
          break;
        case MessageBoxButton.OKCancel:
          _messageBox!.btnNo.Visibility = Visibility.Hidden;
          _messageBox!.btnYes.Visibility = Visibility.Hidden;
          _ = _messageBox!.btnCancel.Focus();
          break;
        case MessageBoxButton.YesNo:
          _messageBox!.btnOk.Visibility = Visibility.Hidden;
          _messageBox!.btnCancel.Visibility = Visibility.Hidden;
          _ = _messageBox!.btnNo.Focus();
          break;
        case MessageBoxButton.YesNoCancel:
          _messageBox!.btnOk.Visibility = Visibility.Hidden;
          _messageBox!.btnCancel.Focus();
          break;
      }
    }

    /// <summary>
    /// Identifies the clicked button by reference. A sender that matches no known button gives
    /// None.
    /// </summary>
    private void Button_Click(object sender, RoutedEventArgs e)
    {
      _ = _messageBox!.Focus();
      if (sender == btnOk)
      {
        _result = MessageBoxResult.OK;
      }
      else if (sender == btnYes)
      {
        _result = MessageBoxResult.Yes;
      }
      else if (sender == btnNo)
      {
        _result = MessageBoxResult.No;
      }
      else if (sender == btnCancel)
      {
        _result = MessageBoxResult.Cancel;
      }
      else
      {
        _result = MessageBoxResult.None;
      }

      _messageBox!.Close();
      _messageBox = null;
    }

    private void Window_Closing(object sender, CancelEventArgs e)
    {      
    }   

    private void ChromelessWindow_Loaded(object sender, RoutedEventArgs e)
    {
      Activate();
    }

    private void ChromelessWindow_KeyDown(object sender, KeyEventArgs e)
    {
      OnKeyDown(e);
      if(e.Key == Key.Escape)
      {
        // Escape always gives No, even on an OK-only box where No is hidden.
        _result = MessageBoxResult.No;
        _messageBox!.Close();
        e.Handled = true;
        return;
      }
    }

    /// <summary>
    /// Only the resize border colour changes: red for Error, yellow for Warning, and transparent
    /// for Information and Question.
    /// </summary>
    private void SetStyle(MessageBoxStyle style)
    {
      switch (style)
      { 
        case MessageBoxStyle.Information:
          ResizeBorderBrush = Brushes.Transparent;
          break;
        case MessageBoxStyle.Question:
          ResizeBorderBrush = Brushes.Transparent;
          break;
        case MessageBoxStyle.Error:
          ResizeBorderBrush = Brushes.Red;
          break;
        case MessageBoxStyle.Warning:
          ResizeBorderBrush = Brushes.Yellow;
          break;
      }
    }

    private void btnCopy_Click(object sender, RoutedEventArgs e)
    {
      // Puts the title on the first line and the message after it. The overloads with no caption
      // pass an empty title, so the copied text then begins with a bare newline.
      Clipboard.SetText(Title + "\n" + tbContent.Text);
    }
  }
}
