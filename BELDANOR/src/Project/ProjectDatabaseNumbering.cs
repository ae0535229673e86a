using System;
using System.Collections.Generic;
using System.Linq;

namespace BELDANOR.Project
{
    /// <summary>
    /// The numbering rules of ProjectDatabase on the plain xItem tree: the page numbers its
    /// Index_Logic/Index_Simple write and the counters of its Numeration_* entries.
    /// </summary>
    public static class ProjectDatabaseNumbering
    {
        /// <summary>
        /// The printable pages (an item and all its parents print) below root in tree order get
        /// Page 1..n and Pages n; within each parent, SystemPage 1..m and SystemPages m.
        /// </summary>
        public static void Pages(IItem root)
        {
            List<IItem> pages = new List<IItem>();
            CollectPages(root, pages);
            for (int n = 0; n < pages.Count; n++)
            {
                SetValue(pages[n], "Page", (n + 1).ToString());
                SetValue(pages[n], "Pages", pages.Count.ToString());
            }
            foreach (var group in pages.GroupBy(x => x.Parent))
            {
                int m = 0;
                int count = group.Count();
                foreach (IItem page in group)
                {
                    SetValue(page, "SystemPage", (++m).ToString());
                    SetValue(page, "SystemPages", count.ToString());
                }
            }
        }

        private static void CollectPages(IItem item, List<IItem> pages)
        {
            if (!item.Printing) { return; }
            if (item is IItemPage) { pages.Add(item); return; }
            foreach (IItem child in item.Children) { CollectPages(child, pages); }
        }

        private static void SetValue(IItem item, string property, string value)
        {
            var info = item.GetType().GetProperty(property);
            if (info != null && info.PropertyType == typeof(string) && info.CanWrite) { info.SetValue(item, value); }
        }

        /// <summary>
        /// Numbers the groups' entries from start on; restart begins every group at start again
        /// (the "quer" forms), otherwise the count runs on through the groups.
        /// </summary>
        public static void Counters<T>(IEnumerable<IEnumerable<T>> groups, int start, bool restart, Action<T, string> set)
        {
            int counter = start;
            foreach (IEnumerable<T> group in groups)
            {
                if (restart) { counter = start; }
                foreach (T entry in group) { set(entry, (counter++).ToString()); }
            }
        }
    }
}
