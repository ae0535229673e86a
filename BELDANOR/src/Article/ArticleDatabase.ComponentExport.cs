/*
 * Exports the components under the tree's selected item: it gathers them, reduces them to their
 * uids, rereads those uids from the database, wraps each row as a RefComponent and hands the list
 * to the export step. Nothing is exported when no item is selected or the read returns no rows.
 */
using BELDANOR.DragDrop;
using BELDANOR.References;
using BELDANOR.Sql;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Syncfusion.Windows.Controls.RichTextBoxAdv;

namespace BELDANOR.Article
{
    /// <summary>
    /// ArticleDatabase.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ArticleDatabase : Page, IDropTarget
    {
        private void Export_Component_Click(object sender, RoutedEventArgs e)
        {
            aItem item = this.Tree.SelectedItem as aItem;
            if (item == null) { return; }

            List<SqlComponent> sqlComponents = new List<SqlComponent>();
            List<Guid> guids = new List<Guid>();

            // The list gathered here only supplies uids, and it is then replaced by the rows read
            // back from Database.
            Get_Components(item, sqlComponents);

            // Component Uids
            guids = Get_ComponentUids(sqlComponents);
            // Components
            sqlComponents = SqlService.SqlComponentDatabaseReadComponents(Database, guids);

            if (sqlComponents.Count > 0)
            {
                List<RefComponent> refComponents = new List<RefComponent>();

                // AsParallel without AsOrdered does not keep the read order, so the exported list
                // can come out in any order.
                refComponents =
                sqlComponents.AsParallel().Select(component => { return new RefComponent(component); }).ToList();

                Export_Component_Executed(refComponents);
            }
        }
    }
}
