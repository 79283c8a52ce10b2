using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// An Adorner class that wraps a FrameworkElement
    /// and provides DragDrop adorning.
    /// </summary>
    public class FrameworkElementAdorner : Adorner
    {
        public FrameworkElementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        private void PositionChanged(object sender, SizeChangedEventArgs e)
        {
        }

        /// <summary>
        /// Plain auto-properties. Setting them raises no change notification and does not
        /// invalidate measure or arrange, so no new layout pass follows.
        /// </summary>
        public double PositionX { get; set; }
        public double PositionY { get; set; }

        protected override Size MeasureOverride(Size constraint)
        {
            return new Size();
        }

        private double AdornedElementWidth
        {
            get { return 0; }
        }

        private double AdornedElementHeight
        {
            get { return 0; }
        }

        private double DesiredWidth
        {
            get { return 0; }
        }

        private double DesiredHeight
        {
            get { return 0; }
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            return new Size();      
        }

        protected override int VisualChildrenCount { get { return 0; } }
        protected override Visual GetVisualChild(int index)
        {
            return null;
        }
        protected override System.Collections.IEnumerator LogicalChildren
        {
            get
            {
                return null;
            }
        }


        /// <summary>
        /// Disconnects the child element from the visual tree
        /// so that it may be reused later.
        /// </summary>
        public void DisconnectChild()
        {

        }

        /// <summary>
        /// Gets the adorned element.
        /// </summary>
        public FrameworkElement AdornedElement
        {
            get
            {
                return null;
            }
        }
    }
}
