/*
 * Starts, tracks and cancels background workers that load objects into a grid, either from a file
 * or from the client. Each start method sets the worker to report progress and accept
 * cancellation, wires it to shared handlers, adds it to the shared queue and then starts it.
 * StopThread, StopLoadingThreads and IsLoading look workers up in that queue. Only file-loading
 * workers carry a name, so name lookups never match client-loading workers.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using selsanex.NavObjectEditor.Class;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Threading {
  public static partial class ThreadManager {

    /// <summary>
    /// Shared by every method here; it is the only place the lookups and cancel methods search.
    /// </summary>
    private static List<BackgroundWorker> queue = new List<BackgroundWorker>();

    public static event ThreadManager.ProgressChangedEventHandlerEx OnProgressChanged;
    public static event ThreadManager.RunWorkerCompletedEventHandlerEx OnRunWorkerCompleted;

    /// <summary>
    /// The name given here is what StopThread and IsLoading match on. filledList is only assigned
    /// when it is not null, so otherwise the worker keeps its own value.
    /// </summary>
    public static BackgroundWorkerFileLoading StartLoadingThread(NavisionGrid navisionGrid, string filename, string threadName, string navisionGridName, NavObjectCollection filledList) {
      
      BackgroundWorkerFileLoading backgroundWorkerFileLoading = new BackgroundWorkerFileLoading(navisionGrid, filename);
      backgroundWorkerFileLoading.WorkerReportsProgress = true;
      backgroundWorkerFileLoading.WorkerSupportsCancellation = true;
      backgroundWorkerFileLoading.DoWork += ThreadManager.LoadObjectsFromFile;
      backgroundWorkerFileLoading.ProgressChanged += ThreadManager.NavisionGrid_ProgressChanged;
      backgroundWorkerFileLoading.RunWorkerCompleted += ThreadManager.NavisionGrid_RunWorkerCompleted;
      backgroundWorkerFileLoading.PreLoad += ThreadManager.PreLoadAlert;
      backgroundWorkerFileLoading.threadName = threadName;
      backgroundWorkerFileLoading.navisionGridName = navisionGridName;
      if (filledList != null) {
        backgroundWorkerFileLoading.filledList = filledList;
      }
      // The worker is queued before it starts, so IsLoading and the stop methods can find it as
      // soon as it runs.
      ThreadManager.AddToQueue(backgroundWorkerFileLoading);
      backgroundWorkerFileLoading.RunWorkerAsync();
      return backgroundWorkerFileLoading;
    }

    /// <summary>
    /// This worker has no name, so only StopLoadingThreads and IsLoading("*") reach it.
    /// </summary>
    public static BackgroundWorkerClientLoading StartLoadingThread(NavisionGrid navisionGrid, bool navObjectTypeChanged) {
      
      BackgroundWorkerClientLoading backgroundWorkerClientLoading = new BackgroundWorkerClientLoading(navisionGrid, navObjectTypeChanged);
      backgroundWorkerClientLoading.WorkerReportsProgress = true;
      backgroundWorkerClientLoading.WorkerSupportsCancellation = true;
      backgroundWorkerClientLoading.DoWork += ThreadManager.NavisionGrid_DoWork;
      backgroundWorkerClientLoading.ProgressChanged += ThreadManager.NavisionGrid_ProgressChanged;
      backgroundWorkerClientLoading.RunWorkerCompleted += ThreadManager.NavisionGrid_RunWorkerCompleted;
      ThreadManager.AddToQueue(backgroundWorkerClientLoading);
      backgroundWorkerClientLoading.RunWorkerAsync();
      return backgroundWorkerClientLoading;
    }

    /// <summary>
    /// Returns the first file worker with that name, or null. CancelAsync only sets
    /// CancellationPending; the worker stops only if its work checks that flag.
    /// </summary>
    public static BackgroundWorker StopThread(string name) {
      
      BackgroundWorker backgroundWorker = (from worker in ThreadManager.queue
                                           let fileWorker = worker as BackgroundWorkerFileLoading
                                           where fileWorker != null && fileWorker.threadName == name
                                           select worker).FirstOrDefault<BackgroundWorker>();
      if (backgroundWorker != null) {
        backgroundWorker.CancelAsync();
      }
      return backgroundWorker;
    }

    public static void StopLoadingThreads() {
      // The matches are copied to a list first, so the cancel loop runs over a fixed snapshot of
      // the queue.
      IEnumerable<BackgroundWorker> cancellableWorkers = (from worker in ThreadManager.queue
                                                          where worker.IsBusy && worker.WorkerSupportsCancellation
                                                          select worker).ToList<BackgroundWorker>();
      foreach (BackgroundWorker worker in cancellableWorkers) {
        if (worker != null) {
          worker.CancelAsync();
        }
      }
    }
    public static bool IsLoading(string threadName) {
      
      foreach (BackgroundWorker worker in ThreadManager.queue) {
        BackgroundWorkerFileLoading fileWorker = worker as BackgroundWorkerFileLoading;
        // "*" matches any busy cancellable worker, including client loaders. For example, with one
        // busy file worker named "A", IsLoading("A") and IsLoading("*") are true and
        // IsLoading("B") is false.
        if (worker.IsBusy && worker.WorkerSupportsCancellation && (threadName == "*" || (fileWorker != null && fileWorker.threadName == threadName))) {
          return true;
        }
      }
      return false;
    }
  }
}
