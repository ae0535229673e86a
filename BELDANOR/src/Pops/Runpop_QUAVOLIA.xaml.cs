/*
 * Dialog window that gathers a set of checkbox options and a text selection, then copies them into
 * a shared settings object when it closes. The constructor stores the caller's object and sets
 * each control's default; pressing Enter closes the window, which runs the copying handler.
 */
using System.ComponentModel;
using System.Windows.Input;
using MahApps.Metro.Controls;
using BELDANOR.Classes;

namespace BELDANOR.Pops;

public partial class Pop_QUAVOLIA : MetroWindow
{
    ShareBRAVAVEX2025 share = new ShareBRAVAVEX2025();

    public Pop_QUAVOLIA(ref ShareBRAVAVEX2025 _share)
    {
        InitializeComponent();
        // Replaces the placeholder instance from the field initializer, so the closing handler
        // writes into the object handed in.
        share = _share;
        Cb_Backup.IsChecked = true;
        Cb_Clear.IsChecked = false;
        Cb_Parameters.IsChecked = true;
        Cb_Keys.IsChecked = true;
        Cb_Marks.IsChecked = false;
        Cb_Dropdowns.IsChecked = false;
        Cb_Sheets.IsChecked = false;
        Cb_Dpcoms.IsChecked = false;
        Cb_TextOrientations.IsChecked = false;
        Cb_Project.IsChecked = true;
        Cb_Fastpicker.IsChecked = true;
        Cb_Vdi_Select.Text = "";
    }

    private void MetroWindow_PreviewKeyDown(object sender, KeyEventArgs e)
    {
        if (e.Key == Key.Enter)
        {
            // Closing by Enter or any other means ends in MetroWindow_Closing, so values are
            // stored either way.
            Close();
        }
    }

    private void MetroWindow_Closing(object sender, CancelEventArgs e)
    {
        share.Vdi = Cb_Vdi_Select.Text;
        // Reading Value requires IsChecked to be true or false, not null; the constructor gives
        // every box one of those two.
        share.Backup = Cb_Backup.IsChecked!.Value;
        share.Clear = Cb_Clear.IsChecked!.Value;
        share.Parameters = Cb_Parameters.IsChecked!.Value;
        share.Keys = Cb_Keys.IsChecked!.Value;
        share.Marks = Cb_Marks.IsChecked!.Value;
        share.Dropdowns = Cb_Dropdowns.IsChecked!.Value;
        share.Sheets = Cb_Sheets.IsChecked!.Value;
        share.Dpcoms = Cb_Dpcoms.IsChecked!.Value;
        share.TextOrientations = Cb_TextOrientations.IsChecked!.Value;
        share.Project = Cb_Project.IsChecked!.Value;
        share.Fastpicker = Cb_Fastpicker.IsChecked!.Value;
    }
}
