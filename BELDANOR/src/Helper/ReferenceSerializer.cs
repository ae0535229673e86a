using BELDANOR.Drawing;
using BELDANOR.Drawing.Elements;
using BELDANOR.References;
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace BELDANOR.Helper
{
    /// <summary>
    /// Text of a linked text field of the Designer's elements. The link names are those that
    /// CustomTextLinkEditor offers: page and project fields are read from the page's
    /// PageReference, Component* from the linked component (the element the text belongs to, or
    /// the component whose uid is the link value), Loop* from the loop element, with
    /// "Loop.Product[0].ProductName" style paths into its products and ports. A link that names
    /// nothing there gives an empty text.
    /// </summary>
    public static class ReferenceSerializer
    {
        public static string ReferencePageSerializer(string textlink, string linkvalue, Designer designer, IElement element)
        {
            if (string.IsNullOrEmpty(textlink))
            {
                return string.Empty;
            }

            switch (textlink)
            {
                case "Date": return DateTime.Now.ToString("d");
                case "Time": return DateTime.Now.ToString("t");
                case "DateTime": return DateTime.Now.ToString("d") + " " + DateTime.Now.ToString("t");
                case "TimeDate": return DateTime.Now.ToString("t") + " " + DateTime.Now.ToString("d");
            }

            PageReference page = designer?.PageReference;

            if (textlink.StartsWith("Component"))
            {
                RefComponent component = GetComponent(designer, element, linkvalue);
                if (component == null)
                {
                    return string.Empty;
                }
                if (textlink == "ComponentKeyCounter")
                {
                    return component.ComponentKey + component.ComponentCounter;
                }
                return Read(component, textlink);
            }

            if (textlink.StartsWith("Loop"))
            {
                if (element == null)
                {
                    return string.Empty;
                }
                if (textlink == "LoopKeyCounter")
                {
                    return Read(element, "LoopKey") + Read(element, "LoopCounter");
                }
                if (textlink.StartsWith("Loop."))
                {
                    return ReadPath(element, textlink.Substring(5));
                }
                return Read(element, textlink);
            }

            if (page != null)
            {
                switch (textlink)
                {
                    case "PagePagePages": return page.PagePage + "/" + page.PagePages;
                    case "SystemPagePages": return page.SystemPage + "/" + page.SystemPages;
                }
                if (page.GetType().GetProperty(textlink) != null)
                {
                    return Read(page, textlink);
                }
            }

            return element == null ? string.Empty : Read(element, textlink);
        }

        private static RefComponent GetComponent(Designer designer, IElement element, string linkvalue)
        {
            if (element != null)
            {
                RefComponent linked = designer?.ComponentProjectReference.FirstOrDefault(c => c.ComponentUid == element.Uid);
                if (linked != null)
                {
                    return linked;
                }
                if (element is xComponent component)
                {
                    return component.GetRefComponent();
                }
            }
            if (designer != null && !string.IsNullOrEmpty(linkvalue))
            {
                return designer.ComponentProjectReference.FirstOrDefault(c => c.ComponentUid.ToString() == linkvalue);
            }
            return null;
        }

        private static string Read(object source, string property)
        {
            object value = source?.GetType().GetProperty(property, BindingFlags.Public | BindingFlags.Instance)?.GetValue(source);
            return value?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Follows a path like "Product[0].ProductName": an indexed part names a list of the loop
        /// (LoopProducts, LoopPorts); an index past the end gives an empty text.
        /// </summary>
        private static string ReadPath(object source, string path)
        {
            object current = source;
            foreach (string part in path.Split('.'))
            {
                if (current == null)
                {
                    return string.Empty;
                }
                int bracket = part.IndexOf('[');
                if (bracket < 0)
                {
                    current = current.GetType().GetProperty(part)?.GetValue(current);
                    continue;
                }
                string name = part.Substring(0, bracket);
                int index = int.Parse(part.Substring(bracket + 1, part.IndexOf(']') - bracket - 1));
                PropertyInfo list = current.GetType().GetProperty("Loop" + name + "s") ?? current.GetType().GetProperty(name + "s") ?? current.GetType().GetProperty(name);
                IList items = list?.GetValue(current) as IList;
                current = items != null && index < items.Count ? items[index] : null;
            }
            return current?.ToString() ?? string.Empty;
        }
    }
}
