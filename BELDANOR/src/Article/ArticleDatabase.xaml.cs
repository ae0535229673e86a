/*
 * Builds and maintains a tree of articles, components and descriptions that SqlService reads from
 * the file named in Database, and writes edits back. Articles are nested under manufacturer and
 * group nodes. Components and descriptions are nested under nodes made from their '~'-separated
 * template or system name, and missing levels are created along the way. Load_Links needs the
 * article tree to be built first, because it rebuilds each article's link children from the Uids
 * in its ArticleLid text. Edit_Executed rereads the selected record, opens the matching dialog,
 * replaces the row if it changed and then moves the node with the Update_ methods. Every Save_
 * method writes only while SqlService.Locked reports false.
 */
using BELDANOR.Article.Items;
using BELDANOR.Converters;
using BELDANOR.DragDrop;
using BELDANOR.Helper;
using BELDANOR.Library;
using BELDANOR.References;
using BELDANOR.Sql;
using BELDANOR.Windows;
using static BELDANOR.Docks.Articledatabase;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace BELDANOR.Article
{
	/// <summary>
	/// Interaktionslogik für ArticleDatabase.xaml
	/// </summary>
	public partial class ArticleDatabase : Page, IDropTarget
	{
		#region General

		/// <summary>
		/// Appends the given rows under aItemDatabaseArticles without clearing it first. It reuses
		/// a manufacturer whose Name equals ArticleManufacturerL and a group with a matching Name
		/// below it, and creates either one when it is absent. The rows are sorted first, so newly
		/// created nodes appear in manufacturer, group and name order; nodes that already exist
		/// keep their place.
		/// </summary>
		private void Load_Articles(List<SqlComponent> sqlArticles)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<RefArticle> articles = new List<RefArticle>();
			foreach (SqlComponent sqlArticle in sqlArticles)
			{
				articles.Add(new RefArticle(sqlArticle));
			}
			articles = articles
				.OrderBy(x => x.ArticleManufacturerL, new SpecialComparer())
				.ThenBy(x => x.ArticleGroup, new SpecialComparer())
				.ThenBy(x => x.ArticleName, new SpecialComparer())
				.ToList();

			foreach (RefArticle article in articles)
			{
                aItem item_hersteller = null;
                aItem item_artikelgruppe = null;

				// Manufacturers are matched by long name only, so ShortName comes from the first
				// article that creates the node.
				aItem hersteller = aItemDatabaseArticles.Children.FirstOrDefault(child => child.Name == article.ArticleManufacturerL);
                if (hersteller != null)
                {
                    item_hersteller = hersteller;
                }
                else
                {
                    Article.Items.aManufacturer aManufacturer = new Items.aManufacturer(aItemDatabaseArticles)
                    {
                        Name = article.ArticleManufacturerL,
                        ShortName = article.ArticleManufacturerS,
                    };
                    aItemDatabaseArticles.Children.Add(aManufacturer);
                    item_hersteller = aManufacturer;
                }

                if (item_hersteller != null)
                {
                    aItem artikelgruppe = item_hersteller.Children.FirstOrDefault(child => child.Name == article.ArticleGroup);
                    if (artikelgruppe != null)
                    {
                        item_artikelgruppe = artikelgruppe;
                    }
                    else
                    {
                        Article.Items.aGroup aGroup = new Items.aGroup(item_hersteller)
                        {
                            Name = article.ArticleGroup,
                        };
                        item_hersteller.Children.Add(aGroup);
                        item_artikelgruppe = aGroup;
                    }
                }
                if (item_artikelgruppe != null && item_hersteller != null)
                {
                    Article.Items.aArticle aArticle = new Items.aArticle(item_artikelgruppe, article);
                    item_artikelgruppe.Children.Add(aArticle);
                }
            }
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Rebuilds the link children of every article from scratch. First each article's children
		/// are cleared and the article is collected. Then every Uid text found between [ ] in
		/// ArticleLid becomes an aLinkArticle, and every one between { } becomes an
		/// aLinkAdditional.
		/// </summary>
		private void Load_Links()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<Items.aArticle> allArticles = new();

			// --- Register Articles in the tree
			foreach (aItem aItemDatabaseArticle in aItemDatabaseArticles.Children)
			{
				// The casts require that the three levels hold only manufacturers, groups and
				// articles; any other node type at these levels throws InvalidCastException.
				foreach (aItem aItemManufacturer in ((aManufacturer)aItemDatabaseArticle).Children)
				{
					foreach (Items.aArticle aItemGroup in ((aGroup)aItemManufacturer).Children)
					{
						// Clearing first keeps repeated calls from adding duplicate links.
						aItemGroup.Children.Clear();
						allArticles.Add(aItemGroup);
					}
				}
			}

			// --- Scan Article names for links and save them in the tree
			foreach (Items.aArticle article in allArticles)
			{
				// --- Scan Article names for Articles between [ ]
				foreach (string _link in ExtractFromString(article.Reference.ArticleLid, "[", "]"))
				{
					// A link matches only when its text equals the target Guid in default ToString
					// form (lowercase hex with hyphens), compared by ordinal string equality. An
					// uppercase or brace-wrapped Guid is therefore not found. Each lookup scans
					// the whole article list.
					if (allArticles.Any(x => x.Reference.ArticleUid.ToString() == _link))
					{
						Items.aLinkArticle aLink = new Items.aLinkArticle(article, allArticles.Where(x => x.Reference.ArticleUid.ToString() == _link).First().Reference);
						article.Children.Add(aLink);
					}
					else
					{
						// An unmatched Uid still gets a node, with a null reference and IsBroken
						// set, so it stays visible and Clear_BrokenLinks_Click can find it later.
						Items.aLinkArticle aLink = new Items.aLinkArticle(article, null);
						aLink.IsBroken = true;
						article.Children.Add(aLink);
					}
				}

				// --- Scan Article names for Additionals between { }
				foreach (string _link in ExtractFromString(article.Reference.ArticleLid, "{", "}"))
				{
					if (allArticles.Any(x => x.Reference.ArticleUid.ToString() == _link))
					{
						Items.aLinkAdditional aLink = new Items.aLinkAdditional(article, allArticles.Where(x => x.Reference.ArticleUid.ToString() == _link).First().Reference);
						article.Children.Add(aLink);
					}
					else
					{
						Items.aLinkAdditional aLink = new Items.aLinkAdditional(article, null);
						aLink.IsBroken = true;
						article.Children.Add(aLink);
					}
				}
			}
		}

		/// <summary>
		/// Removes broken link nodes from every article in the tree, not only from the selection.
		/// The selected item serves only as the argument to Save_Articles; with nothing selected,
		/// the method returns before removing anything.
		/// </summary>
		private void Clear_BrokenLinks_Click(object sender, RoutedEventArgs e)
		{
			aItem aItem = Tree.SelectedItem as aItem;
			if (aItem == null)
			{
				return;
			}

			Mouse.OverrideCursor = Cursors.Wait;
			try
			{
				// --- Remove broken links from the articles in the tree
				foreach (aItem aItemDatabaseArticle in aItemDatabaseArticles.Children)
				{
					foreach (aItem aItemManufacturer in ((aManufacturer)aItemDatabaseArticle).Children)
					{
						foreach (Items.aArticle aItemGroup in ((aGroup)aItemManufacturer).Children)
						{
							// Iterating from the end means RemoveAt never shifts an entry that is
							// still to be visited. Example with children [L0, L1 broken, L2]: i=2
							// keeps L2, i=1 removes L1, i=0 keeps L0.
							for (int i = aItemGroup.Children.Count - 1; i >= 0; i--)
							{
								Items.aLinkArticle aItemLink = aItemGroup.Children[i] as Items.aLinkArticle;
								if (aItemLink != null)
								{
									if (aItemLink.IsBroken)
									{
										aItemGroup.Children.RemoveAt(i);
										// After a removal, Children[i] refers to a different entry
										// or is out of range, so the additional-link check must be
										// skipped.
										continue;
									}
								}

								Items.aLinkAdditional aAdditional = aItemGroup.Children[i] as Items.aLinkAdditional;
								if (aAdditional != null)
								{
									if (aAdditional.IsBroken)
									{
										aItemGroup.Children.RemoveAt(i);
									}
								}
							}
						}
					}
				}
				Save_Articles(aItem);
			}
			catch (Exception ex)
			{
				// The cursor is cleared before the blocking message box, so the error is not shown
				// under a wait cursor.
				Mouse.OverrideCursor = null;
				CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
			}
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Each call adds a new components root under aItemDefault and points
		/// aItemDatabaseComponents at it; only Clear removes earlier roots.
		/// </summary>
		private void Load_Components()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			aItemDatabaseComponents = new Items.aDatabaseComponents();
			aItemDefault.Children.Add(aItemDatabaseComponents);
			List<SqlComponent> sqlComponents = new List<SqlComponent>();
			sqlComponents = SqlService.SqlComponentDatabaseReadComponents(Database);
			Load_Components(sqlComponents);
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Sorting uses SpecialComparer first and the default string order only to break its ties.
		/// This gives templates and keys that SpecialComparer treats as equal a fixed order.
		/// </summary>
		private void Load_Components(List<SqlComponent> sqlComponents)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<RefComponent> components = new List<RefComponent>();
			foreach (SqlComponent sqlComponent in sqlComponents)
			{
				components.Add(new RefComponent(sqlComponent));
			}
			components = components
				.OrderBy(x => x.ComponentTemplate, new SpecialComparer())
				.ThenBy(x => x.ComponentTemplate)
				.ThenBy(x => x.ComponentKey, new SpecialComparer())
				.ThenBy(x => x.ComponentKey)
				.ToList();

			foreach (RefComponent component in components)
			{
				aItem item = aItemDatabaseComponents;
				if (!String.IsNullOrEmpty(component.ComponentTemplate))
				{
					// Each '~'-separated part is one level of aComponentTemplate nodes, found by
					// Name or created. RemoveEmptyEntries drops empty parts, so "A~~B" and "~A~B"
					// both give the path A then B.
					string[] templateParts = component.ComponentTemplate.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
					for(int i = 0; i < templateParts.Length; i++)
					{
						string part = templateParts[i];
                        aItem match = item.Children.FirstOrDefault(child => child.Name == part);
						if (match == null)
						{
							Items.aComponentTemplate newTemplate = new Items.aComponentTemplate(item)
							{
								Name = part
							};
							item.Children.Add(newTemplate);
							item = newTemplate; // Move deeper into the tree
						}
						else
						{
							item = match; // Traverse deeper into existing structure
						}
					}
				}
				// item starts at the root and is only ever set to found or created nodes, so it is
				// null only when aItemDatabaseComponents is null.
				if (item != null)
				{
					aItem newComponent = new Items.aComponent(item, component);
					item.Children.Add(newComponent);
				}
			}
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Follows the same pattern as Load_Components: a fresh descriptions root is appended under
		/// aItemDefault and filled from all description rows.
		/// </summary>
		private void Load_Descriptions()
		{
			Mouse.OverrideCursor = Cursors.Wait;
			aItemDatabaseDescriptions = new Items.aDatabaseDescriptions();
			aItemDefault.Children.Add(aItemDatabaseDescriptions);
			List<SqlDescription> sqlDescriptions = new List<SqlDescription>();
			sqlDescriptions = SqlService.SqlDescriptionDatabaseRead(Database);
			Load_Descriptions(sqlDescriptions);
			Mouse.OverrideCursor = null;
		}

		private void Load_Descriptions(List<SqlDescription> sqlDescriptions)
		{
			Mouse.OverrideCursor = Cursors.Wait;
			List<RefDescription> descriptions = new List<RefDescription>();
			foreach (SqlDescription sqlDescription in sqlDescriptions)
			{
				descriptions.Add(new RefDescription(sqlDescription));
			}
			descriptions = descriptions
				.OrderBy(x => x.SystemName, new SpecialComparer())
				.ThenBy(x => x.DescriptionName, new SpecialComparer())
				.ToList();

			foreach (RefDescription description in descriptions)
			{
				aItem item = aItemDatabaseDescriptions;
				if (!String.IsNullOrEmpty(description.SystemName))
				{
					// SystemName is split on '~' like a component template. Each part becomes an
					// aBook level, and the description goes below the last level, or directly
					// under the root when SystemName is null or empty.
					string[] templateParts = description.SystemName.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < templateParts.Length; i++)
					{
						string part = templateParts[i];
						aItem match = item.Children.FirstOrDefault(child => child.Name == part);
						if (match == null)
						{
							Items.aBook newTemplate = new Items.aBook(item)
							{
								Name = part
							};
							item.Children.Add(newTemplate);
							item = newTemplate; // Move deeper into the tree
						}
						else
						{
							item = match; // Traverse deeper into existing structure
						}
					}
				}
				if (item != null)
				{
					aItem newComponent = new Items.aDescription(item, description);
					item.Children.Add(newComponent);
				}
			}
			Mouse.OverrideCursor = null;
		}

		/// <summary>
		/// Forgets the open database and folder paths and removes every root under aItemDefault.
		/// GC.Collect asks the runtime to reclaim the dropped tree immediately.
		/// </summary>
		private void Clear()
		{
			Database = "";
			Folder = "";
			aItemDefault.Children.Clear();
			GC.Collect();
		}

		private void Save_Articles(aItem ItemToSave)
		{
			if (ItemToSave == null)
			{
				return;
			}

			if (SqlService.Locked(Database) == false)
			{
				List<SqlComponent> articles = new List<SqlComponent>();
				List<Guid> uids = new List<Guid>();

				// Get_Articles fills the list it is given rather than returning one; the Uids for
				// the replace are then derived from those rows.
				Get_Articles(ItemToSave, articles);
				uids = Get_ArticleUids(articles);
				if (articles.Count > 0)
				{
					// Existing rows for these Uids are deleted before inserting, in one
					// transaction, so saving acts as replace; nothing is written while the
					// database is locked or the list is empty.
					SqlService.SqlArticleDatabaseReplace(Database, uids, articles);
				}
			}
		}

		/// <summary>
		/// Variant for rows the caller already holds. It skips the tree walk but keeps the lock
		/// check and the empty-list skip.
		/// </summary>
		private void Save_Articles(List<SqlComponent> articles)
		{
			if (SqlService.Locked(Database) == false)
			{
				List<Guid> uids = new List<Guid>();
				uids = Get_ArticleUids(articles);
				if (articles.Count > 0)
				{
					SqlService.SqlArticleDatabaseReplace(Database, uids, articles);
				}
			}
		}

		private void Save_Descriptions(aItem ItemToSave)
		{
			if (ItemToSave == null)
			{
				return;
			}

			if (SqlService.Locked(Database) == false)
			{
				List<SqlDescription> descriptions = new List<SqlDescription>();
				List<Guid> uids = new List<Guid>();

				// Unlike the article and component variants, Get_Descriptions returns a new list
				// instead of filling one.
				descriptions = Get_Descriptions(ItemToSave);
				uids = Get_DescriptionUids(descriptions);
				if (descriptions.Count > 0)
				{
					SqlService.SqlDescriptionDatabaseReplace(Database, uids, descriptions);
				}
			}
		}

		/// <summary>
		/// Collects the component rows under ItemToSave with Get_Components and replaces them by
		/// Uid, under the same lock and empty-list rules as Save_Articles.
		/// </summary>
		private void Save_Components(aItem ItemToSave)
		{
			if (ItemToSave == null)
			{
				return;
			}

			if (SqlService.Locked(Database) == false)
			{
				List<SqlComponent> components = new List<SqlComponent>();
				List<Guid> uids = new List<Guid>();

				Get_Components(ItemToSave, components);
				uids = Get_ComponentUids(components);
				if (components.Count > 0)
				{
					SqlService.SqlComponentDatabaseReplace(Database, uids, components);
				}
			}
		}

		private void Save_Components(List<SqlComponent> components)
		{
			if (SqlService.Locked(Database) == false)
			{
				List<Guid> uids = new List<Guid>();
				uids = Get_ComponentUids(components);
				if (components.Count > 0)
				{
					SqlService.SqlComponentDatabaseReplace(Database, uids, components);
				}
			}
		}

		/// <summary>
		/// Opens Folder through the shell, which shows a directory in the file manager. An empty
		/// Folder does nothing, and a Win32Exception (raised when the shell cannot open the path)
		/// is ignored. Other exceptions are not caught here.
		/// </summary>
		private void Folder_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				if (!String.IsNullOrEmpty(Folder))
				{
					Process.Start(new ProcessStartInfo(Folder) { UseShellExecute = true });
				}
			}
			catch (Win32Exception) { /* No url associated with datatype */ }
		}

		/// <summary>
		/// Copies the database file into an XBackup folder beside it, creating that folder on
		/// demand, as Backup_&lt;name&gt;_&lt;yyyyMMdd_HHmmss&gt;&lt;extension&gt;. Example:
		/// Parts.sqlite in folder Db becomes Db\XBackup\Backup_Parts_&lt;timestamp&gt;.sqlite.
		/// </summary>
		private void Backup_Click(object sender, RoutedEventArgs e)
		{
			try
			{
				// Backup Path
				string directory = Path.GetDirectoryName(Database);
				string fileName = Path.GetFileNameWithoutExtension(Database);
				string extension = Path.GetExtension(Database);
				
				// The timestamp has one-second resolution, so a second backup within the same
				// second finds the file already present.
				string timestamp = DateTime.Now.ToString("yyyyMMdd_HHmmss");

				string backupFileName = $"Backup_{fileName}_{timestamp}{extension}";
				string backupFilePath = Path.Combine(directory, backupFileName);

				directory = Path.Combine(directory, "XBackup");
				if (!System.IO.Directory.Exists(directory))
				{
					System.IO.Directory.CreateDirectory(directory);
				}

				backupFilePath = Path.Combine(directory, backupFileName);

				// An existing file stops the backup with a warning, instead of letting File.Copy
				// (called without overwrite) throw.
				if (File.Exists(backupFilePath))
				{
					BELDANOR.Windows.CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Warning"), LanguageConverter.ConvertInCode("Message.QuestionFileAlreadyExists"), MessageBoxButton.OK, MessageBoxStyle.Warning);
					return;
				}

				File.Copy(Database, backupFilePath);
				BELDANOR.Windows.CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Information"), LanguageConverter.ConvertInCode("Message.QuestionFileCopySuccessfull"), MessageBoxButton.OK, MessageBoxStyle.Information);
			}
			catch (Exception ex)
			{
				// Any failure, such as a missing database file, is reported through the standard
				// MessageBox with its message only.
				MessageBox.Show("Error: " + ex.Message);
			}
		}

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            Edit_Executed();
        }

        /// <summary>
        /// Edits the selected node according to its type. Container nodes (manufacturer, group,
        /// book, component template) open AItemProperties and then save through the matching Save_
        /// method. Leaf records are reread from the database by Uid, edited on that fresh copy, and
        /// written back only when the dialog signals changes.
        /// </summary>
        private void Edit_Executed()
		{
			try
			{
				aItem aItem = Tree.SelectedItem as aItem;
				if (aItem == null)
				{
					return;
				}
				if (aItem is Items.aManufacturer)
				{
					// aItem is passed by ref, so the dialog may replace the local variable, and
					// the following save uses whatever it then holds. The save runs after every
					// close of the dialog.
					AItemProperties aWindow = new(ref aItem);
					aWindow.ShowDialog();
					Save_Articles(aItem);
				}
				else if (aItem is Items.aGroup)
				{
					AItemProperties aWindow = new(ref aItem);
					aWindow.ShowDialog();
					Save_Articles(aItem);
				}
				else if (aItem is Items.aArticle)
				{
					Items.aArticle? aArticle = aItem as Items.aArticle;
					if (aArticle != null)
					{
						Mouse.OverrideCursor = Cursors.Wait;
						List<Guid> uids = new List<Guid>();
						uids.Add(aArticle.Reference.ArticleUid);
						List<SqlComponent> sqlArticles = new List<SqlComponent>();
						// Reading the stored row rather than the tree's copy makes the dialog
						// start from the database state; if no row comes back, nothing is edited.
						sqlArticles = SqlService.SqlArticleDatabaseReadArticles(Database, uids);
						if (sqlArticles.FirstOrDefault() != null)
						{
							RefArticle refArticle = new RefArticle(sqlArticles.FirstOrDefault());
							// ShareWindow carries the dialog's result back; only Share1 equal to
							// "ChangesMade" leads to a write.
							ShareWindow shareWindow = new ShareWindow();
							ArticleDatabaseEdit iWindow = new(ref shareWindow, ref refArticle);
							iWindow.ShowDialog();
							if (shareWindow.Share1 == "ChangesMade")
							{
								sqlArticles = new List<SqlComponent>();
								sqlArticles.Add(refArticle.GetSql());
								SqlService.SqlArticleDatabaseReplace(Database, uids, sqlArticles, true);
								// The tree's reference is updated after the row is replaced, and
								// Update_Article then moves the node in case the manufacturer or
								// group changed.
								aArticle.Reference.Update(refArticle);
								Update_Article(aArticle);
							}
						}
					}
				}
				else if (aItem is Items.aDescription)
				{
					Items.aDescription? aDescription = aItem as Items.aDescription;
					if (aDescription != null)
					{
						Mouse.OverrideCursor = Cursors.Wait;
						List<Guid> uids = new List<Guid>();
						uids.Add(aDescription.Reference.DescriptionUid);
						List<SqlDescription> sqlDescriptions = new List<SqlDescription>();
						sqlDescriptions = SqlService.SqlDescriptionDatabaseRead(Database, uids);
						if (sqlDescriptions.FirstOrDefault() != null)
						{
							RefDescription refDescription = new RefDescription(sqlDescriptions.FirstOrDefault());
							ShareWindow shareWindow = new ShareWindow();
							DescriptionDatabaseEdit iWindow = new(ref shareWindow, ref refDescription);
							iWindow.ShowDialog();
							if (shareWindow.Share1 == "ChangesMade")
							{
								sqlDescriptions = new List<SqlDescription>();
								sqlDescriptions.Add(refDescription.GetSql());
								SqlService.SqlDescriptionDatabaseReplace(Database, uids, sqlDescriptions, true);
								// Here the node takes the new RefDescription object itself,
								// whereas articles and components call Update on their existing
								// reference.
								aDescription.Reference = refDescription;
								Update_Description(aDescription);
							}
						}
					}
				}
				else if (aItem is Items.aBook)
				{
					// Books hold descriptions, so their properties are saved through
					// Save_Descriptions.
					AItemProperties aWindow = new(ref aItem);
					aWindow.ShowDialog();
					Save_Descriptions(aItem);
				}
				else if (aItem is Items.aComponentTemplate)
				{
					AItemProperties aWindow = new(ref aItem);
					aWindow.ShowDialog();
					Save_Components(aItem);
				}
				else if (aItem is Items.aComponent)
				{
					Items.aComponent? aComponent = aItem as Items.aComponent;
					if (aComponent != null)
					{
						Mouse.OverrideCursor = Cursors.Wait;
						List<Guid> uids = new List<Guid>();
						uids.Add(aComponent.Reference.ComponentUid);
						List<SqlComponent> sqlComponents = new List<SqlComponent>();
						// Components follow the same reread, edit and replace path as articles,
						// and Update_Component then refiles the node under its possibly changed
						// template.
						sqlComponents = SqlService.SqlComponentDatabaseReadComponents(Database, uids);
						if (sqlComponents.FirstOrDefault() != null)
						{
							RefComponent refComponent = new RefComponent(sqlComponents.FirstOrDefault());
							ShareWindow shareWindow = new ShareWindow();
							ComponentDatabaseEdit iWindow = new(ref shareWindow, ref refComponent);
							iWindow.ShowDialog();
							if (shareWindow.Share1 == "ChangesMade")
							{
								sqlComponents = new List<SqlComponent>();
								sqlComponents.Add(refComponent.GetSql());
								SqlService.SqlComponentDatabaseReplace(Database, uids, sqlComponents, true);
								aComponent.Reference.Update(refComponent);
								Update_Component(aComponent);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Mouse.OverrideCursor = null;
				CustomMessageBox.Show(LanguageConverter.ConvertInCode("Message.Error"), ex.ToString(), MessageBoxButton.OK, MessageBoxStyle.Error);
			}
			// Also reached after an exception has been reported, so the wait cursor is always
			// reset.
			Mouse.OverrideCursor = null;
		}
		
		/// <summary>
		/// Finds or creates the manufacturer and group that match the article's current reference,
		/// then detaches the node from its old parent, appends it to the group and expands both
		/// levels. The node is always removed and re-added, so even when nothing moved it ends up
		/// last in its group. A group or manufacturer left empty stays in the tree.
		/// </summary>
		private void Update_Article(Items.aArticle ArticleToUpdate)
		{
			if (ArticleToUpdate == null)
			{
				return;
			}

			aItem item_Manufacturer = null;
			aItem item_Group = null;

            // A manufacturer found by long name keeps its ShortName; only a newly created one
            // takes ArticleManufacturerS.
            aItem manufacturer = aItemDatabaseArticles.Children.FirstOrDefault(child => child.Name == ArticleToUpdate.Reference.ArticleManufacturerL);
            if (manufacturer != null)
            {
                item_Manufacturer = manufacturer;
            }
            else
            {
                Article.Items.aManufacturer aManufacturer = new Items.aManufacturer(aItemDatabaseArticles)
                {
                    Name = ArticleToUpdate.Reference.ArticleManufacturerL,
                    ShortName = ArticleToUpdate.Reference.ArticleManufacturerS,
                };
                aItemDatabaseArticles.Children.Add(aManufacturer);
                item_Manufacturer = aManufacturer;
            }

            if (item_Manufacturer != null)
            {
                aItem articleGroup = item_Manufacturer.Children.FirstOrDefault(child => child.Name == ArticleToUpdate.Reference.ArticleGroup);
                if (articleGroup != null)
                {
                    item_Group = articleGroup;
                }
                else
                {
                    Article.Items.aGroup aGroup = new Items.aGroup(item_Manufacturer)
                    {
                        Name = ArticleToUpdate.Reference.ArticleGroup,
                    };
                    item_Manufacturer.Children.Add(aGroup);
                    item_Group = aGroup;
                }
            }

			if (item_Group != null && item_Manufacturer != null)
			{
				ArticleToUpdate.Parent.Children.Remove(ArticleToUpdate);
				ArticleToUpdate.Parent = item_Group;
				item_Group.Children.Add(ArticleToUpdate);
				item_Group.IsExpanded = true;
				item_Manufacturer.IsExpanded = true;
			}
		}

		/// <summary>
		/// Rebuilds the template path from the component's reference, creating any missing
		/// aComponentTemplate levels, and moves the node under the last level. Only that last level
		/// is expanded here, not its ancestors.
		/// </summary>
		private void Update_Component(Items.aComponent ComponentToUpdate)
		{
			if (ComponentToUpdate == null)
			{
				return;
			}

			RefComponent component = ComponentToUpdate.Reference;
			aItem item = aItemDatabaseComponents;

			if (!String.IsNullOrEmpty(component.ComponentTemplate))
			{
				string[] templateParts = component.ComponentTemplate.Split(new[] { '~' }, StringSplitOptions.RemoveEmptyEntries);
				// Prefix the first element with "~" if the TemplateComponent starts with "~"
				if (component.ComponentTemplate.StartsWith("~"))
				{
					// Example: "~Motors~AC" splits to Motors, AC and becomes ~Motors, AC, so the
					// first level is matched or created under the name "~Motors". Load_Components
					// has no such step and files the same template under Motors.
					templateParts = templateParts
						.Select((part, index) => index == 0 ? "~" + part : part) // Add "~" to the first element
						.ToArray();
				}
				foreach (string part in templateParts)
				{
					aItem match = item.Children.FirstOrDefault(child => child.Name == part);

					if (match == null)
					{
						// If no match is found, create a new Template and move deeper
						Article.Items.aComponentTemplate newTemplate = new Items.aComponentTemplate(item)
						{
							Name = part,
						};
						item.Children.Add(newTemplate);
						item = newTemplate; // Move deeper into the tree
					}
					else
					{
						item = match; // Traverse deeper into existing structure
					}
				}
			}

			if (item != null)
			{
				// Remove followed by Add appends the node as the last child of the target, even if
				// it was already there.
				ComponentToUpdate.Parent.Children.Remove(ComponentToUpdate);
				ComponentToUpdate.Parent = item;
                item.Children.Add(ComponentToUpdate);
                item.IsExpanded = true;
            }
			else if (aItemDatabaseComponents != null)
			{
                ComponentToUpdate.Parent.Children.Remove(ComponentToUpdate);
                ComponentToUpdate.Parent = aItemDatabaseComponents;
				aItemDatabaseComponents.Children.Add(ComponentToUpdate);
				aItemDatabaseComponents.IsExpanded = true;
			}
		}
		#endregion
	}
}
