// Stand-in for AvalonDock's XmlLayoutSerializer: writes the arrangement of a DockingManager's
// layout (panels, panes, anchorables with ContentId, Title and selection) as XML and builds it
// again from such XML. A content whose ContentId is in the current layout keeps its object (with
// its Content); every content is offered to LayoutSerializationCallback to set its Content.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Xml.Linq;

namespace AvalonDock.Layout.Serialization
{
    public class XmlLayoutSerializer
    {
        public XmlLayoutSerializer(DockingManager manager)
        {
            Manager = manager;
        }

        public DockingManager Manager { get; }

        public event EventHandler<LayoutSerializationCallbackEventArgs> LayoutSerializationCallback;

        public void Serialize(TextWriter writer)
        {
            var root = new XElement(nameof(LayoutRoot));
            if (Manager.Layout?.RootPanel != null)
            {
                root.Add(Write(Manager.Layout.RootPanel));
            }
            new XDocument(root).Save(writer);
        }

        public void Deserialize(TextReader reader)
        {
            var document = XDocument.Load(reader);
            var current = Manager.Layout != null
                ? Manager.Layout.Descendents().OfType<LayoutContent>().Where(c => c.ContentId != null).ToList()
                : new List<LayoutContent>();

            var rootPanel = document.Root?.Element(nameof(LayoutPanel)) is XElement panelElement
                ? (LayoutPanel)Read(panelElement, current)
                : null;

            foreach (var content in rootPanel != null ? rootPanel.Descendents().OfType<LayoutContent>().ToList() : new List<LayoutContent>())
            {
                var args = new LayoutSerializationCallbackEventArgs(content, content.Content);
                LayoutSerializationCallback?.Invoke(this, args);
                content.Content = args.Content;
            }

            Manager.Layout = new LayoutRoot { RootPanel = rootPanel };
        }

        private static XElement Write(LayoutElement element)
        {
            switch (element)
            {
                case LayoutPanel panel:
                    return new XElement(nameof(LayoutPanel), new XAttribute(nameof(LayoutPanel.Orientation), panel.Orientation), panel.Children.Select(Write));
                case LayoutAnchorablePane pane:
                    return new XElement(nameof(LayoutAnchorablePane), pane.Children.Select(Write));
                case LayoutContent content:
                    var contentElement = new XElement(element.GetType().Name,
                        new XAttribute(nameof(LayoutContent.IsSelected), content.IsSelected));
                    if (content.ContentId != null)
                    {
                        contentElement.Add(new XAttribute(nameof(LayoutContent.ContentId), content.ContentId));
                    }
                    if (content.Title != null)
                    {
                        contentElement.Add(new XAttribute(nameof(LayoutContent.Title), content.Title));
                    }
                    return contentElement;
                default:
                    throw new InvalidOperationException($"{element.GetType().Name} cannot be written in a layout.");
            }
        }

        private static LayoutElement Read(XElement element, List<LayoutContent> current)
        {
            switch (element.Name.LocalName)
            {
                case nameof(LayoutPanel):
                    var panel = new LayoutPanel { Orientation = Enum.TryParse((string)element.Attribute(nameof(LayoutPanel.Orientation)), out Orientation orientation) ? orientation : Orientation.Horizontal };
                    foreach (var child in element.Elements())
                    {
                        panel.Children.Add(Read(child, current));
                    }
                    return panel;
                case nameof(LayoutAnchorablePane):
                    var pane = new LayoutAnchorablePane();
                    foreach (var child in element.Elements())
                    {
                        if (Read(child, current) is LayoutAnchorable anchorable)
                        {
                            pane.Children.Add(anchorable);
                        }
                    }
                    return pane;
                case nameof(LayoutAnchorable):
                    string contentId = (string)element.Attribute(nameof(LayoutContent.ContentId));
                    var content = current.OfType<LayoutAnchorable>().FirstOrDefault(c => contentId != null && c.ContentId == contentId)
                        ?? new LayoutAnchorable { ContentId = contentId, Title = (string)element.Attribute(nameof(LayoutContent.Title)) };
                    content.IsSelected = (bool?)element.Attribute(nameof(LayoutContent.IsSelected)) ?? false;
                    return content;
                default:
                    throw new InvalidDataException($"A layout holds no {element.Name.LocalName}.");
            }
        }
    }

    public class LayoutSerializationCallbackEventArgs : EventArgs
    {
        public LayoutSerializationCallbackEventArgs(LayoutContent model, object previousContent)
        {
            Model = model;
            Content = previousContent;
        }

        /// <summary>
        /// The content built from the saved layout.
        /// </summary>
        public LayoutContent Model { get; }

        /// <summary>
        /// What the content is to show; the callback sets it.
        /// </summary>
        public object Content { get; set; }
    }
}
