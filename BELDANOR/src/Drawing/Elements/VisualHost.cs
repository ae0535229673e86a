/*
 * Hosts a list of WPF visuals in one UIElement; the collection, parented to this host, attaches
 * them, and the overrides let rendering and hit testing reach them.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class VisualHost : UIElement
    {
        public VisualCollection Children { get; set; }
        public List<Guid> ChildrenUids { get; set; }

        public VisualHost()
        {
            // Parenting the collection to this host adds and removes visuals as its children.
            Children = new VisualCollection(this);
            ChildrenUids = new List<Guid>();
        }

        protected override int VisualChildrenCount => Children.Count;

        protected override Visual GetVisualChild(int index)
        {
            if (index < 0 || index >= Children.Count)
            {
                throw new ArgumentOutOfRangeException();
            }
            return Children[index];
        }
        public int Count => this.VisualChildrenCount;
        public Visual this[int index] => this.GetVisualChild(index);

        /// <summary>
        /// As a hit-test callback, this ends the test at the first hit.
        /// </summary>
        public HitTestResultBehavior myEnterCallback(HitTestResult result)
        {
            return HitTestResultBehavior.Stop;
        }
    }
}
