/*
 * Lets the user pick a function from a combo box and tick which of twenty properties it applies
 * to, then copies the choice and all twenty flags into a ShareComponent when the window closes.
 * The constructor starts every box unchecked and sets the function text, so values already in the
 * share are not shown. The select-all box ticks or clears all twenty at once, and Enter closes the
 * window, which runs the copy in the closing handler.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaktionslogik für Pop_Roller.xaml
    /// </summary>
    public partial class Pop_Roller : MetroWindow
    {
        #region Share
        /// <summary>
        /// Replaced by the constructor argument; this initial instance is only held until then.
        /// </summary>
        private ShareComponent share = new ShareComponent();

        #endregion

        #region Start
        public Pop_Roller(ref ShareComponent _share)
        {
          

            // Must run before the control assignments below, since the named controls are created
            // by it.
            InitializeComponent();

            share = _share;

            // Default function text, set each time the window opens.
            Cb_Function_Select.Text = "Spiegeln";

            Cb_Interfaces.IsChecked = false;
            Cb_Datapoints.IsChecked = false;
            Cb_Wires.IsChecked = false;
            Cb_HArticle.IsChecked = false;
            Cb_ZArticle.IsChecked = false;
            Cb_Key.IsChecked = false;
            Cb_Function.IsChecked = false;
            Cb_TechnicalSpecification.IsChecked = false;
            Cb_Engraved.IsChecked = false;
            Cb_Installation.IsChecked = false;
            Cb_Level.IsChecked = false;
            Cb_FunctionPlace.IsChecked = false;
            Cb_Symbol.IsChecked = false;
            Cb_Room.IsChecked = false;
            Cb_Segment.IsChecked = false;
            Cb_Lokal_System_Name.IsChecked = false;
            Cb_Lokal_System_Key.IsChecked = false;
            Cb_Lokal_System_Description.IsChecked = false;
            Cb_StylePosition.IsChecked = false;
            Cb_Mark.IsChecked = false;

        }

        #endregion

        #region Event GUI

        /// <summary>
        /// PreviewKeyDown sees Enter before focused controls do, so Enter closes the window even
        /// while a box or the combo box has focus.
        /// </summary>
        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Enter) { this.Close(); }
        }


        #endregion

        #region Event Func
        /// <summary>
        /// Runs on every close, not only on Enter, so closing by the title bar also overwrites the
        /// share with the current selection.
        /// </summary>
        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            share.FunctionSelect = Cb_Function_Select.Text;
            // IsChecked is a nullable bool and Value needs it to be true or false, so each box
            // must not be in the indeterminate state here.
            share.Datapoints= Cb_Datapoints.IsChecked.Value;
            share.Interfaces = Cb_Interfaces.IsChecked.Value;
            share.Wires = Cb_Wires.IsChecked.Value;
            share.HArticle = Cb_HArticle.IsChecked.Value;
            share.ZArticle = Cb_ZArticle.IsChecked.Value;
            share.Key = Cb_Key.IsChecked.Value;
            share.Function = Cb_Function.IsChecked.Value;
            share.TechnicalSpecification = Cb_TechnicalSpecification.IsChecked.Value;
            share.Engraved = Cb_Engraved.IsChecked.Value;
            share.Installation = Cb_Installation.IsChecked.Value;
            share.Level = Cb_Level.IsChecked.Value;
            share.Room = Cb_Room.IsChecked.Value;
            share.FunctionPlace = Cb_FunctionPlace.IsChecked.Value;
            share.Symbol = Cb_Symbol.IsChecked.Value;
            share.Segment = Cb_Segment.IsChecked.Value;
            share.Lokal_System_Name = Cb_Lokal_System_Name.IsChecked.Value;
            share.Lokal_System_Key = Cb_Lokal_System_Key.IsChecked.Value;
            share.Lokal_System_Description = Cb_Lokal_System_Description.IsChecked.Value;
            // The StylePosition box feeds the StyleDocking flag.
            share.StyleDocking = Cb_StylePosition.IsChecked.Value;
            share.Mark = Cb_Mark.IsChecked.Value;
        }

        /// <summary>
        /// Ticks the same twenty boxes the constructor clears, so the closing handler then writes
        /// true for every flag.
        /// </summary>
        private void Cb_Select_All_Checked(object sender, RoutedEventArgs e)
        {
            Cb_Datapoints.IsChecked = true;
            Cb_Interfaces.IsChecked= true;
            Cb_Wires.IsChecked = true;
            Cb_HArticle.IsChecked= true;
            Cb_ZArticle.IsChecked= true;
            Cb_Key.IsChecked = true;
            Cb_Function.IsChecked= true;
            Cb_TechnicalSpecification.IsChecked= true;
            Cb_Engraved.IsChecked= true;
            Cb_Installation.IsChecked= true;
            Cb_Level.IsChecked = true;
            Cb_Room.IsChecked = true;
            Cb_FunctionPlace.IsChecked= true;
            Cb_Symbol.IsChecked = true;
            Cb_Segment.IsChecked = true;
            Cb_Lokal_System_Name.IsChecked= true;
            Cb_Lokal_System_Key.IsChecked= true;
            Cb_Lokal_System_Description.IsChecked= true;
            Cb_StylePosition.IsChecked= true;
            Cb_Mark.IsChecked = true;
        }

        /// <summary>
        /// Clears all twenty boxes, returning them to the state set in the constructor.
        /// </summary>
        private void Cb_Select_All_Unchecked(object sender, RoutedEventArgs e)
        {
            Cb_Datapoints.IsChecked = false;
            Cb_Interfaces.IsChecked = false;
            Cb_Wires.IsChecked = false;
            Cb_HArticle.IsChecked = false;
            Cb_ZArticle.IsChecked = false;
            Cb_Key.IsChecked = false;
            Cb_Function.IsChecked = false;
            Cb_TechnicalSpecification.IsChecked = false;
            Cb_Engraved.IsChecked = false;
            Cb_Installation.IsChecked = false;
            Cb_Level.IsChecked = false;
            Cb_Room.IsChecked = false;
            Cb_Segment.IsChecked = false;
            Cb_FunctionPlace.IsChecked = false;
            Cb_Symbol.IsChecked = false;
            Cb_Lokal_System_Name.IsChecked = false;
            Cb_Lokal_System_Key.IsChecked = false;
            Cb_Lokal_System_Description.IsChecked = false;
            Cb_StylePosition.IsChecked = false;
            Cb_Mark.IsChecked = false;
        }
        #endregion

    }
}
