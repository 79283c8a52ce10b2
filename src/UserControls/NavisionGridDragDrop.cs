namespace selsanex.NavObjectEditor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    using selsanex.NavObjectEditor.Class;
    using selsanex.NavObjectEditor.DragDropManager;
    using selsanex.NavObjectEditorLibrary.NavObjectClasses;

    /// <summary>
    /// Drag and drop between grids: the object list drags the selected objects, and takes the
    /// objects dragged from another grid, which it copies in.
    /// </summary>
    public partial class NavisionGrid : IDragSourceAdvisor, IDropTargetAdvisor
    {
        UIElement IDragSourceAdvisor.SourceUI { get; set; }

        UIElement IDropTargetAdvisor.TargetUI { get; set; }

        /// <summary>Whether the left button was last pressed on a row; a press on the scrollbar scrolls.</summary>
        private bool pressedOnRow;

        Type IDragSourceAdvisor.SearchedType
        {
            get { return typeof(NavObject); }
        }

        DragDropEffects IDragSourceAdvisor.SupportedEffects
        {
            get { return DragDropEffects.Copy; }
        }

        /// <summary>The selected objects, and this grid, so that it does not take its own objects.</summary>
        DataObject IDragSourceAdvisor.GetDataObject(UIElement draggedElt, bool tfs)
        {
            var data = new DataObject(typeof(List<NavObject>), GetSelectedNavObjects());
            data.SetData(typeof(NavisionGrid), this);
            return data;
        }

        /// <summary>A copy leaves the dragged objects as they are.</summary>
        void IDragSourceAdvisor.FinishDrag(UIElement draggedElt, DragDropEffects finalEffects)
        {
        }

        bool IDragSourceAdvisor.IsDraggable(UIElement dragElt)
        {
            return pressedOnRow && GetSelectedNavObjects().Count > 0;
        }

        bool IDropTargetAdvisor.IsValidDataObject(IDataObject obj)
        {
            return obj.GetDataPresent(typeof(List<NavObject>)) && obj.GetData(typeof(NavisionGrid)) != this;
        }

        /// <summary>Each dropped object goes to the object list, which copies them in (see RegisterDragDrop).</summary>
        void IDropTargetAdvisor.OnDropCompleted(IDataObject obj, Point dropPoint)
        {
            foreach (var navObject in (List<NavObject>)obj.GetData(typeof(List<NavObject>)))
                navisionGrid.Dropped(navObject);
            navisionGrid.Dropped(dropPoint);
        }

        UIElement IDropTargetAdvisor.GetVisualFeedback(IDataObject obj, UIElement draggedElement)
        {
            var count = ((List<NavObject>)obj.GetData(typeof(List<NavObject>))).Count;
            return new TextBlock { Text = "Copy " + count + " objects to " + NavisionGridName, Background = Brushes.LightYellow, Padding = new Thickness(4), HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center };
        }

        /// <summary>Makes the object list a drag source and a drop target whose dropped objects are copied in.</summary>
        private void RegisterDragDrop()
        {
            DragDropManager.SetDragSourceAdvisor(navisionGrid, this);
            DragDropManager.SetDropTargetAdvisor(navisionGrid, this);
            navisionGrid.PreviewMouseLeftButtonDown += (sender, e) => pressedOnRow = Ancestor.FindAncestor<DataGridRow>(VisualTreeHelper.HitTest(navisionGrid, e.GetPosition(navisionGrid))?.VisualHit) != null;
            navisionGrid.OnDrop += dropPoint => CopyNavObjects(new List<NavObject>(navisionGrid.DroppedNavObjects));
        }
    }
}
