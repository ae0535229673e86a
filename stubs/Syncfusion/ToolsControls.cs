// Stand-in for Syncfusion.Windows.Tools.Controls (not served here): ButtonAdv as a Button with an icon
// template and a label, ComboBoxAdv as a ComboBox, ColorPickerPalette as a colour ComboBox with a
// "no colour" entry, TabControlExt/TabItemExt as TabControl/TabItem with Syncfusion's selection event,
// CheckListBox as a ListBox of CheckListBoxItems, StackPanelExtAdv as a StackPanel and RibbonWindow as
// a plain Window.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Shared;

namespace Syncfusion.Windows.Tools.Controls
{
    public enum SizeMode { Normal, Small, Large }

    /// <summary>A Button that shows IconTemplate beside Label (Small: the icon only).</summary>
    public class ButtonAdv : Button
    {
        private string label;
        private DataTemplate iconTemplate;
        private SizeMode sizeMode;
        private Stretch iconStretch = Stretch.None;

        public string Label { get => label; set { label = value; Compose(); } }
        public DataTemplate IconTemplate { get => iconTemplate; set { iconTemplate = value; Compose(); } }
        public SizeMode SizeMode { get => sizeMode; set { sizeMode = value; Compose(); } }
        public Stretch IconStretch { get => iconStretch; set { iconStretch = value; Compose(); } }

        private void Compose()
        {
            StackPanel panel = new StackPanel { Orientation = SizeMode == SizeMode.Large ? Orientation.Vertical : Orientation.Horizontal };
            if (IconTemplate != null) panel.Children.Add(new Viewbox { Stretch = IconStretch, VerticalAlignment = VerticalAlignment.Center, Child = new ContentPresenter { ContentTemplate = IconTemplate } });
            if (!string.IsNullOrEmpty(Label) && (SizeMode != SizeMode.Small || IconTemplate == null))
                panel.Children.Add(new TextBlock { Text = Label, Margin = new Thickness(IconTemplate != null ? 4 : 0, 0, 0, 0), VerticalAlignment = VerticalAlignment.Center });
            Content = panel;
        }
    }

    public class ComboBoxAdv : ComboBox
    {
        /// <summary>Multi-selection switch; a WPF ComboBox selects a single item, which is what false asks for.</summary>
        public bool AllowMultiSelect { get; set; }
    }

    /// <summary>Colour palette: the named colours (and "None" when NoColorVisibility is Visible) as a SelectedBrush.</summary>
    public class ColorPickerPalette : ComboBox
    {
        public static readonly DependencyProperty SelectedBrushProperty =
            DependencyProperty.Register(nameof(SelectedBrush), typeof(Brush), typeof(ColorPickerPalette),
                new PropertyMetadata(null, (d, e) => ((ColorPickerPalette)d).ShowBrush()));

        private const string NoColor = "None";
        private Visibility noColorVisibility = Visibility.Collapsed;
        private bool syncing;

        public ColorPickerPalette()
        {
            IsEditable = true;
            ItemTemplate = ColorPicker.SwatchTemplate();
            Fill();
        }

        public Brush SelectedBrush
        {
            get => (Brush)GetValue(SelectedBrushProperty);
            set => SetValue(SelectedBrushProperty, value);
        }

        /// <summary>"More colours": when Visible, a colour typed as text (#AARRGGBB) is taken besides the list.</summary>
        public Visibility MoreColorOptionVisibility
        {
            get => IsEditable ? Visibility.Visible : Visibility.Collapsed;
            set => IsEditable = value == Visibility.Visible;
        }

        public Visibility NoColorVisibility
        {
            get => noColorVisibility;
            set { noColorVisibility = value; Fill(); }
        }

        private void Fill()
        {
            List<string> names = typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static).Select(p => p.Name).ToList();
            if (NoColorVisibility == Visibility.Visible) names.Insert(0, NoColor);
            syncing = true;
            ItemsSource = names;
            syncing = false;
            ShowBrush();
        }

        private void ShowBrush()
        {
            if (syncing) return;
            syncing = true;
            Text = SelectedBrush is SolidColorBrush solid ? ColorPicker.ColorText(solid.Color) : SelectedBrush == null ? (NoColorVisibility == Visibility.Visible ? NoColor : "") : SelectedBrush.ToString();
            syncing = false;
        }

        private void TakeText()
        {
            if (syncing) return;
            string text = SelectedItem as string ?? Text;
            if (text == NoColor) { SelectedBrush = null; return; }
            Color? color = ColorPicker.ParseColor(text);
            if (color != null) SelectedBrush = new SolidColorBrush(color.Value);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            TakeText();
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            TakeText();
            base.OnLostKeyboardFocus(e);
        }
    }

    public class SelectedItemChangedEventArgs : EventArgs
    {
    }

    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

    /// <summary>A TabControl that raises SelectedItemChangedEvent when its own selected tab changes.</summary>
    public class TabControlExt : TabControl
    {
        public event SelectedItemChangedEventHandler SelectedItemChangedEvent;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (e.OriginalSource != this) return;
            SelectedItemChangedEvent?.Invoke(this, new SelectedItemChangedEventArgs());
        }
    }

    public class TabItemExt : TabItem
    {
    }

    /// <summary>A ListBox whose CheckListBoxItems carry a check box.</summary>
    public class CheckListBox : ListBox
    {
        public CheckListBox() { SelectionMode = SelectionMode.Extended; }

        protected override DependencyObject GetContainerForItemOverride() => new CheckListBoxItem();
        protected override bool IsItemItsOwnContainerOverride(object item) => item is CheckListBoxItem;
    }

    /// <summary>A list item with a check box in front of its content; IsChecked is the box's state.</summary>
    public class CheckListBoxItem : ListBoxItem
    {
        public static readonly DependencyProperty IsCheckedProperty =
            DependencyProperty.Register(nameof(IsChecked), typeof(bool?), typeof(CheckListBoxItem),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public bool? IsChecked
        {
            get => (bool?)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        public CheckListBoxItem()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            panel.SetValue(Panel.BackgroundProperty, new System.Windows.TemplateBindingExtension(BackgroundProperty));
            FrameworkElementFactory box = new FrameworkElementFactory(typeof(CheckBox));
            box.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            box.SetValue(FrameworkElement.MarginProperty, new Thickness(2, 1, 4, 1));
            box.SetBinding(CheckBox.IsCheckedProperty, new System.Windows.Data.Binding(nameof(IsChecked)) { RelativeSource = System.Windows.Data.RelativeSource.TemplatedParent, Mode = System.Windows.Data.BindingMode.TwoWay });
            FrameworkElementFactory content = new FrameworkElementFactory(typeof(ContentPresenter));
            content.SetValue(FrameworkElement.VerticalAlignmentProperty, VerticalAlignment.Center);
            panel.AppendChild(box);
            panel.AppendChild(content);
            Template = new ControlTemplate(typeof(CheckListBoxItem)) { VisualTree = panel };
        }
    }

    public class StackPanelExtAdv : StackPanel
    {
    }

    /// <summary>Syncfusion's ribbon window: here a normal WPF window.</summary>
    public class RibbonWindow : Window
    {
    }
}
