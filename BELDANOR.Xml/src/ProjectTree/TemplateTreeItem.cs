/*
 * Models one node of a template tree that can be shown in a bound view, copied and written out as
 * XML. A node is a group, template or page template according to Kind, and groups hold further
 * nodes in Children. Most setters raise PropertyChanged for their own property and for DisplayName
 * or Detail when those read the changed value. Changes to Children refresh Detail, so a group's
 * child count stays current. Copy and Xml both walk the subtree recursively through
 * IItemProjectTree, so any child type only needs its own Copy and Xml.
 */
using BELDANOR.DragDrop;
using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows.Media;

namespace BELDANOR.Xml.ProjectTree
{
   /// <summary>
   /// Kind picks the XML element name, the placeholder name, the Detail text and the icon.
   /// </summary>
   public enum TemplateTreeItemKind
   {
      Group,
      Template,
      PageTemplate
   }

   /// <summary>
   /// Each node also raises PropertyChanged for values that are computed from other fields.
   /// </summary>
   public class TemplateTreeItem : INotifyPropertyChanged, IItemProjectTree
   {
      /// <summary>
      /// Holds the child nodes; the constructor hooks this collection so that adding or removing a
      /// child refreshes Detail.
      /// </summary>
      public ObservableCollection<IItemProjectTree> Children { get; set; } = new ObservableCollection<IItemProjectTree>();

      public TemplateTreeItem()
      {
         Children.CollectionChanged += Children_CollectionChanged;
      }

      /// <summary>
      /// Kind is an auto-property and raises no PropertyChanged, so DisplayName, Detail and the
      /// icon values are read again only when some other notification fires.
      /// </summary>
      public TemplateTreeItemKind Kind { get; set; }

      public bool IsTemplate => Kind == TemplateTreeItemKind.Template;
      public bool IsPageTemplate => Kind == TemplateTreeItemKind.PageTemplate;

      public bool HasXmlTemplate => IsTemplate || IsPageTemplate;

      /// <summary>
      /// Returns the same as HasXmlTemplate: true for templates and page templates, false for
      /// groups.
      /// </summary>
      public bool HasPriority => IsTemplate || IsPageTemplate;

      string name = string.Empty;

      public string Name
      {
         get => name;
         set
         {
            name = value;
            OnPropertyChanged(nameof(Name));
            OnPropertyChanged(nameof(DisplayName));
            OnPropertyChanged(nameof(Detail));
         }
      }

      string xmlTemplate = string.Empty;

      public string XmlTemplate
      {
         get => xmlTemplate;
         set
         {
            xmlTemplate = value;
            OnPropertyChanged(nameof(XmlTemplate));
         }
      }

      string article = string.Empty;

      public string Article
      {
         get => article;
         set
         {
            article = value;
            OnPropertyChanged(nameof(Article));
            OnPropertyChanged(nameof(Detail));
         }
      }

      string sheetName = string.Empty;

      public string SheetName
      {
         get => sheetName;
         set
         {
            sheetName = value;
            OnPropertyChanged(nameof(SheetName));
         }
      }

      string pageTemplateName = string.Empty;

      public string PageTemplateName
      {
         get => pageTemplateName;
         set
         {
            pageTemplateName = value;
            OnPropertyChanged(nameof(PageTemplateName));
         }
      }

      string columnNeed = string.Empty;

      public string ColumnNeed
      {
         get => columnNeed;
         set
         {
            columnNeed = value;
            OnPropertyChanged(nameof(ColumnNeed));
         }
      }

      string columnSpacing = string.Empty;

      public string ColumnSpacing
      {
         get => columnSpacing;
         set
         {
            columnSpacing = value;
            OnPropertyChanged(nameof(ColumnSpacing));
         }
      }

      /// <summary>
      /// New nodes start at priority 100.
      /// </summary>
      int priority = 100;

      public int Priority
      {
         get => priority;
         set
         {
            priority = value;
            OnPropertyChanged(nameof(Priority));
            OnPropertyChanged(nameof(Detail));
         }
      }

      private bool singlePage;

      public bool SinglePage
      {
         get { return singlePage; }
         set { singlePage = value;
            OnPropertyChanged(nameof(SinglePage));
         }
      }

      /// <summary>
      /// Nodes start expanded. Copy carries this flag over, but Xml does not write it.
      /// </summary>
      private bool isExpanded = true;
      public bool IsExpanded
      {
         get => isExpanded;
         set
         {
            isExpanded = value;
            OnPropertyChanged(nameof(IsExpanded));
         }
      }

      public string DisplayName
      {
         get
         {
            // An empty or whitespace-only Name falls back to a fixed placeholder for the Kind, so
            // the tree never shows a blank label.
            if (string.IsNullOrWhiteSpace(Name))
               return Kind switch
               {
                  TemplateTreeItemKind.Group => "Neue Gruppe",
                  TemplateTreeItemKind.PageTemplate => "Neues Seitentemplate",
                  _ => "Neue Vorlage"
               };
            return Name;
         }
      }

      /// <summary>
      /// A template shows its Article and a page template shows its priority, for example
      /// "Priorität 100". A group shows its child count, for example "3 Vorlage(n)" for three
      /// children.
      /// </summary>
      public string Detail => Kind switch
      {
         TemplateTreeItemKind.Template => Article,
         TemplateTreeItemKind.PageTemplate => $"Priorität {Priority}",
         _ => $"{Children.Count} Vorlage(n)"
      };

      public Brush IconBrush => Kind == TemplateTreeItemKind.Group ? Brushes.Gray : Brushes.DimGray;

      /// <summary>
      /// Returns one path geometry string for groups and a different one for every other kind.
      /// </summary>
      public string IconData => Kind == TemplateTreeItemKind.Group ?
         "M 8.5 8 C 6.019 8 4 10.019 4 12.5 L 4 18 L 16.052734 18 C 16.636734 18 17.202344 17.793922 17.652344 17.419922 L 23.5 12.546875 L 19.572266 9.2734375 C 18.586266 8.4524375 17.336734 8 16.052734 8 L 8.5 8 z M 27.644531 13 L 19.572266 19.724609 C 18.585266 20.546609 17.336734 21 16.052734 21 L 4 21 L 4 35.5 C 4 37.981 6.019 40 8.5 40 L 39.5 40 C 41.981 40 44 37.981 44 35.5 L 44 17.5 C 44 15.019 41.981 13 39.5 13 L 27.644531 13 z" :
         "M 6 3 A 1.0001 1.0001 0 1 0 6 5 L 6 8 L 10 8 L 10 5 A 1.0001 1.0001 0 1 0 10 3 L 6 3 z M 16.828125 7 C 16.298125 7 15.789062 7.2109375 15.414062 7.5859375 L 13 10 L 13 22 L 15.414062 24.414062 C 15.789062 24.789062 16.298125 25 16.828125 25 L 28 25 C 29.105 25 30 24.105 30 23 L 30 9 C 30 7.895 29.105 7 28 7 L 16.828125 7 z M 19 9 L 27 9 C 27.553 9 28 9.447 28 10 L 28 22 C 28 22.553 27.553 23 27 23 L 19 23 C 18.447 23 18 22.553 18 22 C 18 21.447 18.447 21 19 21 L 26 21 L 26 19 L 19 19 C 18.447 19 18 18.553 18 18 C 18 17.447 18.447 17 19 17 L 26 17 L 26 15 L 19 15 C 18.447 15 18 14.553 18 14 C 18 13.447 18.447 13 19 13 L 26 13 L 26 11 L 19 11 C 18.447 11 18 10.553 18 10 C 18 9.447 18.447 9 19 9 z M 6 10 C 4.895 10 4 10.895 4 12 L 4 13 L 2 13 A 1.0001 1.0001 0 0 0 0.984375 11.986328 A 1.0001 1.0001 0 0 0 0 13 L 0 19 A 1.0001 1.0001 0 1 0 2 19 L 4 19 L 4 20 C 4 21.105 4.895 22 6 22 L 11 22 L 11 10 L 6 10 z";

      /// <summary>
      /// Builds a deep copy with the same values and recursively copied children. Handlers attached
      /// to this node's PropertyChanged are not carried over.
      /// </summary>
      public IItemProjectTree Copy()
      {
         var item = new TemplateTreeItem
         {
            Kind = this.Kind,
            Name = this.Name,
            XmlTemplate = this.XmlTemplate,
            Article = this.Article,
            SheetName = this.SheetName,
            PageTemplateName = this.PageTemplateName,
            ColumnNeed = this.ColumnNeed,
            ColumnSpacing = this.ColumnSpacing,
            Priority = this.Priority,
            SinglePage = this.SinglePage,
            IsExpanded = this.IsExpanded
         };
         // Each Add raises CollectionChanged on the new item, so its Detail reflects the copied
         // child count.
         foreach (var child in Children)
            item.Children.Add(child.Copy());
         return item;
      }

      /// <summary>
      /// Writes this node and its subtree as an element named after Kind. Kind is stored only in
      /// that element name and is not written as an attribute.
      /// </summary>
      public XElement Xml()
      {
         var name = Kind switch
         {
            TemplateTreeItemKind.Group => "group",
            TemplateTreeItemKind.PageTemplate => "page-template",
            _ => "template"
         };
         var element = new XElement(name);
         // Every attribute is written whatever the Kind, so a group still gets template
         // attributes. Empty strings are written as empty attribute values rather than being left
         // out.
         element.SetAttributeValue("name", Name);
         element.SetAttributeValue("xml-template", XmlTemplate);
         element.SetAttributeValue("artikel", Article);
         element.SetAttributeValue("normblatt", SheetName);
         element.SetAttributeValue("seitentemplate", PageTemplateName);
         element.SetAttributeValue("spalten-bedarf", ColumnNeed);
         element.SetAttributeValue("spalten-abstand", ColumnSpacing);
         // The priority is written as plain digits, for example prioritaet="100", and SinglePage
         // is written as "true" or "false".
         element.SetAttributeValue("prioritaet", Priority);
         element.SetAttributeValue("single-page", SinglePage);
         // Children come after the attributes and in collection order, so the XML keeps the tree's
         // sibling order.
         foreach (var child in Children)
            element.Add(child.Xml());
         return element;
      }

      public event PropertyChangedEventHandler PropertyChanged;

      private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Detail is the only value here that depends on the collection, and for groups it shows
         // the child count.
         OnPropertyChanged(nameof(Detail));
      }

      /// <summary>
      /// The null-conditional call means a node with no subscribers, such as a fresh copy, can
      /// change properties without error.
      /// </summary>
      private void OnPropertyChanged(string propertyName)
         => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
   }
}
