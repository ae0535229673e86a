using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Frees bindings and content of every window except MainWindow once it closes.
    /// </summary>
    internal static class WindowCleanupHelper
    {
        /// <summary>
        /// Marks windows already hooked so that a second Loaded does not add Closed twice.
        /// </summary>
        private static readonly DependencyProperty CleanupAttachedProperty =
            DependencyProperty.RegisterAttached(
                "CleanupAttached",
                typeof(bool),
                typeof(WindowCleanupHelper),
                new PropertyMetadata(false));

        /// <summary>
        /// Call once at startup; class handlers are global and stay registered for the life of the
        /// application.
        /// </summary>
        public static void Register()
        {
            // Loaded also fires again when a window is re-added to a tree, hence the flag check in
            // Window_Loaded.
            EventManager.RegisterClassHandler(
                typeof(Window),
                FrameworkElement.LoadedEvent,
                new RoutedEventHandler(Window_Loaded));
        }

        private static void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (sender is not Window window || window is MainWindow)
                return;

            if ((bool)window.GetValue(CleanupAttachedProperty))
                return;

            window.SetValue(CleanupAttachedProperty, true);
            window.Closed += Window_Closed;
        }

        private static void Window_Closed(object? sender, System.EventArgs e)
        {
            if (sender is not Window window)
                return;

            // Unhooks first so the static handler holds no reference to the closed window.
            window.Closed -= Window_Closed;

            // The tree is walked while Content is still set; clearing Content first would cut the
            // children off from the walk.
            CleanupTree(window);
            window.CommandBindings.Clear();
            window.InputBindings.Clear();

            // Clearing Owner and DataContext drops references that would keep the window or its
            // view model alive.
            window.Owner = null;
            window.DataContext = null;
            window.Content = null;
        }

        private static void CleanupTree(DependencyObject root)
        {
            // Visual and logical trees overlap, so one element can be reached twice; the set
            // visits each only once.
            var visited = new HashSet<DependencyObject>();
            CleanupTree(root, visited);
        }

        private static void CleanupTree(DependencyObject element, HashSet<DependencyObject> visited)
        {
            if (!visited.Add(element))
                return;

            BindingOperations.ClearAllBindings(element);

            if (element is FrameworkElement frameworkElement)
            {
                frameworkElement.DataContext = null;
                frameworkElement.ContextMenu = null;
                frameworkElement.ToolTip = null;
            }

            // SelectedItem is cleared before ItemsSource.
            if (element is Selector selector)
                selector.SelectedItem = null;

            if (element is ItemsControl itemsControl)
                itemsControl.ItemsSource = null;

            foreach (var child in GetChildren(element))
                CleanupTree(child, visited);
        }

        private static IEnumerable<DependencyObject> GetChildren(DependencyObject element)
        {
            int visualChildren = 0;
            // GetChildrenCount accepts only Visual or Visual3D, so other DependencyObjects get
            // only their logical children.
            if (element is Visual || element is System.Windows.Media.Media3D.Visual3D)
                visualChildren = VisualTreeHelper.GetChildrenCount(element);

            for (int i = 0; i < visualChildren; i++)
                yield return VisualTreeHelper.GetChild(element, i);

            // Logical children can hold plain objects such as strings; OfType keeps only
            // DependencyObjects.
            foreach (var child in LogicalTreeHelper.GetChildren(element).OfType<DependencyObject>())
                yield return child;
        }
    }
}
