// Stand-in for AvalonDock's LayoutContent and LayoutAnchorable: a titled piece of content shown
// as a tab of its pane; IsActive brings it to the front.
using System;
using System.Linq;

namespace AvalonDock.Layout
{
    public abstract class LayoutContent : LayoutElement
    {
        private string title;
        private object content;
        private string contentId;
        private bool isSelected;
        private bool isActive;

        public string Title
        {
            get => title;
            set { title = value; RaisePropertyChanged(nameof(Title)); }
        }

        public object Content
        {
            get => content;
            set { content = value; RaisePropertyChanged(nameof(Content)); }
        }

        /// <summary>
        /// The key a saved layout finds this content again by.
        /// </summary>
        public string ContentId
        {
            get => contentId;
            set { contentId = value; RaisePropertyChanged(nameof(ContentId)); }
        }

        /// <summary>
        /// Whether this is the shown tab of its pane.
        /// </summary>
        public bool IsSelected
        {
            get => isSelected;
            set
            {
                if (isSelected == value)
                {
                    return;
                }
                isSelected = value;
                if (!value)
                {
                    IsActive = false;
                }
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// The one content of the layout the user works in: setting it shows the content's tab
        /// and takes the activity from the content active before.
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            set
            {
                if (isActive == value)
                {
                    return;
                }
                isActive = value;
                if (value)
                {
                    var root = Root;
                    if (root != null)
                    {
                        foreach (var other in root.Descendents().OfType<LayoutContent>().Where(c => !ReferenceEquals(c, this)))
                        {
                            other.IsActive = false;
                        }
                    }
                    IsSelected = true;
                }
                RaisePropertyChanged(nameof(IsActive));
            }
        }
    }

    public class LayoutAnchorable : LayoutContent
    {
        /// <summary>
        /// Raised when the size or place of the anchorable's floating window changes. The stand-in
        /// docks every anchorable and has no floating windows, so it is not raised.
        /// </summary>
        public event EventHandler FloatingPropertiesUpdated;
    }
}
