namespace selsanex.NavObjectEditor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Resources;

    using Infragistics.Windows.DataPresenter;
    using Infragistics.Windows.DataPresenter.Events;
    using Infragistics.Windows.Editors;

    using selsanex.NavObjectEditorLibrary.NavObjectClasses;
    using selsanex.NavObjectEditorLibrary.HelperClasses;
    using selsanex.NavObjectEditor.Class;
    using selsanex.NavObjectEditor.Threading;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.TFSConnector;
    using selsanex.COMNavConnector.NavisionClasses;

    public partial class NavisionGrid : UserControl, IDisposable
    {
        
        private const int DefaultPageSize = 50;
        private const int MaxRecordsPerLoad = 200;
        
        public event OnExportedTempfileHandler OnExportedTempfile;
        public event OnExportedTempfileTfsViewHandler OnExportedTfsToView;
        public event OnExportedTempfileTfsCompareHandler OnExportedTfsToCompare;
        public event OnReloadedHandler OnReloaded;
        public event OnDataExportedHandler OnDataExported;
        public event OnFunctionWorkerStartStopHandler OnFunctionWorker;
        public event OnNavObjectChooserChangedHandler OnObjectChooserChanged;
        public event ProgressChangedEventHandler OnProgressChanged;
        public event OnNavisionGridConnected OnConnected;
        public event OnNavisionGridInfoChangedEventHandler OnNavisionGridInfoChanged;
        
        public string NavisionGridConnectedInfo
        {
            get
            {
                return connectedInfo ?? "";
            }
            private set
            {
                if (value == NavisionGridConnectedInfo)
                    return;
                connectedInfo = value;
                OnNavisionGridInfoChanged?.Invoke(this, value);
            }
        }
        
        public string NavisionGridName
        {
            get
            {
                return gridName;
            }
            set
            {
                gridName = value;
            }
        }
        
        public int NavisionGridNumber
        {
            get
            {
                return gridNumber;
            }
            set
            {
                gridNumber = value;
            }
        }
        
        public string NavisionLoadingThreadName
        {
            get
            {
                return loadingThreadName;
            }
        }

        /// <summary>
        /// Within this class, only ConnectToEmptyFile and ConnectToFile(string) assign it; before
        /// either runs, it holds the enum's zero value.
        /// </summary>
        public NavisionGridLoadingMode NavisionGridLoadingMode
        {
            get
            {
                return loadingMode;
            }
        }

        private bool isConnected;
        
        /// <summary>
        /// Lock object that is never reassigned, so every lock taken on it uses the same instance.
        /// </summary>
        private readonly object syncRoot = new object();
        private readonly StaTaskScheduler staTaskScheduler;
        private BackgroundWorker loadingWorker;
        private readonly BackgroundWorker functionWorker;
        private bool isLoading;
        private string connectedInfo;
        private Cell currentCell;
        private string gridName;
        public String NavObjectEditorField;
        private Field filterField;
        private bool isModified;
        private bool suppressEvents;
        private string statusInfo;
        private NavisionGridLoadingMode loadingMode;
        private NavObjectCollection navObjects;
        private TfsConnector tfsConnector;
        private NavConnector navConnector;
        private NavisionGridTypeLoaded typeLoaded;
        private string sourcePath;
        private string rollbackPath;
        private byte[] originalBytes;
        private byte[] currentBytes;
        internal AdornedControl LoadingAdorner;
        internal NavObjectTypeChooser navObjectTypeChooser;
        internal DockPanel progressBarLoadingContainer;
        internal ProgressBarEx progressBarLoading;
        internal StackPanel TfsInfo;
        internal Label tfsInfo_Server;
        internal Label tfsInfo_Project;
        internal Label tfsInfo_Branch;
        internal StackPanel tfsInfo_labelInfoContainer;
        internal Label tfsInfo_Label;
        internal XamDataGridEx navisionGrid;
        private bool isTfsMode;
        private string loadingThreadName;
        private int gridNumber;
        private NavisionOverlayContextMenuConnect contextMenu;
        private bool globalFunctionActive;

        public NavObjectCollection NavObjectCollection
        {
            get
            {
                return navObjects;
            }
        }
        
        /// <summary>
        /// Readable by any caller but settable only within this assembly.
        /// </summary>
        public TfsConnector Tfs { get; internal set; }

        public NavConnector NavConnector
        {
            get
            {
                return navConnector;
            }
        }

        public NavisionGridTypeLoaded NavisionGridTypeLoaded
        {
            get
            {
                return typeLoaded;
            }
        }
        
        
        public bool FunctionWorkerEnabled
        {
            get
            {
                return true;
            }
        }
        public Brush IsChangedColor
        {
            get
            {
                return null;
            }
        }

        public int NavisionLanguageID
        {
            get
            {
                return 0;
            }
        }

        public string BasePath
        {
            get
            {
                return sourcePath;
            }
        }
        public string RollbackBasePath
        {
            get
            {
                return rollbackPath;
            }
        }

        public NavisionOverlayContextMenuConnect NavisionMenu { get; set; }

        public bool GlobalFunctionActive
        {
            get
            {
                return globalFunctionActive;
            }
            set
            {
                globalFunctionActive = value;
            }
        }

        public NavisionGrid()
        {
            navObjects = new NavObjectCollection();
            typeLoaded = new NavisionGridTypeLoaded();
            Tfs = tfsConnector = new TfsConnector();
            navConnector = new NavConnector();
            BuildParts();
        }
        private void navisionGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
        }
        private void OnGridLoaded(object sender, RoutedEventArgs e)
        {
        }
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
        }
        
        private void SetFieldText(Field field, string content)
        {
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
        }
        
        private void OnToolbarClick(object sender, RoutedEventArgs e)
        {
            switch ((string)((FrameworkElement)sender).Tag)
            {
                case "File":
                    ConnectToFile();
                    break;
                case "EmptyFile":
                    Disconnect();
                    ShowObjectColumns();
                    ConnectToEmptyFile();
                    break;
                case "Client":
                    ConnectToClient();
                    break;
                case "Disconnect":
                    Disconnect();
                    break;
            }
        }
        
        private void navisionGrid_ClipboardCopying(object sender, ClipboardCopyingEventArgs e)
        {
        }

        private void navObjectTypeChooser_NavObjectTypeChanged(NavObjectType navObjectType, NavObjectType oldNavObjectType)
        {
            // The grid shows the chosen type only; a client's objects of a type are read the first
            // time the type is chosen.
            System.Windows.Data.CollectionViewSource.GetDefaultView(navObjects).Filter = item => navObjectType == NavObjectType.All || ((NavObject)item).Type == navObjectType;
            if (loadingMode == NavisionGridLoadingMode.LoadObjectsFromClient && !typeLoaded.IsLoaded(navObjectType))
                StartClientLoading(true);
            OnObjectChooserChanged?.Invoke(this, navObjectType, oldNavObjectType);
        }
        private void navisionGrid_FieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
        }

        private void RunFunctionWorker(DoWorkEventHandler doWorkEventHandler, NavisionGridFunctions startFunction, NavisionGridFunctions stopFunction, object[] arguments)
        {
        }
               private void OnLoadingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarLoading.Value = e.ProgressPercentage;
            progressBarLoading.ProgressBarViewMode = ProgressBarViewMode.Percent;
            OnProgressChanged?.Invoke(this, e);
        }


        private void OnLoadingCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            isLoading = false;
            progressBarLoadingContainer.Visibility = Visibility.Collapsed;
            LoadingAdorner.HideAdorner();
            var clientWorker = sender as BackgroundWorkerClientLoading;
            if (e.Error != null || (clientWorker != null && clientWorker.CommunciationError))
            {
                NavWindowMessages.ShowOk("Loading failed", e.Error != null ? e.Error.Message : "The Navision client does not answer.", NavisionGridName);
                return;
            }
            if (clientWorker != null && !e.Cancelled)
                typeLoaded.SetLoaded((NavObjectType)e.Result);
            OnConnected?.Invoke(this);
        }
        
        public void ActivateClient()
        {
        }

        public bool SetNewObjectTextOnNavObjects(string newObjectText, bool setModified)
        {
            return true;
        }

        public TemporaryFile GetDocumentation()
        {
            return null;
        }
        
        public void CopyNavObjects(List<NavObject> copyList)
        {

        }

        public void CopyDataNavObjects(NavObject navObject, List<NSRecord> copyRecordList)
        {

        }

        public void MarkSelectedRecords()
        {
        }
        

        
        public void UnmarkSelectedRecords()
        {
        }
        
        public void ToggleMarking()
        {
        }
        
        public void MarkAndShowChangedObjectsOnly()
        {
        }

        public List<NavObject> GetSelectedNavObjects()
        {
            
            return null;
        }
        public List<NavObject> GetSelectedNavObjects(ref NavObject navObject)
        {
            
            return null;
        }

        public void FieldFilter()
        {
        }

        public void TableFilter()
        {
        }
                
        public void ClearFilters()
        {
        }
        
        /// <summary>
        /// Releases the source control connector, requests the loader to stop and leaves the grid
        /// showing an empty list.
        /// </summary>
        public void Disconnect()
        {

            isConnected = false;

            // Disposing and then nulling the field means a second Disconnect skips the dispose
            // instead of disposing the same connector twice.
            if (tfsConnector != null)
                tfsConnector.Dispose();
            tfsConnector = null;
            
            NavisionGridConnectedInfo = "";

            // CancelAsync only raises a cancel request. The worker keeps running until its work
            // checks CancellationPending, so its completion can still arrive after Disconnect
            // returns. It throws InvalidOperationException unless the worker allows cancellation.
            if(loadingWorker != null)
                loadingWorker.CancelAsync();

            // navObjects must already exist at this point. It is cleared in place and then handed
            // to the grid again, so the grid rebinds to the now empty collection and redraws at
            // once.
            navObjects.Clear();

            navisionGrid.DataSource = navObjects;
            navisionGrid.UpdateLayout();
            
        }
               /// <summary>
               /// Points both connectors at a running client window and shows which database and
               /// company it uses.
               /// </summary>
               public void ConnectToNavisionClient(IntPtr clientHandle)
        {

            // A zero handle cannot reach any client window, so the user is told and neither Tfs
            // nor navConnector is changed.
            if (clientHandle == IntPtr.Zero)
            {
                NavWindowMessages.ShowOk("Fail to connect to the Navision client", "The Navision client (or object designer) Handle is 0 (zero) and therefore no connection can be established." + Environment.NewLine + "Try to restart Dynamics Navision objects client (or object designer).", "Connect to Navision");
                return;
            }
            
            // Both connectors get the same handle. Tfs and navConnector must already exist. The
            // info line below reads through navConnector's connection only after that connector
            // holds the handle.
            Tfs.NavisionClientHandle = clientHandle;
            navConnector.NavisionClientHandle = clientHandle;

            // Database and company are separated by three spaces, for example "Prod   Main".
            NavisionGridConnectedInfo = navConnector.Connection.NavisionClientInfo.DatabaseName + "   " + navConnector.Connection.NavisionClientInfo.CompanyName;

        }

        /// <summary>
        /// Asks for an object text file and loads its objects.
        /// </summary>
        public void ConnectToFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Object text (*.txt)|*.txt|All files (*.*)|*.*" };
            if (dialog.ShowDialog() != true)
                return;
            Disconnect();
            ConnectToFile(dialog.FileName);
            sourcePath = dialog.FileName;
            loadingThreadName = NavisionGridName + "FileLoading";
            ShowLoading();
            loadingWorker = ThreadManager.StartLoadingThread(this, dialog.FileName, loadingThreadName, NavisionGridName, navObjects);
            loadingWorker.ProgressChanged += OnLoadingProgressChanged;
            loadingWorker.RunWorkerCompleted += OnLoadingCompleted;
        }

        /// <summary>
        /// Connects the grid to a file that has no content yet.
        /// </summary>
        public void ConnectToEmptyFile()
        {
            NavisionGridConnectedInfo = "Empty File";

            // Even with no file, the grid is switched to the same file loading mode that
            // ConnectToFile(string) sets.
            loadingMode = NavisionGridLoadingMode.LoadObjectsFromFile;
        }

        /// <summary>
        /// fileName must be a usable path; only its name and the name of its folder are kept for
        /// display.
        /// </summary>
        public void ConnectToFile(string fileName)
        {
            // Shows the file name and the last folder name separated by three spaces. For example,
            // C:\Objects\Export\tab18.txt gives "tab18.txt   Export". A file in a drive root such as
            // C:\a.txt gives "a.txt   ", because the last split part of "C:\" is empty. FileInfo
            // throws on a null, empty or malformed path before loadingMode is touched.
            NavisionGridConnectedInfo = new FileInfo(fileName).Name + "   " + (new FileInfo(fileName).DirectoryName).Split('\\')[(new FileInfo(fileName).DirectoryName).Split('\\').Length-1];

            loadingMode = NavisionGridLoadingMode.LoadObjectsFromFile;
        }

        public NavObjectType CheckNavObjectType(string line)
        {
            return CheckNavObjectTypeSimple(line);
        }

        public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList)
        {
            return "";
        }
        
        public string GetCompleteObjectTextTfs(IEnumerable<NavObject> navObjectList)
        {
            return "";
        }

        public string GetCompleteObjectText(IEnumerable<string> fileList)
        {
            return "";
        }

        public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList, bool changedOnly)
        {
            return "";
        }

        public bool CompareSelected(List<NavObject> list)
        {
            
            return true;
        }

        public bool CompiledSelected()
        {
            
            return true;
        }
    }
}
