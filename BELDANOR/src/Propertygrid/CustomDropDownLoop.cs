/*
 * Supplies a Syncfusion property grid editor that shows a property's value in an editable combo
 * box whose suggestion list is chosen by the property's name. Create builds the combo and stores
 * it in the shared combo field. Attach fills its items through SetItems, seeds its text from the
 * current value and binds the text back to the property. Detach clears the bindings and items and
 * drops the field. Attach and Detach do nothing while the field is null, so Create must run before
 * Attach for the editor to show anything.
 */
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using BELDANOR.References;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    public class CustomDropDownLoop : BaseTypeEditor
    {
        /// <summary>
        /// Holds the one combo this editor instance currently works with; Create replaces it,
        /// Detach sets it to null, and Attach and SetItems read it.
        /// </summary>
        ComboBox combo;

        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Returns early when Create has not run or Detach has already cleared the field, so
            // nothing below needs its own null check on combo.
            if (combo is null ) return;

            // The property name, e.g. "LoopVoltage", selects the suggestion list; items are filled
            // before the text is seeded and bound.
            SetItems(info.Name);

            // A null value leaves the text untouched; otherwise the value's ToString result
            // becomes the text, which need not match any listed item because the combo is
            // editable.
            if (info.Value is not null)
            {
                combo.Text = info.Value.ToString();
            }

            // Text, not SelectedItem, is bound, so whatever the user types or picks reaches the
            // property through the binding the base class builds for this item.
            Binding binding = CreatePropertyInfoBinding(info, combo);
            BindingOperations.SetBinding(combo, ComboBox.TextProperty, binding);
        }
  
        /// <summary>
        /// Both Create overloads ignore their argument and build the same editable combo; the
        /// property itself is only seen later in Attach.
        /// </summary>
        public override object Create(PropertyInfo propertyInfo)
        {
            CreateCombo();
            return combo;
        }
        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            CreateCombo();
            return combo;
        }
        public override void Detach(PropertyViewItem property)
        {
            // Skipped when Create never ran or Detach was already called, so a repeated Detach
            // does nothing.
            if (combo is not null)
            {
                BindingOperations.ClearAllBindings(combo);
                // ItemsSource must be cleared before Items.Clear, because WPF throws
                // InvalidOperationException when Items is changed directly while ItemsSource is
                // set; the clear also removes the blank entry SetItems may have added.
                combo.ItemsSource = null;
                combo.Items.Clear();
                // Nulling the field makes any later Attach return at once until Create builds a
                // new combo.
                combo = null;
            }
        }
        /// <summary>
        /// Предотварщает срабатывание строки свойств при прокрутке комбинированного поля выбора.
        /// </summary>
        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Up, Down and Tab return true; every other key, such as Enter or Escape, falls
            // through to false.
            switch (key)
            {
                case Key.Up:
                case Key.Down:
                case Key.Tab:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Создание комбинированного поля выбора.
        /// </summary>
        private ComboBox CreateCombo()
        {
            // The local shadows the field and is copied into it below so Attach, SetItems and
            // Detach reach this instance; IsEditable lets the user type a value that is not in the
            // list.
            var combo = new ComboBox
            {
                BorderThickness = new Thickness(0),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Margin = new Thickness(0),
                IsEditable = true,
            };
            this.combo = combo;
            // The dock setting is an attached property and only takes effect if the grid places
            // the combo inside a DockPanel.
            DockPanel.SetDock(combo, Dock.Right);
            return combo;
        }

        /// <summary>
        /// Dereferences combo without a check, so it must run after CreateCombo; Attach ensures
        /// this by returning early on a null field.
        /// </summary>
        private void SetItems(string objectName)
        {
            // When Cache.G_CacheResources.G is null the whole method is skipped, so the combo
            // keeps no items and does not get the blank entry either.
            if(Cache.G_CacheResources.G is not null)
            {
                
                // Matching is case-sensitive on the exact property name; lists from
                // xItemResourceDrop show their Equal member, while marks, text orientations and
                // definition styles show Name.
                switch (objectName)
                {

                    case "ProductMacro":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleMacro;
                        combo.DisplayMemberPath = "Equal" ;
                        break;
                    case "ProductName":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleName;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductDescription":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleDescription;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductManufacturerL":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleManufacturerL;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductManufacturerS":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleManufacturerS;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductSupplier":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleSupplier;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductGroup":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleGroup;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductUnit":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleUnit;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductTenderGroup":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleTenderGroup;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductTenderType":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleTenderType;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    // ProductMark and LoopMark further down both use the same
                    // xItemResourceMark.Marks collection.
                    case "ProductMark":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceMark.Marks;
                        combo.DisplayMemberPath = "Name";
                        break;
                    // The four ProductFileFunction properties all share the ArticleFileFunction
                    // list.
                    case "ProductFileFunction1":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductFileFunction2":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductFileFunction3":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductFileFunction4":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductComment":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleComment;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "ProductNote":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.ArticleNote;
                        combo.DisplayMemberPath = "Equal";
                        break;

                    // OfType keeps only the entries of one subtype from the shared Tendencies
                    // collection, and ToList copies them into a new list at this moment, so later
                    // additions to Tendencies do not show in this combo until SetItems runs again.
                    case "LoopDefaultTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopDefault>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;
                    case "LoopCableTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopCable>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;
                    case "LoopPinTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopPin>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;
                    case "LoopLinkingTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopLinking>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;
                    case "LoopDefinitionTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopDefinition>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;
                    case "LoopPortTextOrientation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceTextOrientations.Tendencies
                            .OfType<TorLoopPort>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;


                    // Definitions is filtered to LpDefinitionReference entries and copied in the
                    // same way as the text orientations.
                    case "LoopDefinitionStyle":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceColor.Definitions
                            .OfType<LpDefinitionReference>().ToList();
                        combo.DisplayMemberPath = "Name";
                        break;

                    case "LoopKey":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopKey;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopCounter":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopCounter;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopUnique":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopUnique;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopFunction":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopFunction;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopType":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopType;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopInstallation":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopInstallation;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopLabel":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopLabel;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopTechnical":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopTechnical;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopEngraved":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopEngraved;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopSymbol":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopSymbol;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopMacro":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopMacro;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopTrade":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopTrade;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopPotential":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopPotential;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopVoltage":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopVoltage;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopIntersectionsText":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopIntersectionsText;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopGauge":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopGauge;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopPinsCounter":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceDrop.LoopPinsCounter;
                        combo.DisplayMemberPath = "Equal";
                        break;
                    case "LoopMark":
                        combo.ItemsSource = Cache.G_CacheResources.G.xItemResourceMark.Marks;
                        combo.DisplayMemberPath = "Name";
                        break;

                    // Any unlisted name, e.g. "ProductPrice", leaves no source, so the check below
                    // adds the blank entry.
                    default: combo.ItemsSource = null; break;

                }

                // Count reflects the chosen source, so an empty list, a null list property and the
                // default case all end here; e.g. an empty LoopGauge list ends as a single blank
                // entry.
                if (combo.Items.Count == 0)
                {
                    // The source must be detached before Items.Add, since WPF throws when items
                    // are added directly while ItemsSource is in use; the drop-down then shows one
                    // blank row.
                    combo.ItemsSource = null;
                    combo.Items.Add(""); ;
                }
            }
            
        }
    }
}
