// Stand-in for AvalonDock's layout model: the tree of panels, panes and contents that a
// DockingManager shows. Every change to the tree makes the manager build its view again.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace AvalonDock.Layout
{
    public abstract class LayoutElement : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public LayoutElement Parent { get; internal set; }

        /// <summary>
        /// The root the element hangs in, or null while it hangs in none.
        /// </summary>
        public LayoutRoot Root
        {
            get
            {
                var element = this;
                while (element.Parent != null)
                {
                    element = element.Parent;
                }
                return element as LayoutRoot;
            }
        }

        internal virtual IEnumerable<LayoutElement> ChildElements => Enumerable.Empty<LayoutElement>();

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Tells the manager showing this tree that the tree changed.
        /// </summary>
        internal void RaiseLayoutChanged()
        {
            Root?.Manager?.BuildView();
        }
    }

    /// <summary>
    /// An element with children; adding or removing a child sets its Parent.
    /// </summary>
    public abstract class LayoutGroup<T> : LayoutElement where T : LayoutElement
    {
        protected LayoutGroup()
        {
            Children.CollectionChanged += Children_CollectionChanged;
        }

        public ObservableCollection<T> Children { get; } = new ObservableCollection<T>();

        internal override IEnumerable<LayoutElement> ChildElements => Children;

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (T child in e.OldItems)
                {
                    if (ReferenceEquals(child.Parent, this))
                    {
                        child.Parent = null;
                    }
                }
            }
            if (e.NewItems != null)
            {
                foreach (T child in e.NewItems)
                {
                    if (child.Parent is LayoutGroup<T> previous && !ReferenceEquals(previous, this))
                    {
                        previous.Children.Remove(child);
                    }
                    child.Parent = this;
                }
            }
            RaiseLayoutChanged();
        }
    }

    public static class LayoutElementExtensions
    {
        /// <summary>
        /// Every element below the given one, depth first.
        /// </summary>
        public static IEnumerable<LayoutElement> Descendents(this LayoutElement element)
        {
            foreach (var child in element.ChildElements)
            {
                yield return child;
                foreach (var descendent in child.Descendents())
                {
                    yield return descendent;
                }
            }
        }
    }
}
