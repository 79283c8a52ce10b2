using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Threading {
  public static partial class ThreadManager {

    /// <summary>Progress of any loading worker, with the name of the grid it loads.</summary>
    public delegate void ProgressChangedEventHandlerEx(BackgroundWorker worker, ProgressChangedEventArgs e, string navisionGridName);

    /// <summary>A loading worker finished, with the name of the grid it loaded.</summary>
    public delegate void RunWorkerCompletedEventHandlerEx(BackgroundWorker worker, RunWorkerCompletedEventArgs e, string navisionGridName);

    private static void AddToQueue(BackgroundWorker worker) {
      lock (queue) {
        queue.Add(worker);
      }
    }

    /// <summary>
    /// Reads the worker's file object by object; each object is handed to the UI thread with the
    /// share of the file read so far.
    /// </summary>
    private static void LoadObjectsFromFile(object sender, DoWorkEventArgs e) {
      BackgroundWorkerFileLoading worker = (BackgroundWorkerFileLoading)sender;
      worker.OnPreLoad();
      using (StreamReader reader = new StreamReader(worker.FileName, System.Text.Encoding.Default)) {
        long length = Math.Max(1, reader.BaseStream.Length);
        foreach (NavObject navObject in NavObject.ReadObjects(reader)) {
          if (worker.CancellationPending) {
            e.Cancel = true;
            return;
          }
          worker.ReportProgress((int)(reader.BaseStream.Position * 100 / length), navObject);
        }
      }
    }

    /// <summary>Asks the grid's NAV client for the objects of the type its chooser shows.</summary>
    private static void NavisionGrid_DoWork(object sender, DoWorkEventArgs e) {
      BackgroundWorkerClientLoading worker = (BackgroundWorkerClientLoading)sender;
      NavisionGrid navisionGrid = worker.NavisionGrid;
      NavObjectType navObjectType = navisionGrid.navObjectTypeChooser.NavObjectType;
      if (navisionGrid.NavConnector.Connection == null) {
        worker.CommunicationError = true;
        return;
      }
      var navObjects = NavObject.ReadObjects(new StringReader(navisionGrid.NavConnector.ReadObjects(navObjectType))).ToList();
      for (int i = 0; i < navObjects.Count; i++) {
        if (worker.CancellationPending) {
          e.Cancel = true;
          return;
        }
        worker.ReportProgress((i + 1) * 100 / navObjects.Count, navObjects[i]);
      }
      e.Result = navObjectType;
    }

    /// <summary>
    /// Runs on the UI thread: adds the object that came with the progress to its collection, unless
    /// the worker was cancelled or the collection holds an object of that type and number already.
    /// </summary>
    private static void NavisionGrid_ProgressChanged(object sender, ProgressChangedEventArgs e) {
      NavObject navObject = e.UserState as NavObject;
      BackgroundWorkerFileLoading fileWorker = sender as BackgroundWorkerFileLoading;
      NavObjectCollection collection = fileWorker != null ? fileWorker.filledList : ((BackgroundWorkerClientLoading)sender).NavisionGrid.NavObjectCollection;
      if (navObject != null && !((BackgroundWorker)sender).CancellationPending && collection.FindObject(navObject) == null) {
        collection.Add(navObject);
      }
      OnProgressChanged?.Invoke((BackgroundWorker)sender, e, GetNavisionGridName(sender));
    }

    private static void NavisionGrid_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
      lock (queue) {
        queue.Remove((BackgroundWorker)sender);
      }
      OnRunWorkerCompleted?.Invoke((BackgroundWorker)sender, e, GetNavisionGridName(sender));
    }

    /// <summary>The name of the grid a file or client loading worker loads.</summary>
    private static string GetNavisionGridName(object worker) {
      BackgroundWorkerFileLoading fileWorker = worker as BackgroundWorkerFileLoading;
      return fileWorker != null ? fileWorker.navisionGridName : ((BackgroundWorkerClientLoading)worker).NavisionGrid.NavisionGridName;
    }

    /// <summary>Shows the grid's progress at 0 before the first object is read.</summary>
    private static void PreLoadAlert(BackgroundWorkerFileLoading worker) {
      worker.ReportProgress(0);
    }
  }
}
