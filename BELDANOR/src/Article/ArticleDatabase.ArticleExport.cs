/*
 * Exports the articles under the tree's selected node. It gathers components below that node,
 * reduces them to uids, reads those articles from the database again, wraps each one as a
 * RefArticle and hands the list to Export_Article_Executed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using org.matheval;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Sql;
using Application = System.Windows.Application;
using CheckBox = System.Windows.Controls.CheckBox;
using Clipboard = System.Windows.Clipboard;
using DataObject = System.Windows.DataObject;
using DragDropEffects = System.Windows.DragDropEffects;
using Image = System.Windows.Controls.Image;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;

namespace BELDANOR.Article
{
    public partial class ArticleDatabase : Page, IDropTarget
    {
		private void Export_Article_Click(object sender, RoutedEventArgs e)
		{
			aItem? a;

			a = Tree.SelectedItem as aItem;
			// A null selection, or a node that is not an aItem, ends the export without any
			// message.
			if (a == null) return;
			List<SqlComponent> components = new List<SqlComponent>();
			List<Guid> uids = new List<Guid>();
			Get_Articles(a, components);
			uids = Get_ArticleUids(components);
			// The collected components are replaced by a fresh read keyed only on their uids. If
			// that read returns nothing, nothing is exported.
			components = SqlService.SqlArticleDatabaseReadArticles(Database, uids);
			if (components.Count > 0)
			{
				List<RefArticle> refs = new List<RefArticle>();
				foreach (SqlComponent component in components)
				{
					refs.Add(new RefArticle(component));
				}
				// We now have a list of articles ...
				Export_Article_Executed(refs);
			}
		}
    }
}
