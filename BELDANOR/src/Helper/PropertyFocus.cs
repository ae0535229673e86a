using System.Threading.Tasks;
using System.Windows.Controls;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;
using Syncfusion.Windows.Tools.Controls;
using System.Reflection;
using System.Linq;
using System;
using System.Collections;
using System.Collections.Generic;

namespace BELDANOR.Helper
{
    public static class PropertyFocus
    {
        /// <summary>
        /// Categories are read through a "Properties" member found by reflection; categories
        /// without it, or whose value is not enumerable, are skipped. Returns the first item with
        /// the name, or null.
        /// </summary>
        public static PropertyItem? FindPropertyItem(this PropertyGrid propertyGrid, string propertyName)
        {
            foreach (var category in propertyGrid.Properties)
            {
                var subItemsProp = category.GetType().GetProperty("Properties");
                if (subItemsProp == null) continue;

                var subItems = subItemsProp.GetValue(category) as IEnumerable;
                if (subItems == null) continue;

                foreach (var item in subItems)
                {
                    if (item is PropertyItem propItem && propItem.Name == propertyName)
                    {
                        return propItem;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Tries the known editor types in order; any other editor type is left without focus. Only
        /// the TextBox has its text selected.
        /// </summary>
        public static void FocusEditor(this PropertyItem item)
        {
            // Zuerst normale Editoren prüfen
            var editor = item.PropertyEditor;

            switch (editor)
            {
                case TextBox textBox:
                    textBox.Focus();
                    textBox.SelectAll();
                    Keyboard.Focus(textBox);
                    return;

                case ComboBoxAdv comboAdv:
                    comboAdv.Focus();
                    Keyboard.Focus(comboAdv);
                    return;

                case ComboBox combo:
                    combo.Focus();
                    Keyboard.Focus(combo);
                    return;

                case CheckBox checkBox:
                    checkBox.Focus();
                    Keyboard.Focus(checkBox);
                    return;

                // Composite editors are searched for a ComboBox first, then a ComboBoxAdv, then a
                // TextBox, and only direct children of the panel are checked.
                case DockPanel panel:
                    // Bei zusammengesetzten Editoren: ersten passenden Editor finden
                    var comboBox = panel.Children.OfType<ComboBox>().FirstOrDefault();
                    if (comboBox != null)
                    {
                        comboBox.Focus();
                        Keyboard.Focus(comboBox);
                        return;
                    }

                    var comboBoxAdv = panel.Children.OfType<ComboBoxAdv>().FirstOrDefault();
                    if (comboBoxAdv != null)
                    {
                        comboBoxAdv.Focus();
                        Keyboard.Focus(comboBoxAdv);
                        return;
                    }

                    var innerTextBox = panel.Children.OfType<TextBox>().FirstOrDefault();
                    if (innerTextBox != null)
                    {
                        innerTextBox.Focus();
                        Keyboard.Focus(innerTextBox);
                        return;
                    }
                    break;
            }

        }


        /// <summary>
        /// Loops until at least one item has an editor; each round yields to the dispatcher at
        /// ContextIdle so pending layout runs, then pauses 10 ms. It never returns if no editor
        /// ever appears.
        /// </summary>
        public static async Task WaitForReadyAsync(this PropertyGrid propertyGrid)
        {
            while (true)
            {
                // Warten, dass die UI aktualisiert wird
                await propertyGrid.Dispatcher.InvokeAsync(() => { }, System.Windows.Threading.DispatcherPriority.ContextIdle);
                propertyGrid.UpdateLayout();

                // Prüfen, ob mindestens ein echter Editor vorhanden ist
                bool isReady = false;

                foreach (var category in propertyGrid.Properties)
                {
                    var subItemsProp = category.GetType().GetProperty("Properties");
                    if (subItemsProp == null) continue;

                    var subItems = subItemsProp.GetValue(category) as IEnumerable;
                    if (subItems == null) continue;

                    foreach (var item in subItems)
                    {
                        if (item is PropertyItem prop && prop.PropertyEditor != null)
                        {
                            isReady = true;
                            break;
                        }
                    }

                    if (isReady) break;
                }

                if (isReady) return;

                await Task.Delay(10); // kurze Pause, um CPU zu schonen
            }
        }

        /// <summary>
        /// Moves the selection one item forward or back and wraps around at both ends. With no
        /// selection, forward starts at the first item and backwards at the last.
        /// </summary>
        public static void FocusNextProperty(this PropertyGrid propertyGrid, bool backwards = false)
        {
            var allProperties = propertyGrid.GetAllPropertyItems();

            if (allProperties.Count == 0)
                return;

            var current = propertyGrid.SelectedPropertyItem;
            int currentIndex = -1;

            if (current != null)
            {
                // Items are matched by Name, so with duplicate names the first match is used and
                // later duplicates cannot be reached this way.
                currentIndex = allProperties.FindIndex(x => x.Name == current.Name);
            }

            if (backwards)
            {
                currentIndex--;
                if (currentIndex < 0)
                    currentIndex = allProperties.Count - 1;
            }
            else
            {
                currentIndex++;
                if (currentIndex >= allProperties.Count)
                    currentIndex = 0;
            }

            var next = allProperties[currentIndex];
            // UpdateLayout runs right after selecting so the editor of the new item exists before
            // it gets focus.
            propertyGrid.SelectedPropertyItem = next;

            // Warten, bis die Verschiebung abgeschlossen ist
            propertyGrid.UpdateLayout();

            // Setze den Fokus auf den Editor
            FocusEditor(next);
        }

        // Alle Properties gruppiert aus der PropertyGrid extrahieren
        public static List<PropertyItem> GetAllPropertyItems(this PropertyGrid propertyGrid)
        {
            var allProperties = new List<PropertyItem>();
            foreach (var category in propertyGrid.Properties)
            {
                var subItemsProp = category.GetType().GetProperty("Properties");
                if (subItemsProp == null) continue;

                var subItems = subItemsProp.GetValue(category) as IEnumerable;
                if (subItems == null) continue;

                foreach (var item in subItems)
                {
                    if (item is PropertyItem propItem)
                    {
                        allProperties.Add(propItem);
                    }
                }
            }

            return allProperties;
        }
    }
}
