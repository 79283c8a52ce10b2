/*
 * Extension helpers that run delegates on the dispatcher owning a WPF or grid object, complete
 * tasks from timers or cancellations, and keep the UI thread processing messages while it waits.
 * All InvokeOrCallDirect overloads follow one pattern: the action goes synchronously to the
 * object's dispatcher, or runs inline on the calling thread when the object has none.
 * WaitWithPumping and both DoEvents methods push nested DispatcherFrames so that queued UI work
 * keeps running on the current thread. ExitFrame is the callback DoEvents queues to end its frame.
 */
namespace selsanex.NavObjectEditor.Class
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Threading;

    using Infragistics.Windows.DataPresenter;

    using selsanex.NavObjectEditor.UserControls;

    /// <summary>
    /// Contains utility methods for DispatcherObject
    /// </summary>
    public static class DispatcherHelper
    {
        /// <summary>
        /// Dispatcher.Invoke blocks until the action has run on the dispatcher's thread, so its
        /// effects are visible when this returns, and any exception from the action reaches the
        /// caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this ProgressBarEx pb, Action action)
        {
            if (pb.Dispatcher != null)
                pb.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this Window pb, Action action)
        {
            if (pb.Dispatcher != null)
                pb.Dispatcher.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Marks the source canceled only when the object is an OperationCanceledException,
        /// subclasses such as TaskCanceledException included, and then returns true. Any other
        /// object, null included, leaves the source alone and returns false. A true result does not
        /// show whether TrySetCanceled changed anything, because an already completed source stays
        /// as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool TrySetResultChecked<TResult>(this TaskCompletionSource<TResult> resultSetter, object exception)
        {
            if (exception is OperationCanceledException)
            {
                resultSetter.TrySetCanceled();
                return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Task DelayAsync(this object timerState, object callback, TimeSpan timeout)
        {
            var result = new TaskCompletionSource<object>();
            var action = callback as Action;
            Timer timer = null;

            // The timer starts stopped so that the timer variable is assigned before the callback
            // can run and dispose it. Change then arms a single shot, because a period of -1 ms
            // turns off repeating.
            timer = new Timer(state =>
            {
                timer.Dispose();
                // The task's result is timerState, which is the object the extension was called
                // on.
                result.TrySetResult(state);
            }, timerState, Timeout.Infinite, Timeout.Infinite);
            timer.Change(timeout, TimeSpan.FromMilliseconds(-1));

            // The timer completes the returned task, not this continuation, so the task can finish
            // before the callback runs. A callback that is not an Action is ignored.
            result.Task.ContinueWith(t =>
            {
                if (action != null)
                    action();
            }, TaskScheduler.Default);

            return result.Task;
        }

        /// <summary>
        /// Wait for the task to complete while the
        /// dispatcher keeps pumping a nested frame
        /// </summary>
        /// <param name="task">The task to wait on</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WaitWithPumping(this Task task)
        {
            if (task == null) throw new ArgumentNullException("task");

            var nestedFrame = new DispatcherFrame();
            // The continuation ends the nested frame when the task finishes, and PushFrame
            // processes UI messages until then. The Wait afterwards rethrows a fault or a
            // cancellation as an exception.
            task.ContinueWith(delegate { nestedFrame.Continue = false; }, TaskScheduler.Current);
            Dispatcher.PushFrame(nestedFrame);
            task.Wait();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this ToggleButton tb, Action action)
        {
            if (tb.Dispatcher != null)
                tb.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this Application pb, Action action)
        {
            if (pb.Dispatcher != null)
                pb.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this DataRecord record, Action action)
        {
            if (record.Dispatcher != null)
                record.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this Cell cell, Action action)
        {
            if (cell.Dispatcher != null)
                cell.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this StackPanel sp, Action action)
        {
            if (sp.Dispatcher != null)
                sp.Dispatcher.Invoke(action);
            else
                action();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InvokeOrCallDirect(this Control pb, Action action)
        {
            if (pb.Dispatcher != null)
                pb.Dispatcher.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Processes all UI messages currently in the message queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents()
        {
            // This synchronous Invoke at Background priority returns only after queued work of
            // higher priority has run. The frame below then pumps until ExitFrame, also queued at
            // Background, stops it.
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Background, new Action(delegate{}));

            // Create new nested message pump.
            DispatcherFrame nestedFrame = new DispatcherFrame();
            var exitFrameOp = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), nestedFrame);

            // Pump the nested message loop
            Dispatcher.PushFrame(nestedFrame);            

            // An aborted operation never ran ExitFrame, so the Wait is skipped for it.
            if(exitFrameOp.Status != DispatcherOperationStatus.Aborted)
            {
                exitFrameOp.Wait();                
            }
        }

        /// <summary>
        /// Processes all UI messages currently in the message queue.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static void DoEvents(Dispatcher dispatcher)
        {
            // When called from another thread, the work is marshaled synchronously at ContextIdle
            // priority and the caller blocks until DoEvents finishes on the dispatcher's own
            // thread. A null dispatcher throws NullReferenceException at this check.
            if (dispatcher.Thread != Thread.CurrentThread)
            {
                dispatcher.Invoke(((Action)(()=>DoEvents())), DispatcherPriority.ContextIdle);
                return;
            }

            DoEvents();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Object ExitFrame(Object state)
        {
            // Exit the nested message pump.
            ((DispatcherFrame)state).Continue = false;

            // The null return satisfies the DispatcherOperationCallback signature.
            return null;
        }
    }
}
