using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Xml.Linq;
using BELDANOR.Sql;

namespace BELDANOR.Article.Items
{
    /// <summary>
    /// What every node of the article database tree (aItem) shares: identity, tree links and view
    /// state. GetXml writes the node (and on request its subtree) under its class name; GetSql
    /// gives the node as a tree row (uid, name, description, the subtree as SubItems).
    /// </summary>
    public abstract class aItemBase : aItem
    {
        protected aItemBase(aItem parent)
        {
            Uid = Guid.NewGuid();
            Parent = parent;
            Name = "";
            Description = "";
            Dragable = true;
            IsVisible = Visibility.Visible;
            Children = new ObservableCollection<aItem>();
        }

        private Guid uid;
        public Guid Uid { get => uid; set => Set(ref uid, value); }
        private string name;
        public string Name { get => name; set => Set(ref name, value); }
        private string description;
        public string Description { get => description; set => Set(ref description, value); }
        private bool dragable;
        public bool Dragable { get => dragable; set => Set(ref dragable, value); }
        private aItem parent;
        public aItem Parent { get => parent; set => Set(ref parent, value); }
        public ObservableCollection<aItem> Children { get; set; }
        private bool isExpanded;
        public bool IsExpanded { get => isExpanded; set => Set(ref isExpanded, value); }
        private bool isSelected;
        public bool IsSelected { get => isSelected; set => Set(ref isSelected, value); }
        private Visibility isVisible;
        public Visibility IsVisible { get => isVisible; set => Set(ref isVisible, value); }

        public XElement GetXml(bool includeSubItems)
        {
            XElement element = new XElement(GetType().Name,
                new XAttribute("uid", Uid),
                new XAttribute("name", Name ?? ""),
                new XAttribute("description", Description ?? ""));
            if (includeSubItems)
            {
                foreach (aItem child in Children)
                {
                    element.Add(child.GetXml(true));
                }
            }
            return element;
        }

        public SqlItem GetSql()
        {
            SqlItem item = new SqlItem
            {
                Uid = Uid,
                Pid = Parent != null ? Parent.Uid : Guid.Empty,
                Name = Name ?? "",
                Description = Description ?? ""
            };
            foreach (aItem child in Children)
            {
                item.SubItems.Add(child.GetSql());
            }
            return item;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return;
            field = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
