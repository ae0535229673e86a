/*
 * A modal window for editing a Description's name and local system fields and its list of
 * Paragraph rows. The constructor binds the data grid directly to the caller's paragraph
 * collection, so adding, duplicating, deleting and reordering rows changes that collection at
 * once. The four description fields are copied back from the text boxes only when the window
 * closes, whether through the close button or the Enter key. The bulk-edit handlers copy a field
 * from the first item in SelectedItems to every other selected row.
 */
using MahApps.Metro.Controls;
using BELDANOR.Classes;
using BELDANOR.Converters;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Pops
{
    /// <summary>
    /// Interaction logic for Pop_DC_Description.xaml
    /// </summary>
    public partial class Pop_DC_Description : MetroWindow
    {
        LanguageConverter if_languageConverter = new LanguageConverter();
        /// <summary>
        /// These defaults are replaced in the constructor by the caller's own collection and
        /// Description, so the window and its caller work on the same instances.
        /// </summary>
        public ObservableCollection<Paragraph> RAM_Paragraphs = new ObservableCollection<Paragraph>();
        public Description RAM_Description = new Description();
        
        public Pop_DC_Description(ref Description description, ref ObservableCollection<Paragraph> paragraphs)
        {
            InitializeComponent();
            this.RAM_Paragraphs = paragraphs;
            this.RAM_Description = description;
            // Clearing ItemsSource before setting it forces a fresh binding, and turning off
            // CanUserAddRows means new rows come only from the Add button.
            Docking_Grid_Paragraphs_Datagrid.ItemsSource = null;
            Docking_Grid_Paragraphs_Datagrid.CanUserAddRows = false;
            Docking_Grid_Paragraphs_Datagrid.ItemsSource = this.RAM_Paragraphs;
            Cb_Description_Name.Text = description.Name;
            Cb_Description_Lokal_System_Name.Text = description.Local_System_Name;
            Cb_Description_Lokal_System_Description.Text = description.Local_System_Description;
            Cb_Description_Lokal_System_Key.Text = description.Local_System_Key;
        }

        private void Btn_Bar_ClearAll_Click(object sender, RoutedEventArgs e)
        {
            // Clears the caller's collection itself, because it is the same instance the
            // constructor received.
            this.RAM_Paragraphs.Clear();
            Docking_Grid_Paragraphs_Datagrid.ItemsSource = null;
            Docking_Grid_Paragraphs_Datagrid.CanUserAddRows = false;
            Docking_Grid_Paragraphs_Datagrid.ItemsSource = this.RAM_Paragraphs;
        }

        private void MetroWindow_Closing(object sender, CancelEventArgs e)
        {
            // This is the only place the text box values reach the shared Description, so every
            // close, including Enter, commits the edits and there is no cancel path.
            this.RAM_Description.Name = Cb_Description_Name.Text;
            this.RAM_Description.Local_System_Name = Cb_Description_Lokal_System_Name.Text;
            this.RAM_Description.Local_System_Description = Cb_Description_Lokal_System_Description.Text;
            this.RAM_Description.Local_System_Key = Cb_Description_Lokal_System_Key.Text;
            
        }

        private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // PreviewKeyDown on the window catches Enter before any child control handles it, so
            // Enter closes the window from any field.
            if (e.Key == Key.Enter)
            {
                this.Close();
            }
        }

        private void MetroTabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {

        }

        private void Cb_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {

            // Setting Handled to true rejects the input, so only digits and commas get through;
            // typing "7" passes and "a" is blocked.
            e.Handled = new System.Text.RegularExpressions.Regex("[^0-9,]+").IsMatch(e.Text);
        }
        private void Cb_PreviewTextInput_Chars(object sender, TextCompositionEventArgs e)
        {

            // Allows letters including German umlauts and ß, digits, colon, comma, period and
            // hyphen; a space is rejected because it is not in the set.
            e.Handled = new System.Text.RegularExpressions.Regex("[^A-Za-z0-9äöüÄÖÜß:,.-]+").IsMatch(e.Text);
        }

        private void Docking_Grid_Paragraphs_Add_Click(object sender, RoutedEventArgs e)
        {
            this.RAM_Paragraphs.Add(new Paragraph());
        }

        private void Docking_Grid_Paragraphs_Duplicate_Click(object sender, RoutedEventArgs e)
        {
            if (Docking_Grid_Paragraphs_Datagrid.SelectedItem != null)
            {
                try
                {
                    // SelectedItems is copied first because adding rows to the bound collection
                    // can change the selection while it is being enumerated. Each copy is rebuilt
                    // from XSave output and added to the end. If an exception occurs, copies added
                    // before it stay.
                    foreach (var l_para in new ObservableCollection<Paragraph>(Docking_Grid_Paragraphs_Datagrid.SelectedItems.Cast<Paragraph>()))
                    {
                        Paragraph n_para = new Paragraph(l_para.XSave());
                        this.RAM_Paragraphs.Add(n_para);
                    }
                }
                catch (Exception) { }
            }
        }

        private void Docking_Grid_Paragraphs_Delete_Click(object sender, RoutedEventArgs e)
        {
            // Removes from a snapshot, because removing items from the bound collection changes
            // SelectedItems during the loop.
            foreach (Paragraph l_para in new ObservableCollection<Paragraph>(Docking_Grid_Paragraphs_Datagrid.SelectedItems.Cast<Paragraph>()))
            {
                this.RAM_Paragraphs.Remove(l_para);
            }

        }

        private void Docking_Grid_Paragraphs_Up_Click(object sender, RoutedEventArgs e)
        {
            Paragraph Selected_Paragraph = Docking_Grid_Paragraphs_Datagrid.SelectedItem as Paragraph;
            if (Selected_Paragraph != null)
            {
                // Only the first selected item moves; index 0 is already at the top and is left
                // alone. For example, index 3 is removed and reinserted at 2.
                int index = this.RAM_Paragraphs.IndexOf(Selected_Paragraph);

                if (index > 0)
                {
                    this.RAM_Paragraphs.Remove(Selected_Paragraph);
                    this.RAM_Paragraphs.Insert(index - 1, Selected_Paragraph);
                    // The item is selected again because removing it from the collection drops its
                    // selection.
                    Docking_Grid_Paragraphs_Datagrid.SelectedItems.Add(Selected_Paragraph);
                }
            }
        }

        private void Docking_Grid_Paragraphs_Dw_Click(object sender, RoutedEventArgs e)
        {
            Paragraph Selected_Paragraph = Docking_Grid_Paragraphs_Datagrid.SelectedItem as Paragraph;
            if (Selected_Paragraph != null)
            {
            int index = this.RAM_Paragraphs.IndexOf(Selected_Paragraph);

            // With 5 rows, index 4 is the last one and does not move. For index 2, removal leaves
            // 4 rows and reinsertion at 3 is still within bounds.
            if (index < this.RAM_Paragraphs.Count - 1)
            {
            this.RAM_Paragraphs.Remove(Selected_Paragraph);
            this.RAM_Paragraphs.Insert(index + 1, Selected_Paragraph);
            Docking_Grid_Paragraphs_Datagrid.SelectedItem = Selected_Paragraph;
            }
            }
            
        }

        private void Docking_Grid_Paragraphs_Datagrid_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {



        }

        private void Docking_Grid_Paragraphs_Datagrid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space)
            {
                // Space deletes every selected row, using the same snapshot approach as the Delete
                // button.
                foreach (Paragraph l_para in new ObservableCollection<Paragraph>(Docking_Grid_Paragraphs_Datagrid.SelectedItems.Cast<Paragraph>()))
                {
                    this.RAM_Paragraphs.Remove(l_para);
                }

                // Marking the key handled keeps the grid from applying its own Space behavior
                // after the rows are removed.
                e.Handled = true;
                return;
            }
        }

        private void Grid_Paragraphs_Title_Change(object sender, RoutedEventArgs e)
        {
            var Paragraphs = Docking_Grid_Paragraphs_Datagrid.SelectedItems;
            if (Paragraphs != null)
            {
                // The loop starts at 1, so the first entry in SelectedItems supplies the Title for
                // the rest. With zero or one row selected, nothing changes.
                for (int i = 1; i < Paragraphs.Count; i++)
                {
                    Paragraph a1 = Paragraphs[0] as Paragraph;
                    Paragraph a2 = Paragraphs[i] as Paragraph;
                    a2.Title = a1.Title;
                }
            }
        }

        private void Grid_Paragraphs_Text_Change(object sender, RoutedEventArgs e)
        {
            var Paragraphs = Docking_Grid_Paragraphs_Datagrid.SelectedItems;
            if (Paragraphs != null)
            {
                // Same pattern as the Title handler, applied to Text.
                for (int i = 1; i < Paragraphs.Count; i++)
                {
                    Paragraph a1 = Paragraphs[0] as Paragraph;
                    Paragraph a2 = Paragraphs[i] as Paragraph;
                    a2.Text = a1.Text;
                }
            }
        }

        private void Grid_Paragraphs_Note_Change(object sender, RoutedEventArgs e)
        {
            var Paragraphs = Docking_Grid_Paragraphs_Datagrid.SelectedItems;
            if (Paragraphs != null)
            {
                // Same pattern as the Title handler, applied to Note.
                for (int i = 1; i < Paragraphs.Count; i++)
                {
                    Paragraph a1 = Paragraphs[0] as Paragraph;
                    Paragraph a2 = Paragraphs[i] as Paragraph;
                    a2.Note = a1.Note;
                }
            }
        }

        private void Grid_Paragraphs_Mark_Change(object sender, RoutedEventArgs e)
        {
            var Paragraphs = Docking_Grid_Paragraphs_Datagrid.SelectedItems;
            if (Paragraphs != null)
            {
                // Same pattern as the Title handler, applied to Mark.
                for (int i = 1; i < Paragraphs.Count; i++)
                {
                    Paragraph a1 = Paragraphs[0] as Paragraph;
                    Paragraph a2 = Paragraphs[i] as Paragraph;
                    a2.Mark = a1.Mark;
                }
            }
        }

        private void Grid_Paragraphs_Text_Btn_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var Paragraphs = Docking_Grid_Paragraphs_Datagrid.SelectedItems;
                if (Paragraphs != null)
                {

                    // With nothing selected, this index throws and the catch below returns without
                    // changes.
                    Paragraph a1 = Paragraphs[0] as Paragraph;
                    // The Share object carries the first paragraph's text into the dialog, and
                    // Share1 is read back after the dialog returns.
                    Share Share = new Share();
                    Share.Share1 = a1.Text;
                    Window n_pop = new Pop_DC_Paragraph(ref Share);
                    n_pop.ShowDialog();
                    // The project change flag is set after the dialog closes, whether or not the
                    // text was actually edited.
                    G_ProjectCache.G.Changes = true;
                    a1.Text = Share.Share1;
                    n_pop.Close();
                    // After the first paragraph takes the edited text, that text is copied to
                    // every other selected row.
                    for (int i = 1; i < Paragraphs.Count; i++)
                    {
                        Paragraph a2 = Paragraphs[0] as Paragraph;
                        Paragraph a3 = Paragraphs[i] as Paragraph;
                        a3.Text = a2.Text;
                    }
                }
            }
            catch
            {
                return;
            }
        }
    }
}
