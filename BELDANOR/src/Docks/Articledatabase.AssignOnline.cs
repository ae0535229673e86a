/*
 * Copies an online article from the article database into the components and modules currently
 * selected in the schema canvas. Assing_Online takes the article the user selected in the settings
 * tree and reads its record, additional articles, datapoints, wires and interfaces from a SQLite
 * file in the temp folder. It does the same for the link nodes under that article. Caller flags
 * decide which of these collections are copied. Every copy gets a fresh GUID, and the affected
 * component or module then refreshes its display. Show_Context_Online opens the context menu that
 * offers these choices.
 */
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
		/// <summary>
		/// Looks up the "Context_Assign_Online" resource and opens it as a ContextMenu, so the user
		/// can pick which parts of the selected online article to assign.
		/// </summary>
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
				List<Classes.Article> mainArticles = new List<Classes.Article>();
				List<Classes.Article> additionalArticles = new List<Classes.Article>();
				List<Datapoint> datapoints = new List<Datapoint>();
				List<Wire> wires = new List<Wire>();
				List<Interface> interfaces = new List<Interface>();
				List<Classes.Article> linkAdditionalArticles = new List<Classes.Article>();
				List<Classes.Article> linkedArticles = new List<Classes.Article>();
				List<Classes.Article> linkedAdditionalArticles = new List<Classes.Article>();
				// Link children are split into two ID lists by node type. Broken links
				// ("...Broken") are kept and are read from the database just like intact ones.
				List<string> linkIds = new List<string>();
				List<string> additionalLinkIds = new List<string>();
				// All reads use the same database file under the temp path, keyed by the node ID
				// as a string. mainArticles therefore holds exactly one entry, whatever
				// ReadData_Article returns.
				mainArticles.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				additionalArticles.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				datapoints.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				wires.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				interfaces.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", treeNodeArticle.ID.ToString()));
				// Only direct children of the selected node are scanned. Links nested deeper in
				// the tree are not followed.
				foreach (TreeNodeArticle child in treeNodeArticle.Children)
				{
					if (child.Type == "LinkOnline" || child.Type == "LinkOnlineBroken")
					{
						linkIds.Add(child.ID.ToString());
					}
				}

				foreach (TreeNodeArticle child in treeNodeArticle.Children)
				{
					if (child.Type == "LinkAdditionalOnline" || child.Type == "LinkAdditionalOnlineBroken")
					{
						additionalLinkIds.Add(child.ID.ToString());
					}
				}

				// Linked main articles go to linkedArticles; their additional articles, datapoints,
				// wires and interfaces are merged into the same lists as the main article's.
				foreach (string linkId in linkIds)
				{
					linkedArticles.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", linkId));
					linkAdditionalArticles.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", linkId));
					datapoints.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", linkId));
					wires.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", linkId));
					interfaces.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", linkId));
				}

				// Linked additional articles go to linkedAdditionalArticles and, like the linked main
				// articles, contribute their data to the shared lists.
				foreach (string additionalLinkId in additionalLinkIds)
				{
					linkedAdditionalArticles.Add(if_sqlite.ReadData_Article(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", additionalLinkId));
					linkAdditionalArticles.AddRange(if_sqlite.ReadData_AdditionalArticles(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", additionalLinkId));
					datapoints.AddRange(if_sqlite.ReadData_Datapoints(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", additionalLinkId));
					wires.AddRange(if_sqlite.ReadData_Wires(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", additionalLinkId));
					interfaces.AddRange(if_sqlite.ReadData_Interfaces(Path.GetTempPath() + "BELDANOR\\Article\\Database.db3", additionalLinkId));
				}

				// Durchsuche die Komponenten im Schema
				foreach (DC_Component currentSelection in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Component>())
				{
					// _harticle covers three sources: the article itself and linked main articles
					// go to HArticle, while linked additional articles go to ZArticle.
					if (_harticle)
					{
						foreach (Classes.Article article in mainArticles)
						{
							// The source object's ID is overwritten on each pass, before it is
							// serialized. With two selected components and one main article, each
							// component receives its own entry, each with a different GUID.
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							// The entry added is a new Article rebuilt from the XSave output, so
							// components do not share the source instance. Later changes to the
							// source do not reach entries that were already added.
							currentSelection.HArticle.Add(new Classes.Article(article.XSave()));
						}

						foreach (Classes.Article article in linkedArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							currentSelection.HArticle.Add(new Classes.Article(article.XSave()));
						}

						foreach (Classes.Article article in linkedAdditionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							currentSelection.ZArticle.Add(new Classes.Article(article.XSave()));
						}
					}
					// With _zarticle the main article is stored as an additional article, using
					// the XSaveAdditional form instead of XSave.
					if (_zarticle)
					{
						foreach (Classes.Article article in mainArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							currentSelection.ZArticle.Add(new Classes.Article(article.XSaveAdditional()));
						}
					}
					// Datapoints from the article and from every link were merged into one list,
					// so all of them are added to each selected component.
					if (_datapoints)
					{
						foreach (Datapoint datapoint in datapoints)
						{
							datapoint.DatapointID = Guid.NewGuid().ToString();
							// Counter is set to "?" on the source before copying, so each new
							// datapoint starts with that value rather than the counter read from
							// the database.
							datapoint.Counter = "?";
							currentSelection.Datapoints.Add(new Datapoint(datapoint.XSave()));
						}
					}
					// Wires are handled like datapoints: they get a new ID and a Counter of "?",
					// and then an independent copy is made from XSave.
					if (_wires)
					{
						foreach (Wire wire in wires)
						{
							wire.WireID = Guid.NewGuid().ToString();
							wire.Counter = "?";
							currentSelection.Wire.Add(new Wire(wire.XSave()));
						}
					}
					if (_interfaces)
					{
						foreach (Interface iface in interfaces)
						{
							iface.InterfaceID = Guid.NewGuid().ToString();
							currentSelection.Interfaces.Add(new Interface(iface.XSave()));
						}
					}
					// Additional articles that came from link nodes are serialized with
					// XSaveAdditional. The article's own additional articles use XSave.
					if (_additionalarticle)
					{
						foreach (Classes.Article article in linkAdditionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentSelection.ZArticle.Add(new Classes.Article(article.XSaveAdditional()));
						}
						foreach (Classes.Article article in additionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentSelection.ZArticle.Add(new Classes.Article(article.XSave()));
						}
					}
					// The project is marked as changed for each component, even when every flag is
					// false and nothing was added. Update_Info and Update_Comb then refresh the
					// component's display from its new lists.
					G_ProjectCache.G.Changes = true;
					currentSelection.Update_Info();
					currentSelection.Update_Comb();
				}
				// Durchsuche die Module im Schema
				foreach (DC_Modul currentModul in schemaCanvas.SelectionService.CurrentSelection.OfType<DC_Modul>())
				{
					// Modules use the same flag logic as components, but they have no datapoint or
					// wire lists. _datapoints and _wires have no effect here.
					if (_harticle)
					{
						foreach (Classes.Article article in mainArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentModul.HArticle.Add(new Classes.Article(article.XSave()));
						}
						foreach (Classes.Article article in linkedArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							currentModul.HArticle.Add(new Classes.Article(article.XSave()));
						}

						foreach (Classes.Article article in linkedAdditionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							article.Mark = "";
							currentModul.ZArticle.Add(new Classes.Article(article.XSave()));
						}
					}
					if (_zarticle)
					{
						foreach (Classes.Article article in mainArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentModul.ZArticle.Add(new Classes.Article(article.XSaveAdditional()));
						}
					}
					// Interfaces get fresh IDs again in this loop, so module copies do not reuse
					// the GUIDs that were given to component copies.
					if (_interfaces)
					{
						foreach (Interface iface in interfaces)
						{
							iface.InterfaceID = Guid.NewGuid().ToString();
							currentModul.Interfaces.Add(new Interface(iface.XSave()));
						}
					}
					if (_additionalarticle)
					{
						foreach (Classes.Article article in linkAdditionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentModul.ZArticle.Add(new Classes.Article(article.XSaveAdditional()));
						}
						foreach (Classes.Article article in additionalArticles)
						{
							article.ArticleID = Guid.NewGuid().ToString();
							currentModul.ZArticle.Add(new Classes.Article(article.XSave()));
						}
					}
					// For modules, the refresh is done through Modul_Info.Update_Text rather than
					// through the component update methods.
					G_ProjectCache.G.Changes = true;
					currentModul.Modul_Info.Update_Text();
				}
			}
		}
	}
}
