using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using BELDANOR.Classes;
using BELDANOR.DragDrop;
using BELDANOR.Schema;

namespace BELDANOR.Docks
{
	/// <summary>Interaktionslogik für Articledatabase.xaml</summary>
	public partial class Articledatabase : Page, IDropTarget
	{
		public void Show_Context_Online()
		{
			(FindResource("Context_Assign_Online") as ContextMenu).IsOpen = true;
		}

		/// <summary>
		/// Fügt in den Einstellungen vorhandene online-Artikel 
		/// den im Schema ausgewählten Komponenten hinzu.
		/// Danach wird die Info-Anzeige aktualisiert.
		/// </summary>
		/// <param name="_harticle">Hauptartikel übernehmen.</param>
		/// <param name="_zarticle">Hauptartikel als Zusatzartikel bei Komponente übernehmen.</param>
		/// <param name="_datapoints">Datenpunkte übernehmen.</param>
		/// <param name="_interfaces">Bezeichnungen für Technologien-Interfaces übernehmen.</param>
		/// <param name="_wires">Signalbezeichnungen übernehmen.</param>
		/// <param name="_additionalarticle">Zusatzartikel übernehmen.</param>
		private void Assing_Online(bool _harticle, bool _zarticle, bool _datapoints, bool _interfaces, bool _wires, bool _additionalarticle)
		{
			// Suche erst den ausgewählten Artikel im Einstellungsbaum
			if (Docking_Treeview.SelectedItem is TreeNodeArticle treeNodeArticle && treeNodeArticle.Type == "ArticleOnline")
			{
				// Leere Listen für Artikel, Datenpunkte, Wires und Interfaces
				List<Classes.Article> list = new List<Classes.Article>();
				List<Classes.Article> list2 = new List<Classes.Article>();
				List<Datapoint> list3 = new List<Datapoint>();
				List<Wire> list4 = new List<Wire>();
				List<Interface> list5 = new List<Interface>();
				List<Classes.Article> list6 = new List<Classes.Article>();
				List<Classes.Article> list7 = new List<Classes.Article>();
				List<Classes.Article> list8 = new List<Classes.Article>();
				List<string> list9 = new List<string>();
				List<string> list10 = new List<string>();
				// All reads use the catalogue copied to the temp folder; the selected node's ID
				// selects the main article and its additional articles, datapoints, wires and
				// interfaces.
				list.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				list2.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				list3.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				list4.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				list5.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				foreach (TreeNodeArticle child in treeNodeArticle.Children)
				{
					// Broken links are still read, so their articles and data are assigned like
					// intact ones.
					if (child.Type == "LinkOnline" || child.Type == "LinkOnlineBroken")
					{
						list9.Add(child.ID.ToString());
					}
				}

				foreach (TreeNodeArticle child2 in treeNodeArticle.Children)
				{
					if (child2.Type == "LinkAdditionalOnline" || child2.Type == "LinkAdditionalOnlineBroken")
					{
						list10.Add(child2.ID.ToString());
					}
				}

				// Linked main articles go to list7; their additional articles, datapoints, wires
				// and interfaces are merged into the same lists as the main article's.
				foreach (string item in list9)
				{
					list7.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item));
					list6.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item));
					list3.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item));
					list4.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item));
					list5.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item));
				}

				// Linked additional articles go to list8 and, like list9, contribute their data to
				// the shared lists.
				foreach (string item2 in list10)
				{
					list8.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item2));
					list6.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item2));
					list3.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item2));
					list4.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item2));
					list5.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", item2));
				}

				// Durchsuche die Komponenten im Schema
				foreach (DC_Component currentSelection in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Component>())
				{
					if (_harticle)
					{
						foreach (Classes.Article item3 in list)
						{
							// Each copy gets a fresh ArticleID so that several selected
							// components, or repeated assignments, never share one ID; the list
							// item itself is changed and then serialized into a new Article.
							item3.ArticleID = Guid.NewGuid().ToString();
							item3.Mark = "";
							currentSelection.HArticle.Add(new Classes.Article(item3.XSave()));
						}

						foreach (Classes.Article item4 in list7)
						{
							item4.ArticleID = Guid.NewGuid().ToString();
							item4.Mark = "";
							currentSelection.HArticle.Add(new Classes.Article(item4.XSave()));
						}

						// Linked additional articles are added as additional articles to the
						// component, but only when the main-article option is set.
						foreach (Classes.Article item5 in list8)
						{
							item5.ArticleID = Guid.NewGuid().ToString();
							item5.Mark = "";
							currentSelection.ZArticle.Add(new Classes.Article(item5.XSave()));
						}
					}
					if (_zarticle)
					{
						foreach (Classes.Article item6 in list)
						{
							item6.ArticleID = Guid.NewGuid().ToString();
							item6.Mark = "";
							// With this option the main article is stored as an additional article
							// via XSaveAdditional; if _harticle is also set, the component
							// receives it twice, once in each role.
							currentSelection.ZArticle.Add(new Classes.Article(item6.XSaveAdditional()));
						}
					}
					if (_datapoints)
					{
						foreach (Datapoint item7 in list3)
						{
							item7.DatapointID = Guid.NewGuid().ToString();
							// The counter becomes "?" so the copy has no number taken from the
							// catalogue.
							item7.Counter = "?";
							currentSelection.Datapoints.Add(new Datapoint(item7.XSave()));
						}
					}
					if (_wires)
					{
						foreach (Wire item8 in list4)
						{
							item8.WireID = Guid.NewGuid().ToString();
							item8.Counter = "?";
							currentSelection.Wire.Add(new Wire(item8.XSave()));
						}
					}
					if (_interfaces)
					{
						foreach (Interface item9 in list5)
						{
							item9.InterfaceID = Guid.NewGuid().ToString();
							currentSelection.Interfaces.Add(new Interface(item9.XSave()));
						}
					}
					if (_additionalarticle)
					{
						foreach (Classes.Article item10 in list6)
						{
							item10.ArticleID = Guid.NewGuid().ToString();
							// Additional articles read from linked nodes use XSaveAdditional,
							// while those of the selected article itself use XSave.
							currentSelection.ZArticle.Add(new Classes.Article(item10.XSaveAdditional()));
						}
						foreach (Classes.Article item11 in list2)
						{
							item11.ArticleID = Guid.NewGuid().ToString();
							currentSelection.ZArticle.Add(new Classes.Article(item11.XSave()));
						}
					}
					// The project is flagged as changed once per component, even when no option is
					// set and nothing was added.
					G_ProjectCache.G.Changes = true;
					// Info text and combination are refreshed after all additions to this
					// component.
					currentSelection.Update_Info();
					currentSelection.Update_Comb();
				}
				// Durchsuche die Module im Schema
				foreach (DC_Modul currentSelection2 in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Modul>())
				{
					if (_harticle)
					{
						foreach (Classes.Article item12 in list)
						{
							item12.ArticleID = Guid.NewGuid().ToString();
							// Unlike the component branch and the linked articles below, the main
							// article keeps its Mark here.
							currentSelection2.HArticle.Add(new Classes.Article(item12.XSave()));
						}
						foreach (Classes.Article item13 in list7)
						{
							item13.ArticleID = Guid.NewGuid().ToString();
							item13.Mark = "";
							currentSelection2.HArticle.Add(new Classes.Article(item13.XSave()));
						}

						foreach (Classes.Article item14 in list8)
						{
							item14.ArticleID = Guid.NewGuid().ToString();
							item14.Mark = "";
							currentSelection2.ZArticle.Add(new Classes.Article(item14.XSave()));
						}
					}
					if (_zarticle)
					{
						foreach (Classes.Article item15 in list)
						{
							item15.ArticleID = Guid.NewGuid().ToString();
							currentSelection2.ZArticle.Add(new Classes.Article(item15.XSaveAdditional()));
						}
					}
					if (_interfaces)
					{
						foreach (Interface item16 in list5)
						{
							item16.InterfaceID = Guid.NewGuid().ToString();
							currentSelection2.Interfaces.Add(new Interface(item16.XSave()));
						}
					}
					if (_additionalarticle)
					{
						foreach (Classes.Article item17 in list6)
						{
							item17.ArticleID = Guid.NewGuid().ToString();
							currentSelection2.ZArticle.Add(new Classes.Article(item17.XSaveAdditional()));
						}
						foreach (Classes.Article item18 in list2)
						{
							item18.ArticleID = Guid.NewGuid().ToString();
							currentSelection2.ZArticle.Add(new Classes.Article(item18.XSave()));
						}
					}
					G_ProjectCache.G.Changes = true;
					// Modules refresh only their info text.
					currentSelection2.Modul_Info.Update_Text();
				}
			}
		}
	}
}
