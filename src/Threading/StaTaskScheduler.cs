/*
 * Runs tasks on a fixed set of background STA threads, each pulling from one shared blocking
 * queue. QueueTask feeds the queue, inline runs happen only on STA callers, and Dispose drains the
 * queue before the threads end.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace selsanex.NavObjectEditor.Threading
{
    /// <summary>
    /// Runs tasks on its own single-threaded-apartment threads, as COM calls to the NAV client
    /// need them.
    /// </summary>
    public sealed class StaTaskScheduler : TaskScheduler, IDisposable
    {
        private BlockingCollection<Task> tasks = new BlockingCollection<Task>();
        private readonly List<Thread> threads;

        public StaTaskScheduler(int numberOfThreads)
        {
            // Every thread is set to STA before any is started, because the apartment state must
            // be set before Start.
            threads = Enumerable.Range(0, numberOfThreads).Select(i =>
            {
                var thread = new Thread(() =>
                {
                    // Blocks while the queue is empty, and ends the loop once CompleteAdding was
                    // called and the queue is drained.
                    foreach (var task in tasks.GetConsumingEnumerable())
                        TryExecuteTask(task);
                });
                thread.IsBackground = true;
                thread.SetApartmentState(ApartmentState.STA);
                return thread;
            }).ToList();
            threads.ForEach(t => t.Start());
        }

        public override int MaximumConcurrencyLevel
        {
            get { return threads.Count; }
        }

        protected override void QueueTask(Task task)
        {
            tasks.Add(task);
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return tasks.ToArray();
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            // A task is run inline only on an STA thread, so it is not run on a non-STA caller.
            return Thread.CurrentThread.GetApartmentState() == ApartmentState.STA && TryExecuteTask(task);
        }

        /// <summary>Lets the threads finish the queued tasks, then ends them.</summary>
        public void Dispose()
        {
            // A second Dispose finds tasks null and returns at once.
            if (tasks == null)
                return;
            tasks.CompleteAdding();
            threads.ForEach(t => t.Join());
            tasks.Dispose();
            tasks = null;
        }
    }
}
