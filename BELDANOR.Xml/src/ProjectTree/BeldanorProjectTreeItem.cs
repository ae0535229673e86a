/*
 * Represents one node of a tree that a WPF view binds to. A node holds a kind, identifying
 * strings, an optional source XML element and child nodes, and it raises change notifications so
 * that bound views refresh. The icon colour and the icon path are worked out from Kind. For
 * components they also depend on the source element's type attribute and on its nested data
 * elements. IsMatched drives the match text and brushes, so setting it also announces those
 * derived properties. Copy and Xml walk the child tree recursively and clone the source element
 * instead of sharing it.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree
{
    public class BeldanorProjectTreeItem : INotifyPropertyChanged, IItemProjectTree
    {
        /// <summary>
        /// Every item shares these brushes, so they are frozen to make them immutable and usable
        /// from any thread.
        /// </summary>
        private static readonly SolidColorBrush MatchedBrush = Freeze(new SolidColorBrush(Color.FromRgb(43, 122, 62)));
        private static readonly SolidColorBrush UnmatchedBrush = Freeze(new SolidColorBrush(Color.FromRgb(183, 60, 47)));
        private static readonly SolidColorBrush ComponentIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(182, 112, 8)));
        private static readonly SolidColorBrush DataIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(43, 122, 168)));
        private static readonly SolidColorBrush EquipmentIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(47, 134, 75)));
        private static readonly SolidColorBrush ArticleIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(111, 78, 170)));
        private static readonly SolidColorBrush AdditionalIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(198, 90, 15)));
        private static readonly SolidColorBrush WireIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(24, 95, 191)));
        private static readonly SolidColorBrush RevitIconBrush = Freeze(new SolidColorBrush(Color.FromRgb(18, 125, 136)));

        private string _name;
        private string _key;
        private string _label;
        private string _uid;
        private bool _isMatched;
        private bool _isExpanded;

        /// <summary>
        /// These are plain auto-properties that raise no notification, so IconBrush and IconData
        /// reflect a new Kind or SourceElement only when a binding next reads them.
        /// </summary>
        public BeldanorProjectTreeItemKind Kind { get; set; }
        public XElement SourceElement { get; set; }
        public string SourceSide { get; set; }

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Key
        {
            get => _key;
            set => SetProperty(ref _key, value);
        }

        public string Label
        {
            get => _label;
            set => SetProperty(ref _label, value);
        }

        public string Uid
        {
            get => _uid;
            set => SetProperty(ref _uid, value);
        }

        public bool IsMatched
        {
            get => _isMatched;
            set
            {
                // The derived properties are announced only when the value really changes.
                // MatchText, MatchBrush and IconBrush all read IsMatched.
                if (SetProperty(ref _isMatched, value))
                {
                    OnPropertyChanged(nameof(MatchText));
                    OnPropertyChanged(nameof(MatchBrush));
                    OnPropertyChanged(nameof(IconBrush));
                }
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set => SetProperty(ref _isExpanded, value);
        }

        /// <summary>
        /// Falls back to Label when Name is null, empty or whitespace. For example, a Name of "  "
        /// with a Label of "X" displays "X".
        /// </summary>
        public string DisplayName => string.IsNullOrWhiteSpace(Name) ? Label : Name;
        public string MatchText => IsMatched ? "Match" : "No match";
        public Brush MatchBrush => IsMatched ? MatchedBrush : UnmatchedBrush;
        /// <summary>
        /// Only components, data points and wires show a match status. For every other kind,
        /// IsMatched affects at most the fallback icon colour.
        /// </summary>
        public bool ShowMatchStatus => Kind == BeldanorProjectTreeItemKind.Component
            || Kind == BeldanorProjectTreeItemKind.DataPoint
            || Kind == BeldanorProjectTreeItemKind.Wire;

        public Brush IconBrush
        {
            // The checks run in order and the first matching kind wins. For a component, the type
            // attribute is tested first: "article" gives the article brush even when equipment
            // data is also present. Otherwise a type of "data", or a BeldanorData child holding an
            // endpoint or data component, gives the equipment brush. Only Asp and SystemFolder
            // reach the last line, where IsMatched picks green or the component brush.
            get
            {
                if (Kind == BeldanorProjectTreeItemKind.Root) return RevitIconBrush;
                if (Kind == BeldanorProjectTreeItemKind.RevitGroup) return RevitIconBrush;
                if (Kind == BeldanorProjectTreeItemKind.RevitElement) return RevitIconBrush;
                if (Kind == BeldanorProjectTreeItemKind.Wire) return WireIconBrush;
                if (Kind == BeldanorProjectTreeItemKind.Article) return ArticleIconBrush;
                if (Kind == BeldanorProjectTreeItemKind.Additional) return AdditionalIconBrush;

                if (Kind == BeldanorProjectTreeItemKind.Component)
                {
                    if (IsArticleComponent()) return ArticleIconBrush;
                    if (IsAdditionalComponent()) return AdditionalIconBrush;

                    return IsDataComponent() || HasEquipmentData()
                        ? EquipmentIconBrush
                        : ComponentIconBrush;
                }

                if (Kind == BeldanorProjectTreeItemKind.DataPoint) return DataIconBrush;
                return IsMatched ? MatchedBrush : ComponentIconBrush;
            }
        }

        public string IconData
        {
            // Follows the same order of checks as IconBrush, so a node's icon shape and colour
            // agree. Unlike IconBrush, the fallback for unlisted kinds does not depend on
            // IsMatched.
            get
            {
                if (Kind == BeldanorProjectTreeItemKind.Root) return ProjectTreeIconCatalog.RevitData;
                if (Kind == BeldanorProjectTreeItemKind.RevitGroup) return ProjectTreeIconCatalog.RevitData;
                if (Kind == BeldanorProjectTreeItemKind.RevitElement) return ProjectTreeIconCatalog.RevitData;
                if (Kind == BeldanorProjectTreeItemKind.Wire) return ProjectTreeIconCatalog.Wire;
                if (Kind == BeldanorProjectTreeItemKind.Article) return ProjectTreeIconCatalog.Article;
                if (Kind == BeldanorProjectTreeItemKind.Additional) return ProjectTreeIconCatalog.Additional;

                if (Kind == BeldanorProjectTreeItemKind.Component)
                {
                    if (IsArticleComponent()) return ProjectTreeIconCatalog.Article;
                    if (IsAdditionalComponent()) return ProjectTreeIconCatalog.Additional;
                    return IsDataComponent() || HasEquipmentData()
                        ? ProjectTreeIconCatalog.Equipment
                        : ProjectTreeIconCatalog.Component;
                }

                if (Kind == BeldanorProjectTreeItemKind.DataPoint) return ProjectTreeIconCatalog.Parameter;
                return ProjectTreeIconCatalog.Component;
            }
        }

        /// <summary>
        /// Starts as an empty collection so a new item can take children at once. The setter allows
        /// replacing it, and Xml tolerates null.
        /// </summary>
        public ObservableCollection<IItemProjectTree> Children { get; set; } = new ObservableCollection<IItemProjectTree>();
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Makes a deep copy. The source element is cloned with the XElement copy constructor, and
        /// each child is copied through its own Copy, so the copy does not share the source element
        /// or the child list with the original. The copy starts with no PropertyChanged
        /// subscribers, and IsExpanded is not carried over.
        /// </summary>
        public IItemProjectTree Copy()
        {
            var copy = new BeldanorProjectTreeItem
            {
                Kind = Kind,
                SourceElement = SourceElement == null ? null : new XElement(SourceElement),
                SourceSide = SourceSide,
                Name = Name,
                Key = Key,
                Label = Label,
                Uid = Uid,
                IsMatched = IsMatched,
                Children = new ObservableCollection<IItemProjectTree>()
            };

            foreach (var child in Children)
            {
                copy.Children.Add(child.Copy());
            }

            return copy;
        }

        /// <summary>
        /// Writes the node as a BeldanorItemProjectTree element. Its attributes hold the kind as
        /// the enum name (for example "DataPoint"), the four strings with null written as empty,
        /// and matched as "true" or "false". A clone of the source element follows, then each
        /// non-null child's own Xml, giving a recursive tree. IsExpanded and SourceSide are not
        /// written.
        /// </summary>
        public XElement Xml()
        {
            var element = new XElement("BeldanorItemProjectTree",
                new XAttribute("kind", Kind),
                new XAttribute("name", Name ?? string.Empty),
                new XAttribute("key", Key ?? string.Empty),
                new XAttribute("label", Label ?? string.Empty),
                new XAttribute("uid", Uid ?? string.Empty),
                new XAttribute("matched", IsMatched));

            if (SourceElement != null)
            {
                // Cloned so that the stored source element does not become a child of this output
                // element.
                element.Add(new XElement(SourceElement));
            }

            if (Children != null)
            {
                foreach (var child in Children)
                {
                    if (child != null)
                    {
                        element.Add(child.Xml());
                    }
                }
            }

            return element;
        }

        /// <summary>
        /// Uses object.Equals, so setting the current value raises nothing and returns false.
        /// IsMatched relies on this return value to decide whether to announce its dependent
        /// properties. CallerMemberName supplies the calling property's name.
        /// </summary>
        private bool SetProperty<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(field, value))
            {
                return false;
            }

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool IsDataComponent()
        {
            // The comparison ignores case, so "Data" and "DATA" both count. A missing element or
            // attribute yields null, which matches nothing and gives false.
            return string.Equals(SourceElement?.Attribute("type")?.Value, "data", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsArticleComponent()
        {
            // Both "artikel" and "article" are accepted, ignoring case.
            var type = SourceElement?.Attribute("type")?.Value;
            return string.Equals(type, "artikel", StringComparison.OrdinalIgnoreCase)
                || string.Equals(type, "article", StringComparison.OrdinalIgnoreCase);
        }

        private bool IsAdditionalComponent()
        {
            // Both "annew" and "additional" are accepted, ignoring case.
            var type = SourceElement?.Attribute("type")?.Value;
            return string.Equals(type, "annew", StringComparison.OrdinalIgnoreCase)
                || string.Equals(type, "additional", StringComparison.OrdinalIgnoreCase);
        }

        private bool HasEquipmentData()
        {
            // With no SourceElement or no BeldanorData child, data is null, so both checks below
            // come out false.
            var data = SourceElement?.Element("BeldanorData");
            // Only direct children of the first BeldanorData element are checked.
            return data?.Element("BeldanorEndpointComponent") != null
                || data?.Element("BeldanorDataComponent") != null;
        }

        /// <summary>
        /// Returns the brush it was given after freezing it, so the call can be used inline in the
        /// static field initialisers above.
        /// </summary>
        private static SolidColorBrush Freeze(SolidColorBrush brush)
        {
            brush.Freeze();
            return brush;
        }
    }
}
