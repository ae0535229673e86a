/*
 * Provides a property grid editor that shows a property as an editable ComboBoxAdv filled with a
 * fixed list of field-name strings, grouped as internal, page, project, component, extra, loop,
 * product and port entries. Create builds the combo and keeps it in the enumCombo field, Attach
 * binds the combo's text to the property and writes the current value in, and Detach empties the
 * combo and drops the reference. Because one field holds the control, an instance serves one
 * property at a time, and each Create replaces what Attach and Detach act on. Up and Down keys are
 * offered to the grid.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.PropertyGrid;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// ComboBox for EnumEditor
    /// </summary>
    public class CustomTextLinkEditor : BaseTypeEditor
    {
        /// <summary>
        /// EnumCombo
        /// </summary>
        private Syncfusion.Windows.Tools.Controls.ComboBoxAdv enumCombo;

        /// <summary>
        /// Attach control for Enumization
        /// </summary>
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // The binding ties the combo's text to the property value; enumCombo is the
            // control built by the last Create call, so Create must run before Attach or this
            // dereferences null.
            Binding itemSourceBinding = CreatePropertyInfoBinding(info, this.enumCombo);
            // SetBinding runs before the direct Text write below, so when a value exists the
            // explicit string is the last thing assigned to Text.
            enumCombo.SetBinding(ComboBoxAdv.TextProperty, itemSourceBinding);

            // A null value skips the assignment and leaves Text to the binding; otherwise ToString
            // supplies the text, so a value of 42 shows as "42" and an enum value shows as its
            // member name.
            if (info.Value != null)
            {
                // Workaround to resolve BUG from ComboBoxAdv WPF
                this.enumCombo.Text = info.Value.ToString();
            }
        }

        /// <summary>
        /// Create the EnumEditor based on PropertyInfo
        /// </summary>
        /// <param name="PropertyInfo">Propertyinfo</param>
        /// <returns>editor</returns>
        public override object Create(PropertyInfo PropertyInfo)
        {
            // Both Create overloads end in CreateEditor, so a property described by reflection and
            // one described by the component model get the same combo and the same list.
            return CreateEditor(PropertyInfo.PropertyType);
        }

        /// <summary>
        /// Create the ComboBoxAdv based on PropertyDescriptor
        /// </summary>
        /// <param name="PropertyDescriptor">Propertydescriptor</param>
        /// <returns>editor</returns>
        public override object Create(PropertyDescriptor PropertyDescriptor)
        {
            // A null descriptor throws here when PropertyType is read, before any combo is built
            // or the field is changed.
            return CreateEditor(PropertyDescriptor.PropertyType);
        }

        /// <summary>
        /// Detach the inner control
        /// </summary>
        public override void Detach(PropertyViewItem property)
        {
            // The null check makes Detach do nothing when Create never ran or Detach already ran,
            // so a second call finds no control to touch.
            if (this.enumCombo != null)
            {
                // IsEditable is set back to true, the same state CreateEditor gives a new combo.
                this.enumCombo.IsEditable = true;
                // ItemsSource is cleared before Items.Clear because WPF throws
                // InvalidOperationException when Items is changed while an ItemsSource is in use.
                this.enumCombo.ItemsSource = null;
                this.enumCombo.Items.Clear();
                // Dropping the reference means the next Attach needs a fresh Create first.
                this.enumCombo = null;
            }
        }

        #region ShouldPropertyGridTryToHandleKeyDown

        /// <summary>
        /// Returns whether the PropertyGrid should try to handle the key
        /// down events that are received by the property editor.
        /// </summary>
        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            // Only Up and Down return true, letting the grid act on them; every other key,
            // including typed characters, stays with the combo.
            if (key == Key.Up || key == Key.Down)
            {
                return true;
            }

            return false;
        }

        #endregion ShouldPropertyGridTryToHandleKeyDown

        /// <summary>
        /// Create the combobox
        /// </summary>
        /// <param name="propertyType">PropertyType</param>
        /// <returns>ComboBox</returns>
        private ComboBoxAdv CreateEditor(Type propertyType)
        {
            // Each call builds a new combo and overwrites enumCombo, so Attach and Detach always
            // act on the most recently created editor; a zero border keeps it flush inside the
            // grid cell.
            this.enumCombo = new ComboBoxAdv
            {
                BorderThickness = new Thickness(0)
            };

            // With IsEditable on, the user can type any text as well as pick an entry, so the
            // property can receive strings that are not in this list.
            enumCombo.IsEditable = true;
            // Items are plain strings shown in the order they are added; the region markers below
            // only group the source and do not affect the list.
            enumCombo.Items.Add("Text");

            #region Internal

            // Entries are added as literal names, so the text picked is exactly the string written
            // here, letter case included.
            enumCombo.Items.Add("PathToDatabase");
            enumCombo.Items.Add("PathToFolder");

            #endregion Internal

            #region Page

            // Page entries start the page group; PagePage, PagePages and PagePagePages are three
            // separate strings, each its own entry.
            enumCombo.Items.Add("PageName");
            enumCombo.Items.Add("PageDescription");
            enumCombo.Items.Add("PageKey");
            enumCombo.Items.Add("PageMark");
            enumCombo.Items.Add("PagePrinting");
            enumCombo.Items.Add("PagePage");
            enumCombo.Items.Add("PagePages");
            enumCombo.Items.Add("PagePagePages");
            // FunctionGroup is added here and again in the project group, so the drop-down shows
            // it twice with identical text.
            enumCombo.Items.Add("FunctionGroup");
            enumCombo.Items.Add("SystemPage");
            enumCombo.Items.Add("SystemPages");
            enumCombo.Items.Add("SystemPagePages");

            #endregion Page

            #region Project

            // The project group is the longest block; its strings are added one by one in the
            // order listed.
            enumCombo.Items.Add("Version");
            enumCombo.Items.Add("ProjectKey");
            enumCombo.Items.Add("ProjectName");
            enumCombo.Items.Add("ProjectDescription");
            enumCombo.Items.Add("PropertyKey");
            enumCombo.Items.Add("PropertyDescription");
            enumCombo.Items.Add("BuildingKey");
            enumCombo.Items.Add("BuildingDescription");
            enumCombo.Items.Add("LocationKey");
            enumCombo.Items.Add("LocationDescription");
            enumCombo.Items.Add("CpuKey");
            enumCombo.Items.Add("CpuDescription");
            enumCombo.Items.Add("AspKey");
            enumCombo.Items.Add("AspName");
            enumCombo.Items.Add("AspDescription");
            enumCombo.Items.Add("AspGeneratedKey");
            enumCombo.Items.Add("AspGeneratedLabel");
            enumCombo.Items.Add("AspGeneratedPageKey");
            enumCombo.Items.Add("SystemKey");
            enumCombo.Items.Add("SystemName");
            enumCombo.Items.Add("SystemDescription");
            enumCombo.Items.Add("SystemGeneratedKey");
            enumCombo.Items.Add("SystemGeneratedLabel");
            enumCombo.Items.Add("SystemGeneratedPageKey");
            enumCombo.Items.Add("SystemGeneratedPageLabel");
            enumCombo.Items.Add("InstallationKey");
            enumCombo.Items.Add("InstallationDescription");
            enumCombo.Items.Add("TradeKey");
            enumCombo.Items.Add("TradeDescription");
            enumCombo.Items.Add("TypeKey");
            enumCombo.Items.Add("TypeDescription");
            enumCombo.Items.Add("FunctionGroup");
            enumCombo.Items.Add("Level");
            enumCombo.Items.Add("Room");
            enumCombo.Items.Add("WireStart");
            enumCombo.Items.Add("Creator");
            enumCombo.Items.Add("Client");
            enumCombo.Items.Add("Project");
            enumCombo.Items.Add("Commission");
            enumCombo.Items.Add("DrawingNumber");
            enumCombo.Items.Add("Notice");
            enumCombo.Items.Add("CreatorName");
            enumCombo.Items.Add("CreatorDate");
            enumCombo.Items.Add("InspectorName");
            enumCombo.Items.Add("InspectorDate");
            // Revision entries come in sets of three per number, so Revision1, Revision1Date and
            // Revision1Name sit together, then the same pattern for 2 and 3.
            enumCombo.Items.Add("Revision1");
            enumCombo.Items.Add("Revision1Date");
            enumCombo.Items.Add("Revision1Name");
            enumCombo.Items.Add("Revision2");
            enumCombo.Items.Add("Revision2Date");
            enumCombo.Items.Add("Revision2Name");
            enumCombo.Items.Add("Revision3");
            enumCombo.Items.Add("Revision3Date");
            enumCombo.Items.Add("Revision3Name");
            enumCombo.Items.Add("Image1");
            enumCombo.Items.Add("Image2");
            enumCombo.Items.Add("Image3");
            // Rc01 to Rc30 are thirty entries padded to two digits, so the first is Rc01 and the
            // tenth Rc10, not Rc1.
            enumCombo.Items.Add("Rc01");
            enumCombo.Items.Add("Rc02");
            enumCombo.Items.Add("Rc03");
            enumCombo.Items.Add("Rc04");
            enumCombo.Items.Add("Rc05");
            enumCombo.Items.Add("Rc06");
            enumCombo.Items.Add("Rc07");
            enumCombo.Items.Add("Rc08");
            enumCombo.Items.Add("Rc09");
            enumCombo.Items.Add("Rc10");
            enumCombo.Items.Add("Rc11");
            enumCombo.Items.Add("Rc12");
            enumCombo.Items.Add("Rc13");
            enumCombo.Items.Add("Rc14");
            enumCombo.Items.Add("Rc15");
            enumCombo.Items.Add("Rc16");
            enumCombo.Items.Add("Rc17");
            enumCombo.Items.Add("Rc18");
            enumCombo.Items.Add("Rc19");
            enumCombo.Items.Add("Rc20");
            enumCombo.Items.Add("Rc21");
            enumCombo.Items.Add("Rc22");
            enumCombo.Items.Add("Rc23");
            enumCombo.Items.Add("Rc24");
            enumCombo.Items.Add("Rc25");
            enumCombo.Items.Add("Rc26");
            enumCombo.Items.Add("Rc27");
            enumCombo.Items.Add("Rc28");
            enumCombo.Items.Add("Rc29");
            enumCombo.Items.Add("Rc30");

            #endregion Project

            #region Component

            // Component entries follow the project group and repeat the Key, Counter and
            // KeyCounter pattern also used by the loop group below.
            enumCombo.Items.Add("Component");
            enumCombo.Items.Add("ComponentKey");
            enumCombo.Items.Add("ComponentCounter");
            enumCombo.Items.Add("ComponentKeyCounter");
            enumCombo.Items.Add("ComponentUnique");
            enumCombo.Items.Add("ComponentLabel");
            enumCombo.Items.Add("ComponentType");
            enumCombo.Items.Add("ComponentFunction");
            enumCombo.Items.Add("ComponentInstallation");
            enumCombo.Items.Add("ComponentTechnical");
            enumCombo.Items.Add("ComponentLevel");
            enumCombo.Items.Add("ComponentRoom");
            enumCombo.Items.Add("ComponentSegment");
            enumCombo.Items.Add("ComponentEngraved");
            enumCombo.Items.Add("ComponentGroupKey");
            enumCombo.Items.Add("ComponentGroupName");
            enumCombo.Items.Add("ComponentAggregateKey");
            enumCombo.Items.Add("ComponentAggregateName");
            enumCombo.Items.Add("ComponentMediumKey");
            enumCombo.Items.Add("ComponentMediumName");
            enumCombo.Items.Add("ComponentSymbol");
            enumCombo.Items.Add("ComponentMacro");
            enumCombo.Items.Add("ComponentTemplate");
            enumCombo.Items.Add("ComponentGeneratedKey");
            enumCombo.Items.Add("ComponentGeneratedPageKey");
            enumCombo.Items.Add("ComponentGeneratedSymbolKey");
            enumCombo.Items.Add("ComponentGeneratedLabel");
            enumCombo.Items.Add("ComponentGeneratedSymbolLabel");
            // ComponentFx1 to ComponentFx5 are five entries with single-digit suffixes, unlike the
            // zero-padded Rc entries.
            enumCombo.Items.Add("ComponentFx1");
            enumCombo.Items.Add("ComponentFx2");
            enumCombo.Items.Add("ComponentFx3");
            enumCombo.Items.Add("ComponentFx4");
            enumCombo.Items.Add("ComponentFx5");

            #endregion Component

            #region Extra Fields

            // Extra fields are a small mixed group placed between the component and loop blocks.
            enumCombo.Items.Add("PageReferenceType1");
            enumCombo.Items.Add("PageReferenceType2");

            enumCombo.Items.Add("DescriptionName");

            // Date, Time, DateTime and TimeDate are four distinct strings, so both word orders
            // appear as separate entries.
            enumCombo.Items.Add("Date");
            enumCombo.Items.Add("Time");
            enumCombo.Items.Add("DateTime");
            enumCombo.Items.Add("TimeDate");

            #endregion Extra Fields

            #region Loop

            // Loop entries come first as flat names, then the nested product and port paths
            // follow.
            enumCombo.Items.Add("LoopPageKey");
            enumCombo.Items.Add("LoopGeneratedKey");
            enumCombo.Items.Add("LoopKey");
            enumCombo.Items.Add("LoopCounter");
            enumCombo.Items.Add("LoopKeyCounter");
            enumCombo.Items.Add("LoopName");
            enumCombo.Items.Add("LoopLabel");
            enumCombo.Items.Add("LoopFunction");
            enumCombo.Items.Add("LoopInstallation");
            enumCombo.Items.Add("LoopTechnical");
            enumCombo.Items.Add("LoopEngraved");
            enumCombo.Items.Add("LoopSymbol");

            #region Product

            // Product and port entries are dotted paths with an index, so the text picked is
            // literally Loop.Product[0].ProductName; only index 0 is offered, though the editable
            // combo accepts other typed text.
            enumCombo.Items.Add("Loop.Product[0].ProductName");
            enumCombo.Items.Add("Loop.Product[0].ProductDescription");
            enumCombo.Items.Add("Loop.Product[0].ProductManufacturerL");
            enumCombo.Items.Add("Loop.Product[0].ProductManufacturerS");
            enumCombo.Items.Add("Loop.Product[0].ProductEan");
            enumCombo.Items.Add("Loop.Product[0].ProductOrder");
            enumCombo.Items.Add("Loop.Product[0].ProductSupplier");
            enumCombo.Items.Add("Loop.Product[0].ProductGroup");

            #endregion Product

            #region Port

            // The port group uses the same Loop.Port[0] prefix on every entry, including LoopKey
            // and LoopName, which differ from the flat LoopKey and LoopName above.
            enumCombo.Items.Add("Loop.Port[0].LoopKey");
            enumCombo.Items.Add("Loop.Port[0].LoopName");
            enumCombo.Items.Add("Loop.Port[0].DataKey");
            enumCombo.Items.Add("Loop.Port[0].DataLabel");
            enumCombo.Items.Add("Loop.Port[0].DataSignal");
            enumCombo.Items.Add("Loop.Port[0].DataUnit");
            enumCombo.Items.Add("Loop.Port[0].DataScale");

            #endregion Port

            #endregion Loop

            // Returns the same instance stored in enumCombo, which Create passes back to the grid
            // as the editor.
            return this.enumCombo;
        }
    }
}
