/*
 * Wraps an optional FrameworkElement as the single visual and logical child of an adorner and lays
 * it out over the adorned element. The two-argument constructor attaches the child and subscribes
 * to the adorned element's SizeChanged event, so each resize re-runs layout and the child follows
 * the new size. DisconnectChild undoes both the attachment and that subscription. Measuring asks
 * the child for its desired size, and arranging places it by its own alignments plus the PositionX
 * and PositionY offsets.
 */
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
        /// <summary>
        /// The element shown over the adorned element; null for an adorner without one.
        /// </summary>
        private FrameworkElement child;

        /// <summary>
        /// Builds an adorner with no child, so it measures to an empty size and reports no visual
        /// child.
        /// </summary>
        public FrameworkElementAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
        }

        public FrameworkElementAdorner(FrameworkElement adornerChildElement, FrameworkElement adornedElement)
            : base(adornedElement)
        {
            child = adornerChildElement;
            // The child must join both trees; VisualChildrenCount, GetVisualChild and
            // LogicalChildren below report it back to WPF.
            AddLogicalChild(child);
            AddVisualChild(child);
            // This handler stays attached until DisconnectChild removes it.
            adornedElement.SizeChanged += PositionChanged;
        }

        private void PositionChanged(object sender, SizeChangedEventArgs e)
        {
            // Invalidating measure makes WPF run measure and arrange again, so Stretch and
            // centered children track the new ActualWidth and ActualHeight.
            InvalidateMeasure();
        }

        /// <summary>
        /// Offsets added to the aligned position during arrange; setting them does not itself
        /// invalidate layout.
        /// </summary>
        public double PositionX { get; set; }
        public double PositionY { get; set; }

        protected override Size MeasureOverride(Size constraint)
        {
            if (child == null)
                return new Size();
            child.Measure(constraint);
            return child.DesiredSize;
        }

        private double AdornedElementWidth
        {
            get { return AdornedElement.ActualWidth; }
        }

        private double AdornedElementHeight
        {
            get { return AdornedElement.ActualHeight; }
        }

        /// <summary>
        /// Reads DesiredSize, so it is only meaningful once the child exists and has been measured.
        /// </summary>
        private double DesiredWidth
        {
            get { return child.DesiredSize.Width; }
        }

        private double DesiredHeight
        {
            get { return child.DesiredSize.Height; }
        }

        /// <summary>
        /// Places the child inside the adorned element by its own alignments, moved by PositionX and
        /// PositionY; Stretch fills the adorned element's width or height.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            if (child == null)
                return finalSize;
            // Stretch takes the adorned element's actual size; every other alignment keeps the
            // child's desired size.
            double width = child.HorizontalAlignment == HorizontalAlignment.Stretch ? AdornedElementWidth : DesiredWidth;
            double height = child.VerticalAlignment == VerticalAlignment.Stretch ? AdornedElementHeight : DesiredHeight;
            double x = PositionX;
            double y = PositionY;
            // Example: adorned width 200, desired width 50, PositionX 10: Center gives x = 10 + 75
            // = 85, Right gives 10 + 150 = 160, Left and Stretch keep 10.
            if (child.HorizontalAlignment == HorizontalAlignment.Center)
                x += (AdornedElementWidth - width) / 2;
            else if (child.HorizontalAlignment == HorizontalAlignment.Right)
                x += AdornedElementWidth - width;
            // The vertical rule matches the horizontal one: Top and Stretch leave y at PositionY,
            // Center adds half the spare height, Bottom adds all of it.
            if (child.VerticalAlignment == VerticalAlignment.Center)
                y += (AdornedElementHeight - height) / 2;
            else if (child.VerticalAlignment == VerticalAlignment.Bottom)
                y += AdornedElementHeight - height;
            child.Arrange(new Rect(x, y, width, height));
            return finalSize;
        }

        /// <summary>
        /// The count is 0 or 1, so WPF asks GetVisualChild only for index 0, and only when a child
        /// exists.
        /// </summary>
        protected override int VisualChildrenCount { get { return child == null ? 0 : 1; } }
        protected override Visual GetVisualChild(int index)
        {
            return child;
        }
        protected override System.Collections.IEnumerator LogicalChildren
        {
            get
            {
                return (child == null ? new FrameworkElement[0] : new[] { child }).GetEnumerator();
            }
        }


        /// <summary>
        /// Disconnects the child element from the visual tree
        /// so that it may be reused later.
        /// </summary>
        public void DisconnectChild()
        {
            RemoveLogicalChild(child);
            RemoveVisualChild(child);
            // Dropping the subscription means a detached adorner no longer remeasures when the
            // adorned element resizes.
            AdornedElement.SizeChanged -= PositionChanged;
        }

        /// <summary>
        /// Gets the adorned element.
        /// </summary>
        public new FrameworkElement AdornedElement
        {
            get
            {
                // Hides the base UIElement property so the width and height helpers above can read
                // ActualWidth and ActualHeight.
                return (FrameworkElement)base.AdornedElement;
            }
        }
    }
}
