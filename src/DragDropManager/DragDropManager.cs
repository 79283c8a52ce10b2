/*
 * Attached properties let any UIElement become a drag source or drop target by being given an
 * advisor. Setting a non-null advisor hands it the element and subscribes static handlers, and
 * setting null unsubscribes them. On the source side a left-button press records the element and
 * point, a mouse move past the system minimum drag distance runs DragDrop.DoDragDrop with the
 * advisor's data, and a release clears the pending press. On the target side DragOver picks the
 * offered effects, DragEnter shows the advisor's feedback as an adorner, and Drop removes it and
 * hands the data to the advisor. All drag state lives in static fields, so one drag is tracked at
 * a time across every element.
 */
namespace selsanex.NavObjectEditor.DragDropManager
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;

    using selsanex.NavObjectEditor.Class;

    public static class DragDropManager
    {
        /// <summary>
        /// Registered with a change callback so that assigning an advisor in XAML or code wires up
        /// the element's handlers; elements without one read null.
        /// </summary>
        public static readonly DependencyProperty DragSourceAdvisorProperty =
                                                      DependencyProperty.RegisterAttached(
                                                             "DragSourceAdvisor", typeof(IDragSourceAdvisor),
                                                             typeof(DragDropManager), new FrameworkPropertyMetadata(OnDragSourceAdvisorChanged));


        public static void SetDragSourceAdvisor(DependencyObject depObj, IDragSourceAdvisor advisor)
        {
            depObj.SetValue(DragSourceAdvisorProperty, advisor);
        }



        public static IDragSourceAdvisor GetDragSourceAdvisor(DependencyObject depObj)
        {
            // A null element yields a null advisor instead of throwing.
            if (depObj == null)
            {
                return default(IDragSourceAdvisor);
            }
            return (IDragSourceAdvisor)depObj.GetValue(DragSourceAdvisorProperty);
        }


        private static void OnDragSourceAdvisorChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            // Objects that are not UIElements are ignored: the advisor is not told of them and no
            // handlers are hooked.
            var elem = depObj as UIElement;

            if (elem == null)
                return;

            // The advisor learns its element here, before any mouse event on it can reach the
            // handlers.
            if (args.NewValue != null)
            {
                ((IDragSourceAdvisor)args.NewValue).SourceUI = elem;
                elem.PreviewMouseLeftButtonDown += DragSource_PreviewMouseLeftButtonDown;
                elem.PreviewMouseLeftButtonUp += DragSource_PreviewMouseLeftButtonUp;
                elem.PreviewMouseMove += DragSource_PreviewMouseMove;
            }
            else
            {
                // Removing a handler that was never added does nothing, so clearing an element
                // that had no advisor leaves it unchanged.
                elem.PreviewMouseLeftButtonDown -= DragSource_PreviewMouseLeftButtonDown;
                elem.PreviewMouseLeftButtonUp -= DragSource_PreviewMouseLeftButtonUp;
                elem.PreviewMouseMove -= DragSource_PreviewMouseMove;
            }
        }

        //---------------------------------------------------------------------------------------
        // DropTargetAdvisorProperty

        public static readonly DependencyProperty DropTargetAdvisorProperty =
                                                      DependencyProperty.RegisterAttached(
                                                             "DropTargetAdvisor", typeof(IDropTargetAdvisor),
                                                             typeof(DragDropManager), new FrameworkPropertyMetadata(OnDropTargetAdvisorChanged));


        public static void SetDropTargetAdvisor(DependencyObject depObj, IDropTargetAdvisor advisor)
        {
            depObj.SetValue(DropTargetAdvisorProperty, advisor);
        }



        public static IDropTargetAdvisor GetDropTargetAdvisor(DependencyObject depObj)
        {
            if (depObj == null)
            {
                return default(IDropTargetAdvisor);
            }
            return (IDropTargetAdvisor)depObj.GetValue(DropTargetAdvisorProperty);
        }



        private static void OnDropTargetAdvisorChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs args)
        {
            UIElement elem = depObj as UIElement;

            if (elem == null)
                return;

            if (args.NewValue != null)
            {
                ((IDropTargetAdvisor)args.NewValue).TargetUI = elem;

                // WPF raises the drag events below on this element only while AllowDrop is true.
                elem.AllowDrop = true;
                
                elem.DragEnter += DropTarget_DragEnter;
                elem.DragLeave += DropTarget_DragLeave;
                elem.DragOver += DropTarget_DragOver;
                elem.Drop += DropTarget_Drop;

            }
            else
            {
                elem.AllowDrop = false;
                elem.DragEnter -= DropTarget_DragEnter;
                elem.DragLeave -= DropTarget_DragLeave;
                elem.DragOver -= DropTarget_DragOver;
                elem.Drop -= DropTarget_Drop;
            }
        }
        //---------------------------------------------------------------------------------------
        // Drag and Drop
        static UIElement _dragScope = null;
        /// <summary>
        /// _dragInProgress is true while a drag runs; _canInitiateDrag is set by a left-button press
        /// and cleared by the release or when the drag starts.
        /// </summary>
        static bool _dragInProgress = false;
        static bool _canInitiateDrag = false;
        /// <summary>
        /// The press point relative to the pressed element, compared with later mouse positions in
        /// checkForDrag.
        /// </summary>
        static Point _dragStartPoint;
        /// <summary>The drop target's feedback, shown over it while a drag it takes is over it.</summary>
        static FrameworkElementAdorner _feedbackAdorner = null;

        private static void DragSource_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Exceptions thrown while checking for or running the drag are caught here and go no
            // further than this mouse handler.
            try
            {
                UIElement uie = sender as UIElement;
                IDragSourceAdvisor advisor = GetDragSourceAdvisor(uie);
                invokeDragSource(uie, advisor);
            }
            catch (System.Exception ex)
            {
            }
        }


        private static void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs args)
        {
            // If the sender is not a UIElement, only the scope is taken from the element under the
            // mouse and the press cannot start a drag.
            initDrag(sender as UIElement);
        }



        private static void DragSource_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs args)
        {
            // A release before the mouse has moved far enough cancels the pending drag.
            stompDrag();
        }


        /// <summary>
        /// Over a target that takes the data, the target's visual feedback is shown over it in its
        /// adorner layer (not hit-testable, so the drag stays over the target).
        /// </summary>
        private static void DropTarget_DragEnter(object sender, DragEventArgs args)
        {
            // Runs the DragOver logic first so Effects already says whether this target takes the
            // data.
            DropTarget_DragOver(sender, args);
            // Feedback is skipped for refused data and when an adorner already exists, so repeated
            // DragEnter events do not stack adorners.
            if (args.Effects == DragDropEffects.None || _feedbackAdorner != null)
                return;
            // The advisor gets the drag scope, the element the press was recorded on, which is
            // null when no press is recorded.
            var feedback = (FrameworkElement)GetDropTargetAdvisor((UIElement)sender).GetVisualFeedback(args.Data, getDragScope());
            _feedbackAdorner = new FrameworkElementAdorner(feedback, (FrameworkElement)sender) { IsHitTestVisible = false };
            AdornerLayer.GetAdornerLayer((UIElement)sender).Add(_feedbackAdorner);
        }


        private static void DropTarget_DragLeave(object sender, DragEventArgs e)
        {
            // Nothing to remove when the data was refused or the adorner is already gone.
            if (_feedbackAdorner == null)
                return;
            AdornerLayer.GetAdornerLayer(_feedbackAdorner.AdornedElement).Remove(_feedbackAdorner);
            _feedbackAdorner.DisconnectChild();
            // Cleared so the next accepted DragEnter builds a fresh adorner.
            _feedbackAdorner = null;
         }


        /// <summary>
        /// The drag offers the effects the source allows where the target takes the data, none
        /// elsewhere.
        /// </summary>
        private static void DropTarget_DragOver(object sender, DragEventArgs args)
        {
            // For example, if the source allows Copy and Move and the target takes the data, both
            // are offered; if it refuses, the cursor shows no drop.
            args.Effects = GetDropTargetAdvisor((UIElement)sender).IsValidDataObject(args.Data) ? args.AllowedEffects : DragDropEffects.None;
            // Marking it handled stops parent elements from changing Effects as the event bubbles.
            args.Handled = true;
        }


        private static void DropTarget_Drop(object sender, DragEventArgs e)
        {
            // Feedback is removed before the drop is handed on, whether or not the data is taken.
            DropTarget_DragLeave(sender, e);
            // Validity is checked again because Drop does not read the Effects chosen in DragOver.
            if (GetDropTargetAdvisor((UIElement)sender).IsValidDataObject(e.Data))
                invokeDropCompleted((UIElement)sender, e);
            e.Handled = true;
        }

        // Method to check whether a drag needs to be started.
        static bool checkForDrag(Point ptMouse)
        {
            // A drag can start only from a press that has not started one yet.
            if (_dragInProgress || !_canInitiateDrag)
                return false;

            // If both minimums were 4, a press at (10,10) and a mouse at (12,13) give a delta of
            // (-2,-3), both below, so no drag; moving to (15,10) gives 5 in X and starts it.
            Vector ptDelta = _dragStartPoint - ptMouse;
            // Passing the minimum on either axis is enough; the drag waits only while both axes
            // stay below it.
            if (Math.Abs(ptDelta.X) < SystemParameters.MinimumHorizontalDragDistance &&
                Math.Abs(ptDelta.Y) < SystemParameters.MinimumVerticalDragDistance)
                return false;

            // Once the drag starts, this press can no longer initiate a new drag.
            _canInitiateDrag = false;

            return true;
        }


        static void initDrag(UIElement depObj)
        {
            // sender was not a UIElement, so no start point is recorded and _canInitiateDrag stays
            // as it was.
            if (depObj == null)
            {
                _dragScope = Mouse.DirectlyOver as UIElement;
            }
            else
            {
                _dragScope = depObj;
                // Taken relative to the element so it matches the Mouse.GetPosition calls on the
                // same element in the move handler.
                _dragStartPoint = Mouse.GetPosition(_dragScope);
                _canInitiateDrag = true;
            }
        }


        static void stompDrag()
        {
            // _dragInProgress is left alone; only invokeDragSource resets it once DoDragDrop
            // returns.
            _dragScope = null;
            _canInitiateDrag = false;
        }

        private static UIElement getDragScope()
        {
            return _dragScope;
        }

        /// <summary>
        /// Once the mouse has moved far enough from the press, drags the advisor's data object with
        /// its effects; the advisor finishes the drag with the effect the target chose.
        /// </summary>
        private static bool invokeDragSource(UIElement uie, IDragSourceAdvisor advisor)
        {
            // checkForDrag runs before IsDraggable, so if the advisor declines, this press can no
            // longer start a drag because checkForDrag already cleared it.
            if (!checkForDrag(Mouse.GetPosition(uie)) || !advisor.IsDraggable(uie))
                return false;
            _dragInProgress = true;
            // DoDragDrop blocks until the drop or cancel, so _dragInProgress stays true for the
            // whole drag and further moves cannot start a second one.
            var finalEffects = DragDrop.DoDragDrop(uie, advisor.GetDataObject(uie, false), advisor.SupportedEffects);
            _dragInProgress = false;
            // FinishDrag gets the effect the target settled on, which is None when the drag was
            // cancelled or refused.
            advisor.FinishDrag(uie, finalEffects);
            return true;
        }

        /// <summary>Hands the dropped data and the drop point on the target to the target's advisor.</summary>
        private static void invokeDropCompleted(UIElement target, DragEventArgs e)
        {
            // The drop point is measured relative to the target element.
            GetDropTargetAdvisor(target).OnDropCompleted(e.Data, e.GetPosition(target));
        }
    }
}
