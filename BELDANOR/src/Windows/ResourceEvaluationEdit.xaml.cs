/*
 * Shows an xResourceEvaluation's Evaluation in a Syncfusion PropertyGrid for editing. As the grid
 * builds its rows, LanguageConverter translates each category and display name, passing the value
 * of a related property as context for some names. Tab and Shift+Tab move between properties
 * through PropertyFocus. Escape closes the window, and closing detaches the object from the grid.
 */
using BELDANOR.Converters;
using BELDANOR.Helper;
using BELDANOR.Project.Items;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.PropertyGrid.UndoRedo;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Mouse = System.Windows.Input.Mouse;

namespace BELDANOR.Windows
{
    /// <summary>
    /// Interaktionslogik für ResourceEvaluationEdit.xaml
    /// </summary>
    public partial class ResourceEvaluationEdit : Syncfusion.Windows.Shared.ChromelessWindow
    {
        public xResourceEvaluation share;
        public ResourceEvaluationEdit(ref xResourceEvaluation _Share)
        {
            InitializeComponent();
            Mouse.OverrideCursor = null;

            share = _Share;

            // The grid edits this object in place; this class has no separate apply step.
            PropertyGrid.SelectedObject = _Share.Evaluation;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ends the grid's link to the edited object before the window goes away.
            PropertyGrid.SelectedObject = null;
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Close();
            }
        }

        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            // Stays empty when no mapping matches; becomes null if the mapped property is missing
            // or holds null.
            string element = "";
            var propertyGrid = sender as Syncfusion.Windows.PropertyGrid.PropertyGrid;
            var target = propertyGrid?.SelectedObject;

            if (target != null)
            {
                // Maps a display-name fragment to the property whose value is the context. For
                // example, a name containing "DatapointFx" reads DatapointType from the target.
                // Matching is case-sensitive, and the break keeps only the first hit.
                var mappings = new Dictionary<string, string>
                {
                    { "ComponentFx", "ComponentType" },
                    { "DatapointFx", "DatapointType" },
                    { "ArticleFX", "ArticleGroup" }
                };

                foreach (var mapping in mappings)
                {
                    if (e.DisplayName.Contains(mapping.Key))
                    {
                        var propertyInfo = target.GetType().GetProperty(mapping.Value);
                        element = propertyInfo?.GetValue(target)?.ToString();
                        break;
                    }
                }
            }

            e.Category = LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = LanguageConverter.ConvertDisplay(e.DisplayName, element);
        }


        private void PropertyGrid_CollectionEditorOpening(object sender, CollectionEditorOpeningEventArgs e)
        {
            // Scans every open window, not the event args. Only windows whose exact type is
            // CollectionEditor get the application icon and name.
            foreach (Window window in Application.Current.Windows)
            {
                if (window.GetType() == typeof(CollectionEditor))
                {
                    window.Icon = new BitmapImage(new Uri("pack://application:,,,/App.ico", UriKind.RelativeOrAbsolute));
                    window.Name = "Editor";
                }
            }
        }

        private void PropertyGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Tab is tested first because the plain Tab branch would also match it; Handled
            // stops the grid's own tab navigation.
            if (e.Key == Key.Tab && Keyboard.Modifiers.HasFlag(ModifierKeys.Shift))
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, backwards: true);
            }
            else if (e.Key == Key.Tab)
            {
                e.Handled = true;
                PropertyFocus.FocusNextProperty(PropertyGrid, backwards: false);
            }
        }

    }
}
