// Stand-in for MahApps.Metro's MetroWindow: a plain WPF Window that shows its
// RightWindowCommands in a bar above the content (the real one puts them into its own title bar).
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace MahApps.Metro.Controls
{
    public class MetroWindow : Window
    {
        public static readonly DependencyProperty RightWindowCommandsProperty =
            DependencyProperty.Register(nameof(RightWindowCommands), typeof(WindowCommands), typeof(MetroWindow), new PropertyMetadata(null));

        public MetroWindow()
        {
            // Border > AdornerDecorator (adorners of drag and drop, watermarks) > DockPanel with
            // the commands bar on top and the window content below.
            var border = new FrameworkElementFactory(typeof(Border));
            border.SetValue(Border.BackgroundProperty, new TemplateBindingExtension(BackgroundProperty));
            border.SetValue(Border.BorderBrushProperty, new TemplateBindingExtension(BorderBrushProperty));
            border.SetValue(Border.BorderThicknessProperty, new TemplateBindingExtension(BorderThicknessProperty));

            var decorator = new FrameworkElementFactory(typeof(AdornerDecorator));
            var panel = new FrameworkElementFactory(typeof(DockPanel));

            var commands = new FrameworkElementFactory(typeof(ContentPresenter));
            commands.SetValue(DockPanel.DockProperty, Dock.Top);
            commands.SetValue(HorizontalAlignmentProperty, HorizontalAlignment.Right);
            commands.SetValue(ContentPresenter.ContentProperty, new TemplateBindingExtension(RightWindowCommandsProperty));

            var content = new FrameworkElementFactory(typeof(ContentPresenter));

            panel.AppendChild(commands);
            panel.AppendChild(content);
            decorator.AppendChild(panel);
            border.AppendChild(decorator);
            Template = new ControlTemplate(typeof(MetroWindow)) { VisualTree = border };
        }

        /// <summary>
        /// The buttons shown at the right above the content.
        /// </summary>
        public WindowCommands RightWindowCommands
        {
            get => (WindowCommands)GetValue(RightWindowCommandsProperty);
            set => SetValue(RightWindowCommandsProperty, value);
        }
    }
}
