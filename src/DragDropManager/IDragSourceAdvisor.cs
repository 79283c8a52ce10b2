/*
 * Declares what a drag source supplies: its source element, a searched type, the allowed effects,
 * the data object for a dragged element, a check on draggability, and a FinishDrag hook that
 * receives the final effects.
 */
using System;
using System.Windows;

namespace selsanex.NavObjectEditor.DragDropManager
{
    public interface IDragSourceAdvisor
    {
        UIElement SourceUI { get; set; }

        Type SearchedType { get; }

        DragDropEffects SupportedEffects { get; }

        DataObject GetDataObject(UIElement draggedElt, bool tfs);

        void FinishDrag(UIElement draggedElt, DragDropEffects finalEffects);

        bool IsDraggable(UIElement dragElt);
    }
}
