/*
 * Hosts at most one WPF visual; setting Visual detaches the old child before attaching the new
 * one, and null leaves none.
 */
using System.Windows;
using System.Windows.Media;

namespace BELDANOR.Drawing.Elements
{
    public class VisualHostSingel : UIElement
    {
        private Visual _visual;

        public Visual Visual
        {
            get => _visual;
            set
            {
                if (_visual is not null) RemoveVisualChild(_visual);
                _visual = value;
                if (_visual is not null) AddVisualChild(_visual);
            }
        }
        protected override int VisualChildrenCount => Visual is not null ? 1 : 0;

        /// <summary>
        /// The index is ignored, since the count is at most one.
        /// </summary>
        protected override Visual GetVisualChild(int index) => Visual;
    }
}
