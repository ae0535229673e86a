/*
 * Contract for items in a parent-child tree that raise change notifications and carry identity,
 * text, drag and tree-view state, and that convert themselves to XML or to a SqlItem.
 */
using BELDANOR.Sql;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace BELDANOR.Article
{
    public interface aItem : INotifyPropertyChanged
    {
        Guid Uid { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        bool Dragable { get; set; }
        aItem Parent { get; set; }
        ObservableCollection<aItem> Children { get; set; }
        bool IsExpanded { get; set; }
        bool IsSelected { get; set; }
        System.Windows.Visibility IsVisible { get; set; }

        XElement GetXml(bool includeSubItems);

        SqlItem GetSql();
    }
}
