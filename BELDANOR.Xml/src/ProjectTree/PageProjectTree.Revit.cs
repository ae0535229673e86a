using System.Collections.ObjectModel;
using System.Windows;
using System.Xml.Linq;

namespace BELDANOR.Xml.ProjectTree
{
    /// <summary>
    /// The part of PageProjectTree that works with the Revit document: the API it is opened with and
    /// the components it reads through it.
    /// </summary>
    public partial class PageProjectTree
    {
        private readonly IRevitProjectTreeApi revitApi;

        /// <summary>
        /// The components of the Revit document, as read through the API.
        /// </summary>
        public ObservableCollection<IItemProjectTree> ProjectItems { get; } = [];

        public PageProjectTree(IRevitProjectTreeApi revitApi)
        {
            this.revitApi = revitApi;
            InitializeComponent();
            DataContext = this;
            Loaded += async (_, _) => await LoadComponentsAsync();
        }

        /// <summary>
        /// The API waits until Revit ran the call, so it is called off the UI thread.
        /// </summary>
        private async Task LoadComponentsAsync()
        {
            try
            {
                var components = await Task.Run(() => revitApi.ReadComponents());
                ProjectItems.Clear();
                foreach (var component in components)
                {
                    var item = ComponentItem(component, BeldanorProjectTreeItemKind.Component);
                    foreach (var child in component.Elements())
                    {
                        if (ChildKinds.TryGetValue(child.Name.LocalName, out var kind))
                        {
                            item.Children.Add(ComponentItem(child, kind));
                        }
                    }

                    ProjectItems.Add(item);
                }
            }
            catch (Exception ex)
            {
                DebugDialog.innerText.Text = ex.Message;
                DebugDialog.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// A component's child elements that become its children in the tree, with their kinds; an
        /// article child is what may be dropped onto the template tree.
        /// </summary>
        private static readonly Dictionary<string, BeldanorProjectTreeItemKind> ChildKinds = new()
        {
            ["dpt"] = BeldanorProjectTreeItemKind.DataPoint,
            ["wir"] = BeldanorProjectTreeItemKind.Wire,
            ["art"] = BeldanorProjectTreeItemKind.Article,
            ["add"] = BeldanorProjectTreeItemKind.Additional
        };

        private static BeldanorProjectTreeItem ComponentItem(XElement element, BeldanorProjectTreeItemKind kind) => new()
        {
            Kind = kind,
            SourceElement = element,
            Name = (string)element.Attribute("nam"),
            Key = (string)element.Attribute("g.ky"),
            Label = (string)element.Attribute("g.lb"),
            Uid = (string)element.Attribute("uid")
        };

        private sealed partial class LoopReferenceContext
        {
            private readonly Dictionary<MatchedComponent, List<XElement>> preparedElements = [];

            private List<XElement> GetOrCreatePreparedElements(MatchedComponent matchedComponent)
            {
                if (!preparedElements.TryGetValue(matchedComponent, out var elements))
                {
                    elements = [];
                    preparedElements[matchedComponent] = elements;
                }

                return elements;
            }

            private static void InsertPreparedReferenceElements(List<XElement> target, List<XElement> elements)
                => target.AddRange(elements);
        }
    }
}
