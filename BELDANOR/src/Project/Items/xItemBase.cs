using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using BELDANOR.Enums;
using BELDANOR.Sql;

namespace BELDANOR.Project.Items
{
    /// <summary>
    /// What every item of the project tree (BELDANOR.Project.IItem) shares: identity, tree links,
    /// view state, and the row form in the table "items" (SqlItem: type, pid, uid, name,
    /// description, x00..x60). Each item names the x-columns of its own values in Columns; GetSql
    /// writes them (with the subtree as SubItems), the SqlItem constructor reads them back.
    /// </summary>
    public abstract class xItemBase : IItem
    {
        protected xItemBase(xItem type, IItem parent)
        {
            Type = type;
            Uid = Guid.NewGuid();
            Parent = parent;
            Pid = parent != null ? parent.Uid : Guid.Empty;
            Name = "";
            Description = "";
            Printing = true;
            Dragable = true;
            Children = new ObservableCollection<IItem>();
            AllowedChildren = new List<Type>();
        }

        protected xItemBase(xItem type, IItem parent, SqlItem item) : this(type, parent)
        {
            Pid = item.Pid;
            Uid = item.Uid;
            Name = item.Name;
            Description = item.Description;
            Printing = item.X02 == "1";
            foreach (var column in Columns)
            {
                string value = (string)typeof(SqlItem).GetProperty(column.Value).GetValue(item);
                GetType().GetProperty(column.Key).SetValue(this, value ?? "");
            }
        }

        /// <summary>
        /// Property name to x-column of the item's own text values (X02 is Printing for all).
        /// </summary>
        protected virtual Dictionary<string, string> Columns => new Dictionary<string, string>();

        public SqlItem GetSql()
        {
            SqlItem item = new SqlItem
            {
                Type = Type,
                Pid = Pid,
                Uid = Uid,
                Name = Name ?? "",
                Description = Description ?? "",
                X02 = Printing ? "1" : "0"
            };
            foreach (var column in Columns)
            {
                string value = (string)GetType().GetProperty(column.Key).GetValue(this);
                typeof(SqlItem).GetProperty(column.Value).SetValue(item, value ?? "");
            }
            foreach (IItem child in Children)
            {
                item.SubItems.Add(child.GetSql());
            }
            return item;
        }

        public XElement GetXml(bool includeSubItems)
        {
            SqlItem item = GetSql();
            XElement element = new XElement(Type.ToString(),
                new XAttribute("pid", item.Pid),
                new XAttribute("uid", item.Uid),
                new XAttribute("name", item.Name),
                new XAttribute("description", item.Description));
            foreach (var property in typeof(SqlItem).GetProperties().Where(p => p.Name.StartsWith("X") && p.PropertyType == typeof(string)))
            {
                string value = (string)property.GetValue(item);
                if (!string.IsNullOrEmpty(value))
                    element.Add(new XAttribute(property.Name.ToLowerInvariant(), value));
            }
            if (includeSubItems)
            {
                foreach (IItem child in Children)
                {
                    element.Add(child.GetXml(true));
                }
            }
            return element;
        }

        private Guid pid;
        public Guid Pid { get => pid; set => Set(ref pid, value); }
        private Guid uid;
        public Guid Uid { get => uid; set => Set(ref uid, value); }
        private string name;
        public string Name { get => name; set => Set(ref name, value); }
        private string description;
        public string Description { get => description; set => Set(ref description, value); }
        private bool locked;
        public bool Locked { get => locked; set => Set(ref locked, value); }
        private bool dragable;
        public bool Dragable { get => dragable; set => Set(ref dragable, value); }
        private bool printing;
        public bool Printing { get => printing; set => Set(ref printing, value); }
        private IItem parent;
        public IItem Parent { get => parent; set => Set(ref parent, value); }
        public ObservableCollection<IItem> Children { get; set; }
        public List<Type> AllowedChildren { get; set; }
        private bool isExpanded;
        public bool IsExpanded { get => isExpanded; set => Set(ref isExpanded, value); }
        private bool isSelected;
        public bool IsSelected { get => isSelected; set => Set(ref isSelected, value); }
        private bool isOpened;
        public bool IsOpened { get => isOpened; set => Set(ref isOpened, value); }
        public xItem Type { get; set; }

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
