/*
 * Declares what a drop target supplies: its target element, a check on incoming data, handling of
 * a completed drop at a point, and a feedback element for the dragged item.
 */
using System.Windows;

namespace selsanex.NavObjectEditor.DragDropManager
{
    public interface IDropTargetAdvisor
    {
        UIElement TargetUI { get; set; }

        bool IsValidDataObject(IDataObject obj);

        void OnDropCompleted(IDataObject obj, Point dropPoint);

        UIElement GetVisualFeedback(IDataObject obj, UIElement draggedElement);
    }
}
