/*
 * Displays four lists of ShareWindow rows in separate grids, each bound once in the constructor,
 * and closes when Enter is pressed or the OK button is clicked.
 */
using BELDANOR.Helper;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Syncfusion.Windows.Shared;


namespace BELDANOR.Windows
{
    public partial class MatchingCalulation : ChromelessWindow
    {

        public MatchingCalulation(List<ShareWindow> Power, List<ShareWindow> Ports, List<ShareWindow> Datapoints, List<ShareWindow> DatapointsUnmatched)
        {
            InitializeComponent();
            this.ResizeBorderBrush = Brushes.Red;
            // The caller's lists are bound as they are, with no copy made.
            GridDatapoints.ItemsSource = Datapoints;
            GridDatapointsUnmatched.ItemsSource = DatapointsUnmatched;
            GridPower.ItemsSource = Power;
            GridPorts.ItemsSource = Ports;


        }

        #region"Events"
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
           

        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is taken on load so Window_KeyDown receives Enter without the user clicking
            // into the window first.
            this.Focus();
        }
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Enter)
            {

                this.Close();
                // Marking the key handled stops the Enter press from routing further once the
                // window closes.
                e.Handled = true;
            }
        }
        #endregion"Events"

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

    }
}
