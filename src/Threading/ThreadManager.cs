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

    private static List<BackgroundWorker> queue = new List<BackgroundWorker>();

    public static event ThreadManager.ProgressChangedEventHandlerEx OnProgressChanged;
    public static event ThreadManager.RunWorkerCompletedEventHandlerEx OnRunWorkerCompleted;

    public static BackgroundWorkerFileLoading StartLoadingThread(NavisionGrid navisionGrid, string filename, string threadName, string navisionGridName, NavObjectCollection filledList) {
      
      BackgroundWorkerFileLoading backgroundWorkerFileLoading = new BackgroundWorkerFileLoading(navisionGrid, filename);
      backgroundWorkerFileLoading.WorkerReportsProgress = true;
      backgroundWorkerFileLoading.WorkerSupportsCancellation = true;
      backgroundWorkerFileLoading.DoWork += ThreadManager.LoadingResources;
      backgroundWorkerFileLoading.ProgressChanged += ThreadManager.NavisionGrid_ProgressChanged;
      backgroundWorkerFileLoading.RunWorkerCompleted += ThreadManager.NavisionGrid_RunWorkerCompleted;
      backgroundWorkerFileLoading.doPreLoadDelegate += ThreadManager.PreLoadAlert;
      backgroundWorkerFileLoading.threadName = threadName;
      backgroundWorkerFileLoading.navisionGridName = navisionGridName;
      if (filledList != null) {
        backgroundWorkerFileLoading.filledList = filledList;
      }
      ThreadManager.AddToQueue(backgroundWorkerFileLoading);
      backgroundWorkerFileLoading.RunWorkerAsync();
      return backgroundWorkerFileLoading;
    }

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

    public static BackgroundWorker StopThread(string name) {
      
      BackgroundWorker backgroundWorker = (from o in ThreadManager.queue
                                           let fileWorker = o as BackgroundWorkerFileLoading
                                           where fileWorker != null && fileWorker.threadName == name
                                           select o).FirstOrDefault<BackgroundWorker>();
      if (backgroundWorker != null) {
        backgroundWorker.CancelAsync();
      }
      return backgroundWorker;
    }

    public static void StopLoadingThreads() {
      IEnumerable<BackgroundWorker> enumerable = (from o in ThreadManager.queue
                                                  where o.IsBusy && o.WorkerSupportsCancellation
                                                  select o).ToList<BackgroundWorker>();
      foreach (BackgroundWorker current in enumerable) {
        if (current != null) {
          current.CancelAsync();
        }
      }
    }
    public static bool IsLoading(string threadName) {
      
      bool result;
      foreach (BackgroundWorker current in ThreadManager.queue) {
        BackgroundWorkerFileLoading fileWorker = current as BackgroundWorkerFileLoading;
        if (current.IsBusy && current.WorkerSupportsCancellation && (threadName == "*" || (fileWorker != null && fileWorker.threadName == threadName))) {
          result = true;
          return result;
        }
      }
      result = false;
      return result;
    }
  }
}
