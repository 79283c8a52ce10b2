using System.ComponentModel;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Threading
{
    /// <summary>Raised on the worker's thread just before it starts reading its file.</summary>
    public delegate void DoPreLoadDelegate(BackgroundWorkerFileLoading worker);

    /// <summary>
    /// BackgroundWorker that reads the objects of one object text file into a grid's collection.
    /// </summary>
    public class BackgroundWorkerFileLoading : BackgroundWorker
    {
        public event DoPreLoadDelegate PreLoad;

        public string threadName;

        public string navisionGridName;

        /// <summary>The collection the objects go to; the grid's own collection unless the caller names another.</summary>
        public NavObjectCollection filledList;

        public NavisionGrid NavisionGrid { get; private set; }

        public string FileName { get; private set; }

        public BackgroundWorkerFileLoading(NavisionGrid navisionGrid, string fileName)
        {
            NavisionGrid = navisionGrid;
            FileName = fileName;
            filledList = navisionGrid.NavObjectCollection;
        }

        internal void OnPreLoad()
        {
            PreLoad?.Invoke(this);
        }
    }
}
