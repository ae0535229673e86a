/*
 * Code-behind for a page that puts a new RefCalculations object into the Syncfusion PropertyGrid.
 * As the grid generates each item, the handler replaces the item's category and display name with
 * the results of LanguageConverter.
 */
using Syncfusion.Windows.PropertyGrid;
using System.Windows;
using System.Windows.Controls;

namespace BELDANOR.Calculations
{
    public partial class Calculations : Page
    {
        public Calculations()
        {
            // Must come first: it builds the XAML tree that sets the PropertyGrid field read
            // below.
            InitializeComponent();

            // Das Objekt an deinen Syncfusion PropertyGrid binden
            RefCalculations calcs = new RefCalculations();
            PropertyGrid.SelectedObject = calcs;
        }

        // Beim Erstellen der UI Kategorien und Anzeigenamen übersetzen
        private void PropertyGrid_AutoGeneratingPropertyGridItem(object sender, AutoGeneratingPropertyGridItemEventArgs e)
        {
            e.Category = Converters.LanguageConverter.ConvertCategory(e.Category);
            e.DisplayName = Converters.LanguageConverter.ConvertDisplay(e.DisplayName);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            
        }
    }
}
