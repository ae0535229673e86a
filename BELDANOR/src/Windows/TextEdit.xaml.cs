/*
 * Edits a string handed in through a shared BELDANOR.Helper.ShareWindow. The constructor loads
 * Share1 into the textbox, and the Closing handler writes the text back to Share1. Pressing Enter
 * closes the window. The Calc button replaces the text with the result of evaluating the "var",
 * "formula" and "unit" lines it contains.
 */
using Syncfusion.Windows.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Input;

namespace BELDANOR.Windows
{
	/// <summary>
	/// Interaction logic for TextEdit.xaml
	/// </summary>
	public partial class TextEdit : ChromelessWindow, INotifyPropertyChanged
	{
		public BELDANOR.Helper.ShareWindow share = new BELDANOR.Helper.ShareWindow();

		public TextEdit(ref BELDANOR.Helper.ShareWindow _Share, HorizontalAlignment _HorizontalAlignment, VerticalAlignment _VerticalAlignment)
		{
			InitializeComponent();
			Mouse.OverrideCursor = null;

			share = _Share;
			TextboxText.Text = share.Share1;

			TextboxText.HorizontalAlignment = HorizontalAlignment.Stretch;
			TextboxText.VerticalAlignment = VerticalAlignment.Stretch;

			// Only the text alignment inside the box comes from the caller; the box itself always
			// fills the window.
			TextboxText.HorizontalContentAlignment = _HorizontalAlignment;
			TextboxText.VerticalContentAlignment = _VerticalAlignment;

			TextboxText.Focus();
			// Selecting everything lets the first keystroke replace the old value.
			TextboxText.SelectAll();
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing is the only point where the edited text is stored, whether the window closes
			// through Enter or otherwise.
			share.Share1 = TextboxText.Text;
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
		private class Bind
		{
			public string Definition { get; set; }
			public string Value { get; set; }
			public Bind(string definition, string value)
			{
				Definition = definition;
				Value = value;
			}
		}
		/// <summary>
		/// Spaces are removed before parsing. For example, "var a = 2", "var b=3", "formula = a*b"
		/// and "unit = m" bind a=2 and b=3 and return "6 m". A missing "=", a non-numeric value or
		/// a bad formula throws, and the catch returns the input with an error marker.
		/// </summary>
		private string Calculate(string Input)
		{
			try
			{
				List<Bind> listVar = new List<Bind>();
				string Equation = "";
				string WithUnit = "";
				string[] Lines = Input.Split(new[] { "\n" }, StringSplitOptions.None);
				foreach (var line in Lines)
				{
					string Line = RemoveEmptyLines(line);
					// Lines of three characters or fewer are skipped, and so is the error-marker
					// line, so Calc can run again on text that failed.
					if (Line.Length > 3 && !Line.Contains("!! Error !!"))
					{
						Line = Line.Replace(" ", "");
						if (Line.Contains("unit")) WithUnit = Line.Replace(" ", "").Replace("\n", "").Split(new[] { "=" }, StringSplitOptions.None)[1];
						if (Line.Contains("var"))
						{
							string[] Parts = Line.Replace(" ", "").Replace("var", "").Replace("\n", "").Split(new[] { "=" }, StringSplitOptions.None);
							listVar.Add(new Bind(Parts[0], Parts[1]));
						}
						if (Line.Contains("formula")) Equation = Line.Replace(" ", "").Replace("formula=", "");
					}
				}
				org.matheval.Expression Result = new org.matheval.Expression(Equation);
				foreach (var item in listVar) { Result.Bind(item.Definition, Convert.ToDecimal(item.Value)); }
				return Result.Eval().ToString() + " " + WithUnit;
			}
			catch (Exception) { return Input + "\n\n !! Error !!"; }

		}
		private string RemoveEmptyLines(string lines)
		{
			// Each piece is already a single line, so this mainly strips the "\r" left by CRLF
			// text and any trailing whitespace.
			return Regex.Replace(lines, @"^\s*$\n|\r", string.Empty, RegexOptions.Multiline).TrimEnd();
		}

		private void Calc_Click(object sender, RoutedEventArgs e)
		{
			TextboxText.Text = Calculate(TextboxText.Text);
		}
	}
}
