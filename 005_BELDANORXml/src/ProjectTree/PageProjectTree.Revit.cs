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
                    ProjectItems.Add(new BeldanorProjectTreeItem
                    {
                        Kind = BeldanorProjectTreeItemKind.Component,
                        SourceElement = component,
                        Name = (string)component.Attribute("nam"),
                        Key = (string)component.Attribute("g.ky"),
                        Label = (string)component.Attribute("g.lb"),
                        Uid = (string)component.Attribute("uid")
                    });
                }
            }
            catch (Exception ex)
            {
                DebugDialog.innerText.Text = ex.Message;
                DebugDialog.Visibility = Visibility.Visible;
            }
        }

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
