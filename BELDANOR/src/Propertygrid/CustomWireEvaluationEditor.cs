using Syncfusion.Windows.PropertyGrid;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Syncfusion.Windows.Tools.Controls;
using System.ComponentModel.Design;

namespace BELDANOR.Propertygrid
{
    /// <summary>
    /// Class To create Custom Editor for wire evaluation property
    /// </summary>
    public class CustomWireEvaluationEditor : BaseTypeEditor
    {

        #region Variable

        private ComboBoxAdv enumCombo;

        #endregion

        #region Methods


        #region Overrides Methods

        /// <summary>
        /// called when control is attached to the property
        /// </summary>
        public override void Attach(PropertyViewItem property, PropertyItem info)
        {
            // The items are added on each Attach. The combo is built fresh in Create and emptied
            // in Detach, so the list does not double up.
            this.SetItems();
            // A null value leaves the text empty, which matches the blank first item.
            if (info.Value != null)
                this.enumCombo.Text = info.Value.ToString();
            var bind = CreatePropertyInfoBinding(info, enumCombo);
            // The binding targets Text, so the chosen or typed string, including the empty one, is
            // what reaches the property.
            BindingOperations.SetBinding(this.enumCombo, ComboBoxAdv.TextProperty, bind);
        }

        /// <summary>
        /// called to create control for the property
        /// </summary>
        public override object Create(PropertyInfo PropertyInfo)
        {
            this.enumCombo = new ComboBoxAdv() { BorderThickness = new Thickness(0) };
            this.enumCombo.IsEditable = true;
            return this.enumCombo;

        }

        /// <summary>
        /// called to create control for string type property
        /// </summary>
        public override object Create(PropertyDescriptor PropertyDescriptor)
        {
            this.enumCombo = new ComboBoxAdv() { BorderThickness = new Thickness(0) };
            this.enumCombo.IsEditable = true;
            return this.enumCombo;
        }

        /// <summary>
        /// clean up
        /// </summary>
        public override void Detach(PropertyViewItem property)
        {
            if (this.enumCombo != null)
            {
                // Bindings are cleared first so that emptying the items cannot push a blank text
                // back into the property.
                BindingOperations.ClearAllBindings(this.enumCombo);
                enumCombo.ItemsSource = null;
                enumCombo.Items.Clear();
                this.enumCombo = null;
            }
        }

        /// <summary>
        /// property grid listens to all keydown event,if this returns true it will cancel those keydown
        /// Then when we try to navigate through combobox using arrow key grid interrupts.
        /// Hence returning true in case of up or down key argument. It will not interrupt arrow key.
        /// </summary>
        public override bool ShouldPropertyGridTryToHandleKeyDown(Key key)
        {
            bool retVal = false;
            if ((key == Key.Up) || (key == Key.Down))
                retVal = true;
            return retVal;
        }

        #endregion

        #region User Methods

        /// <summary>
        /// this method adds all possible values
        /// </summary>
        void SetItems()
        {
            // The empty entry lets the user pick "no mode" from the list instead of only by
            // deleting text.
            this.enumCombo.Items.Add("");
            this.enumCombo.Items.Add("WireGeneratedKey");
            this.enumCombo.Items.Add("WireKeyCounter");
            this.enumCombo.Items.Add("ComponentGeneratedKey");
            this.enumCombo.Items.Add("ComponentGeneratedLabel");
        }
        #endregion

        #endregion


    }
}
