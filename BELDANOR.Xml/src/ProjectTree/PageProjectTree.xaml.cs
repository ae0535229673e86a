/*
 * Code-behind for the page that shows the template tree and takes drops from the project tree.
 * TemplateItems starts with one expanded group holding two templates. DragOver allows a copy only
 * for Article-kind project items. Drop then stores a new TemplateTreeItem, whose Article is taken
 * from the dropped item's Name, in SelectedTemplateItem and shows a debug message. Private records
 * and LoopReferenceContext hold component matches, data points, wires and prepared XML elements
 * for each matched component.
 */
using System.Collections.ObjectModel;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

using BELDANOR.DragDrop;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace BELDANOR.Xml.ProjectTree {
    /// <summary>
    /// Interaction logic for PageProjectTree.xaml
    /// </summary>
    public partial class PageProjectTree : System.Windows.Controls.Page, System.ComponentModel.INotifyPropertyChanged, BELDANOR.DragDrop.IDropTarget {
        public const string BuildVersion = "BELDANOR XML 2026-09-20.001";

        /// <summary>
        /// The property is get-only, so bindings always see this one collection instance and follow
        /// changes to its contents.
        /// </summary>
        public ObservableCollection<IItemProjectTree> TemplateItems { get; } = [
            new TemplateTreeItem {
                Name = "Шаблоны TemplateComponent",
                Kind = TemplateTreeItemKind.Group,
                IsExpanded = true,
                Children = [
                    new TemplateTreeItem {
                        Name = "ВформированиеСимволаВыключателя",
                        XmlTemplate = "BreakerTemplate.xml",
                        Article = "Выключатель|Выкл|ДугогашениеБВ"
                    },
                    new TemplateTreeItem {
                        Name = "ВформированиеСимволаРазъединителя",
                        XmlTemplate = "DisconnectorTemplate.xml",
                        Article = "Разъединитель|Разъед"
                    }
                ]
            }
        ];

        /// <summary>
        /// On this moment sotred to copy
        /// </summary>
        public TemplateTreeItem? SelectedTemplateItem {
            get => field;
            set {

                // Reference equality means assigning a different item with identical values still
                // raises the change.
                if (ReferenceEquals(field, value))
                    return;

                field = value;
                // CallerMemberName fills in "SelectedTemplateItem" as the property name.
                OnPropertyChanged();
            }
        }

        /// INotifyPropertyChanged
        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// As a record it compares by value: XElement and TemplateTreeItem compare by reference and
        /// Article compares as a string.
        /// </summary>
        private sealed record MatchedComponent(XElement Component, TemplateTreeItem Template, string Article);

        private sealed record ComponentDatapoint(
            string Key,
            string Label,
            string Input,
            string Signal,
            string Unit,
            string Scale,
            string Uid,
            string Mark);

        private sealed record ComponentWire(
            string Key,
            string Counter,
            string Function,
            string Type,
            string Gauge,
            string Voltage,
            string Current,
            string Power,
            string Mark);

        private sealed partial class LoopReferenceContext {
            /// <summary>
            /// The elements are inserted into the list kept for this match, which is created on
            /// first use.
            /// </summary>
            public void AddPreparedElements(MatchedComponent matchedComponent, List<XElement> elements) {
                List<XElement> target = GetOrCreatePreparedElements(matchedComponent);
                InsertPreparedReferenceElements(target, elements);
            }

            public IReadOnlyList<XElement> GetPreparedElements(MatchedComponent matchedComponent)
                => [.. GetOrCreatePreparedElements(matchedComponent)];
        }

        void IDropTarget.DragOver(IDropInfo dropInfo) {
            // Any source that is not a BeldanorProjectTreeItem, or is an item of another kind,
            // gets DragDropEffects.None.
            var item = dropInfo.Source as BeldanorProjectTreeItem;

            bool isTemplate = item != null && item.Kind == BeldanorProjectTreeItemKind.Article;
            dropInfo.Effects = isTemplate ? DragDropEffects.Copy : DragDropEffects.None;
        }

        void IDropTarget.Drop(IDropInfo dropInfo) {

            // Drop reads DragInfo.SourceItem; any other type ends the drop with no change.
            if (!(dropInfo.DragInfo.SourceItem is BeldanorProjectTreeItem item))
                return;

            if (item.Kind == BeldanorProjectTreeItemKind.Article) {
                // Only Article is set, so the rest of the new item keeps its defaults: Kind is
                // Group, Name is "No name" and SheetName is "DIAGRAM".
                SelectedTemplateItem = new TemplateTreeItem
                {
                    Article = item.Name
                };
                DebugDialog.innerText.Text = $"Stored template item to copy: {SelectedTemplateItem.Article}";
                DebugDialog.Visibility = Visibility.Visible;
            }
        }

        private sealed class NaturalStringComparer : System.Collections.Generic.IComparer<string> {
            /// <summary>
            /// string.Compare here is culture-sensitive and case-sensitive, and a null string sorts
            /// before any non-null one.
            /// </summary>
            public int Compare(string left, string right) => string.Compare(left, right);
        }

        /// INotifyPropertyChanged
        private void OnPropertyChanged([CallerMemberName] string? name = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}
