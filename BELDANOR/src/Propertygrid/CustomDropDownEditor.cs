/*
 * Provides an editable combo box as a property grid editor and fills its drop-down from cached
 * reference lists, choosing the list by the property's name. Create builds the combo and keeps it
 * in one field. Attach then loads the items, writes the current value into the text and binds that
 * text to the property. Detach unbinds the combo, empties it and drops the reference. Attach does
 * nothing unless Create has run since the last Detach, and the lists are read from
 * G_CacheResources.G at attach time, so the drop-down shows what the cache held at that moment.
 */
using BELDANOR.Cache;
using BELDANOR.Enums;
using BELDANOR.References;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Overrides the BaseTypeEditor hooks the grid uses to get a control (Create), connect it to a
    /// property (Attach), release it (Detach) and decide which keys it handles. Only one combo is
    /// held, so each Create replaces the combo that Attach and Detach work on.
    /// </summary>
    public class CustomDropDownEditor : BaseTypeEditor
    {
        /// <summary>
        /// The combo this editor currently owns. CreateCombo sets it, Attach and SetItems read it,
        /// and Detach sets it back to null. SetItems uses it without a null check, so it must be
        /// non-null whenever SetItems runs.
        /// </summary>
        private ComboBox combo;

        /// <summary>
        /// The steps run in a fixed order: the items are loaded, then the current value is written
        /// as text, then the binding is set. The ToString copy shows the value at once, and the
        /// binding set afterwards keeps Text and the property in step. A null value leaves Text
        /// unchanged, which on a new combo means empty.
        /// </summary>
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // Returns before loading or binding anything when Create has not run since the last
            // Detach, because Detach sets the field to null.
            if (combo == null) return;

            // info.Name is the key for the switch in SetItems. For example, a property named
            // "WireGauge" gets the WireGauge drop list shown by its Equal member. A name that
            // matches no case gets only the single blank placeholder.
            SetItems(info.Name);

            // The combo is editable, so Text can hold a value that is not among the loaded items.
            // A stored value outside the reference list is therefore still shown.
            if (info.Value != null)
                combo.Text = info.Value.ToString();

            // Use the base class's CreatePropertyInfoBinding method which handles all the binding logic
            Binding binding = this.CreatePropertyInfoBinding(info, combo);
            // The binding targets Text and not SelectedItem, so the property receives a string,
            // whether it was typed or taken from a list entry, and never the list object itself.
            BindingOperations.SetBinding(combo, ComboBox.TextProperty, binding);
        }

        /// <summary>
        /// Both Create overloads do the same work: they build a new combo, store it in the field
        /// and return it. The editor is set up the same way whether the property is described by
        /// reflection or by a PropertyDescriptor.
        /// </summary>
        public override object Create(PropertyInfo propertyInfo)
        {
            CreateCombo();
            // Returns the field, not the value CreateCombo returned. Both are the same new object,
            // and this is the instance that Attach later fills and binds.
            return combo;
        }

        public override object Create(PropertyDescriptor propertyDescriptor)
        {
            CreateCombo();
            return combo;
        }

        /// <summary>
        /// Undoes Attach. The binding is removed first, so later changes to the combo no longer
        /// reach the property. Then the items are released and the field is cleared. Afterwards
        /// Attach returns at once until Create is called again.
        /// </summary>
        public override void Detach(PropertyViewItem property)
        {
            if (combo != null)
            {
                // Clear the binding
                BindingOperations.ClearAllBindings(combo);

                // Important: Clear items before detaching to release references
                combo.ItemsSource = null;
                // ItemsSource is set to null first because Items.Clear is not allowed while an
                // ItemsSource is in use. Once the source is null, Clear also removes a blank
                // placeholder that SetItems added directly.
                combo.Items.Clear();
                // With the reference gone, the null checks in Attach and Detach fail, so a second
                // Detach does nothing.
                combo = null;
            }
        }

        /// <summary>
        /// Returns true for Up, Down and Tab, so the grid may act on those keys. Every other key,
        /// such as letters typed into the editable text, is left to the combo.
        /// </summary>
        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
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
        /// Builds a fresh combo on each call and overwrites the field, so an earlier combo can no
        /// longer be reached through this editor. Zero border and zero margin, together with
        /// horizontal stretch, let the combo fill the width it is given without its own frame.
        /// </summary>
        private ComboBox CreateCombo()
        {
            combo = new ComboBox();

            combo.BorderThickness = new Thickness(0);
            combo.HorizontalAlignment = HorizontalAlignment.Stretch;
            combo.Margin = new Thickness(0);

            // With IsEditable on, users can type a value that is not in the drop-down list.
            // Through the Text binding, such free text reaches the property just like a chosen
            // entry.
            combo.IsEditable = true;

            // This is an attached DockPanel property. It only takes effect when the combo's parent
            // is a DockPanel, which then places it at the right edge.
            DockPanel.SetDock(combo, Dock.Right);

            return combo;
        }

        /// <summary>
        /// Focus handler that shows the sender's Name in a message box and then reloads items with
        /// the key "DynamicUpdate". SetItems works on the combo field, not on the sender. Inside
        /// this method the sender is held in a local variable that hides the field's name.
        /// </summary>
        private void Combo_GotFocus(object sender, RoutedEventArgs e)
        {
            ComboBox combo = sender as ComboBox;

            if (combo != null)
            {
                // Get the name of the ComboBox and its content (e.g., displayed text)
                MessageBox.Show($"ComboBox '{combo.Name}' has gained focus!");

                // "DynamicUpdate" matches no case in SetItems. The default branch clears
                // ItemsSource, and the field combo ends up holding only the blank placeholder
                // item.
                SetItems("DynamicUpdate");
            }
        }

        /// <summary>
        /// Maps a property name to the list shown in the drop-down. Most names take the same-named
        /// list from xItemResourceDrop and display its Equal member. Marks, the protocol, text
        /// orientations and the VDI reference come from other cache objects and display Name, and
        /// most counter names get a one-item "?" list. Names are matched exactly and
        /// case-sensitively. When G is null nothing changes: the combo keeps the items it had, and
        /// a new combo stays empty with no placeholder.
        /// </summary>
        private void SetItems(string objectName)
        {
            // G is checked only here; the branches below read its members without further null
            // checks.
            if (G_CacheResources.G != null)
            {
                switch (objectName)
                {
                    // Componets
                    case "ComponentKey":
                        {
                            // DisplayMemberPath names the member of each list item whose value is
                            // shown as that entry's text. "Equal" is used for every
                            // xItemResourceDrop list except DatapointMacro.
                            combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentKey;
                            combo.DisplayMemberPath = "Equal";
                            break;
                        }
                    // Counter names get a fixed one-entry list holding "?" instead of cached
                    // values. DisplayMemberPath is not set here. On a newly created combo it is
                    // empty, so the string is shown as it is.
                    case "ComponentCounter":
                        {
                           // Use string list with "?" (not an reference item)
                            combo.ItemsSource = new List<string> { "?" };
                            break;
                        }
                    case "ComponentType":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentType;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentFunction":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentInstallation":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentInstallation;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentTechnical":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentTechnical;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentLevel":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentLevel;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentRoom":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentRoom;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentSegment":
                        {
                            combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentSegment;
                            combo.DisplayMemberPath = "Equal";
                            break;
                        }
                    case "ComponentEngraved":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentEngraved;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentGroupKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentGroupKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentGroupName":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentGroupName;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentMediumKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentMediumKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentMediumName":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentMediumName;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentSymbol":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentSymbol;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentMacro":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentMacro;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    // Asp References
                    case "AspName":
                        {
                                // From here to ComponentTemplate each name takes the
                                // xItemResourceDrop list of the same name, shown by Equal.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.AspName;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "AspDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.AspDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "AspKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.AspKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "PropertyKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.PropertyKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "PropertyDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.PropertyDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "BuildingKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.BuildingKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "BuildingDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.BuildingDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "LocationKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.LocationKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "LocationDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.LocationDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "CpuKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.CpuKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "CpuDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.CpuDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "SystemName":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.SystemName;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "SystemDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.SystemDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "SystemKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.SystemKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "SystemMacro":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.SystemMacro;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InstallationKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InstallationKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InstallationDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InstallationDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "TradeKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.TradeKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "TradeDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.TradeDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "TypeKey":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.TypeKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "TypeDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.TypeDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentTemplate":
                        {
                            combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentTemplate;
                            combo.DisplayMemberPath = "Equal";
                            break;
                        }
                    case "ComponentTextOrientation":
                        {
                                // OfType keeps only the TorComponent entries of Orientations, and
                                // ToList copies them into a new list. The combo therefore shows a
                                // snapshot taken at attach time: entries of other types are
                                // filtered out, and entries added to Orientations later do not
                                // appear.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceTextOrientations.Orientations.OfType<TorComponent>().ToList();
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    case "ComponentMark":
                        {
                                // The shared Marks list serves ComponentMark, DatapointMark,
                                // WireMark, InterfaceMark and ArticleMark alike, each shown by
                                // Name.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceMark.Marks;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    // Data Points
                    case "DatapointCounter":
                        {
                            // The same fixed "?" entry as ComponentCounter.
                            combo.ItemsSource = new List<string> { "?" };
                            break;
                        }
                    case "DatapointKey":
                        {
                                // Data point names mostly follow the drop-list pattern. The
                                // protocol, macro, VDI and mark names are the exceptions.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointType":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointType;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointProtocol":
                        {
                                // Protocols come from the Dpcom cache instead of the drop lists
                                // and are shown by Name.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDpcom.Dpcoms;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    case "DatapointSignal":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointSignal;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointScale":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointScale;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointUnit":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointUnit;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointLvb":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointLvb;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointExtra":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointExtra;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointFunction":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointFunctionS":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointFunctionS;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointFunctionL":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointFunctionL;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointMacro":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointMacro;
                                // Unlike the other xItemResourceDrop lists, DatapointMacro entries
                                // are shown by their Name member.
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    case "ComponentFx1":
                        {
                                // ComponentFx1 to ComponentFx5 each read their own numbered list.
                                // The article file-function names further down instead share one
                                // list.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFx1;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentFx2":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFx2;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentFx3":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFx3;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentFx4":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFx4;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ComponentFx5":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ComponentFx5;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointVdi":
                        {
                            // The VDI list depends on the configured function list version: FL05,
                            // FL05BW and FL21 each select their own reference list. The three
                            // checks are separate ifs, but one value can match only one of them.
                            // For any other version ItemsSource is left as it was. On a new combo
                            // that is null, so the count check after the switch adds the blank
                            // placeholder.
                            if (G_CacheResources.G.xItemResourceParameter.FunctionList == FunctionListVersion.FL05)
                            {
                                    combo.ItemsSource = G_CacheResources.G.xItemResourceVdi.reference05;
                                    combo.DisplayMemberPath = "Name";
                            }
                            if (G_CacheResources.G.xItemResourceParameter.FunctionList == FunctionListVersion.FL05BW)
                            {
                                    combo.ItemsSource = G_CacheResources.G.xItemResourceVdi.reference05BW;
                                    combo.DisplayMemberPath = "Name";
                            }
                            if (G_CacheResources.G.xItemResourceParameter.FunctionList == FunctionListVersion.FL21)
                            {
                                    combo.ItemsSource = G_CacheResources.G.xItemResourceVdi.reference21;
                                    combo.DisplayMemberPath = "Name";
                            }
                            break;
                        }
                    case "DatapointVdiComment":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointVdiComment;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointOption":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointOption;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointMark":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceMark.Marks;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    case "DatapointComment":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointComment;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "DatapointNote":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.DatapointNote;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    // Wires
                    case "WireKey":
                        {
                                // Wire names take same-named drop lists, except the counter, which
                                // gets the fixed "?" entry, and the mark, which uses the shared
                                // Marks list.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireCounter":
                        {
                            // Use string list with ? "?" (not an reference item)
                            combo.ItemsSource = new List<string> { "?" };
                            break;
                        }
                    case "WireFunction":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireTrade":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireTrade;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireStart":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireStart;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireType":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireType;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireGauge":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireGauge;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireVoltage":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireVoltage;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireNote":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireNote;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireComment":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.WireComment;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "WireMark":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceMark.Marks;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    // Interfaces
                    case "InterfaceKey":
                        {
                                // Interface names all read same-named drop lists except
                                // InterfaceMark.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceKey;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceCounter":
                        {
                                // InterfaceCounter reads a cached list, unlike ComponentCounter,
                                // DatapointCounter and WireCounter, which get the fixed "?" entry.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceCounter;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceType":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceType;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceProtocol":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceProtocol;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceAlias":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceAlias;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceIp":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceIp;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceMac":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceMac;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceGw":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceGw;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceSub":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceSub;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceDns1":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceDns1;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceDns2":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceDns2;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceGroup":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceGroup;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfacePort":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfacePort;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceOption":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceOption;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceLogin":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceLogin;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceNote":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceNote;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceComment":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.InterfaceComment;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "InterfaceMark":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceMark.Marks;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }
                    // Articles
                     case "ArticleMacro":
                        {
                                // Article names read same-named drop lists, apart from ArticleMark
                                // and the four file-function names.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleMacro;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleName":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleName;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleDescription":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleDescription;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleManufacturerL":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleManufacturerL;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleManufacturerS":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleManufacturerS;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleSupplier":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleSupplier;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleGroup":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleGroup;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleUnit":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleUnit;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleTenderGroup":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleTenderGroup;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleTenderType":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleTenderType;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleMark":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceMark.Marks;
                                combo.DisplayMemberPath = "Name";
                                break;
                        }                   
                    case "ArticleFileFunction1":
                        {
                                // ArticleFileFunction1 to ArticleFileFunction4 all share the
                                // single ArticleFileFunction list, so the four properties offer
                                // the same choices.
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleFileFunction2":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleFileFunction3":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleFileFunction4":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleFileFunction;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleComment":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleComment;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    case "ArticleNote":
                        {
                                combo.ItemsSource = G_CacheResources.G.xItemResourceDrop.ArticleNote;
                                combo.DisplayMemberPath = "Equal";
                                break;
                        }
                    // Any name not listed above clears the source. With the count check below,
                    // such a property shows only the blank entry.
                    default:
                           combo.ItemsSource = null;
                           break;
                }

                // Runs after every branch, so an empty cached list, a null cached list and the
                // default case all end up here. For example, if ComponentRoom holds no entries,
                // Items.Count is 0, ItemsSource is cleared and one empty string is added, giving a
                // drop-down with a single blank row. ItemsSource must be null before Items.Add,
                // because items cannot be added directly while a source is set.
                if (combo.Items.Count == 0)
                {
                    combo.ItemsSource = null;
                    combo.Items.Add("");
                }
            }

        }
    }

}
