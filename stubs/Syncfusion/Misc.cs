// Stand-in for the smaller Syncfusion WPF namespaces BELDANOR imports (not served here): SfTextBoxExt
// (Syncfusion.Windows.Controls.Input) as a TextBox with a watermark, SfSkinManager keeping the theme
// name set on a control, the TreeView names aliased by the article database, and the namespaces that
// are imported but whose types are never called (Licensing, Editors, Notification, Themes, TreeView).
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;

namespace Syncfusion.Windows.Controls.Input
{
    /// <summary>A TextBox that shows Watermark in grey (as its background) while it is empty.</summary>
    public class SfTextBoxExt : TextBox
    {
        public static readonly DependencyProperty WatermarkProperty =
            DependencyProperty.Register(nameof(Watermark), typeof(object), typeof(SfTextBoxExt), new PropertyMetadata(null, (d, e) => ((SfTextBoxExt)d).ShowWatermark()));

        private Brush background;

        public object Watermark
        {
            get => GetValue(WatermarkProperty);
            set => SetValue(WatermarkProperty, value);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ShowWatermark();
        }

        private void ShowWatermark()
        {
            bool show = string.IsNullOrEmpty(Text) && Watermark != null;
            if (show && background == null)
            {
                background = Background ?? Brushes.Transparent;
                Border hint = new Border { Background = background, Child = new TextBlock { Text = Watermark.ToString(), Foreground = Brushes.Gray, Margin = new Thickness(3, 1, 0, 1) } };
                Background = new VisualBrush(hint) { Stretch = Stretch.None, AlignmentX = AlignmentX.Left, AlignmentY = AlignmentY.Center };
            }
            else if (!show && background != null)
            {
                Background = background;
                background = null;
            }
        }
    }
}

namespace Syncfusion.SfSkinManager
{
    public class Theme
    {
        public string ThemeName { get; set; }
        public Theme() { }
        public Theme(string themeName) { ThemeName = themeName; }
    }

    /// <summary>Keeps the theme set on an element (no Syncfusion theme dictionaries exist here to apply).</summary>
    public static class SfSkinManager
    {
        public static bool ApplyStylesOnApplication { get; set; }

        public static readonly DependencyProperty ThemeProperty =
            DependencyProperty.RegisterAttached("Theme", typeof(Theme), typeof(SfSkinManager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetTheme(DependencyObject obj, Theme theme) => obj.SetValue(ThemeProperty, theme);
    }
}

namespace Syncfusion.UI.Xaml.TreeView
{
    public class TreeView : System.Windows.Controls.TreeView
    {
    }

    public class NavigationEventArgs : EventArgs
    {
    }
}

namespace Syncfusion.UI.Xaml.TreeView.Engine { internal static class NamespaceAnchor { } }
namespace Syncfusion.Windows.TreeView { internal static class NamespaceAnchor { } }
namespace Syncfusion.Licensing { internal static class NamespaceAnchor { } }
namespace Syncfusion.UI.Xaml.Editors { internal static class NamespaceAnchor { } }
namespace Syncfusion.Windows.Controls.Notification { internal static class NamespaceAnchor { } }
namespace Syncfusion.Windows.Themes { internal static class NamespaceAnchor { } }
