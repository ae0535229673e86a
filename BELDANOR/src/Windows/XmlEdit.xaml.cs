using Syncfusion.Windows.Shared;
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
	/// <summary>
	/// Interaction logic for XmlEdit.xaml
	/// </summary>
	public partial class XmlEdit : ChromelessWindow, INotifyPropertyChanged
	{
		public BELDANOR.Helper.ShareWindow share = new BELDANOR.Helper.ShareWindow();
		// Precompiled, case-insensitive for `uid` attributes
		private static readonly Regex UidRegex = new Regex("\\s*uid=\"[^\"]*\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// The leading \s* also removes the space before each stripped attribute, so no doubled
		/// blanks are left behind.
		/// </summary>
		private static readonly Regex GAttributeRegex = new Regex("\\s*g\\.[\\w\\.]+=\"[^\"]*\"", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		public string save = "";
		public XmlEdit(ref BELDANOR.Helper.ShareWindow _Share)
		{
			InitializeComponent();
			Mouse.OverrideCursor = null;
			share = _Share;
			save = share.Share1;
			TextboxText.Text = share.Share1;
			TextboxText.Focus();
			// Cleared so that closing any way other than Transfer hands null back to the caller.
			share.Share1 = null;
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{

		}

		private void Window_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Enter)
				Close();
		}

		public event PropertyChangedEventHandler PropertyChanged;
		protected void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		private void Transfer_Click(object sender, RoutedEventArgs e)
		{
			// This is the only place the edited text is returned.
			share.Share1 = TextboxText.Text;
			Close();
		}

		/// <summary>
		/// Removes all `uid="..."` attributes from the text in the editor and writes the result back.
		/// </summary>
		private void RemoveUids_Click(object sender, RoutedEventArgs e)
		{
			if (string.IsNullOrWhiteSpace(TextboxText.Text))
				return;

			string result = TextboxText.Text;
			result = UidRegex.Replace(result, "");
			// Also remove any `g.*="..."` generated attributes (e.g., g.beat, g.isAirContainer, etc.)
			result = GAttributeRegex.Replace(result, "");
			TextboxText.Text = result;
		}
	}
}
