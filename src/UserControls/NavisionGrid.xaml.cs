/*
 * Shows NAV objects in an Infragistics data grid, loaded from an object text file or tied to a
 * connected NAV client, and lets the user mark, filter, copy, compare and compile them. Connecting
 * to a file, from the dialog or the toolbar, first calls Disconnect, which cancels the loader,
 * resets the loading mode and empties the NavObjectCollection the grid is bound to. A file load
 * then runs on a BackgroundWorker whose progress and completion events are accepted only from the
 * current worker. Functions such as compiling run one at a time on a second BackgroundWorker: the
 * start event is raised, the handler runs on the worker with its inputs passed as arguments, and
 * the completion handler raises the stop event and turns the result into messages or export
 * events. Column filters are kept in a dictionary and reapplied through ApplyFilter after each
 * change, while toolbar tags and NAV-style keys are dispatched to the public methods.
 */
namespace selsanex.NavObjectEditor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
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
    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.Threading;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.TFSConnector;
    using selsanex.COMNavConnector.NavisionClasses;
    using selsanex.NavObjectListEditorLibrary;

    public partial class NavisionGrid : UserControl, IDisposable
    {
        
        private const int DefaultPageSize = 50;
        private const int MaxRecordsPerLoad = 200;
        
        public event OnExportedTempfileHandler OnExportedTempfile;
        public event OnExportedTempfileTfsViewHandler OnExportedTfsToView;
        public event OnExportedTempfileTfsCompareHandler OnExportedTfsToCompare;
        public event OnReloadedHandler OnReloaded;
        public event OnDataExportedHandler OnDataExported;
        /// <summary>
        /// Raised with the start function and true when a function worker starts, and with the stop
        /// function and false when it completes, also when it fails.
        /// </summary>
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
                // The comparison goes through the getter, so null and "" count as equal: setting
                // "" while nothing was set raises no event, and repeating the current text raises
                // none either.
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
        /// None until the grid connects to a file or a client, and again after Disconnect.
        /// </summary>
        public NavisionGridLoadingMode NavisionGridLoadingMode
        {
            get
            {
                return loadingMode;
            }
        }

        private bool isConnected;
        
        private readonly object syncRoot = new object();
        private readonly StaTaskScheduler staTaskScheduler;
        /// <summary>
        /// Replaced for each file load; the progress and completion handlers drop events whose
        /// sender is no longer this worker, so a canceled earlier load cannot touch the new one's
        /// progress bar or isLoading.
        /// </summary>
        private BackgroundWorker loadingWorker;
        /// <summary>
        /// Created once in the constructor and shared by every function, so only one function runs
        /// at a time; FunctionWorkerEnabled tells callers whether it is free.
        /// </summary>
        private readonly BackgroundWorker functionWorker;
        /// <summary>
        /// Cleared in OnLoadingCompleted; while set, FunctionWorkerEnabled reports false and no
        /// function can start.
        /// </summary>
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
        /// <summary>
        /// Records which object types have been read from the client, so choosing a type again does
        /// not read it again; Disconnect clears it.
        /// </summary>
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
        /// <summary>
        /// Kept so the completion handler can report the function that was started, whatever stop
        /// function the worker's result names.
        /// </summary>
        private NavisionGridFunctions functionWorkerStopFunction;
        /// <summary>
        /// Set by MarkAndShowChangedObjectsOnly and cleared only by ClearFilters; Disconnect leaves
        /// it as it is.
        /// </summary>
        private bool markedOnly;
        /// <summary>
        /// At most one filter per column; SetFieldText and TableFilter write it, and each change is
        /// followed by ApplyFilter.
        /// </summary>
        private readonly Dictionary<Field, RecordFilter> fieldFilters = new Dictionary<Field, RecordFilter>();

        public NavObjectCollection NavObjectCollection
        {
            get
            {
                return navObjects;
            }
        }
        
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
        
        
        /// <summary>True while no loading and no function runs.</summary>
        public bool FunctionWorkerEnabled
        {
            get
            {
                return !isLoading && !functionWorker.IsBusy;
            }
        }
        /// <summary>The background of the rows whose object is Modified.</summary>
        public Brush IsChangedColor
        {
            get
            {
                // A new brush is built from the settings on each read, so a changed color setting
                // shows the next time the property is read.
                return new SolidColorBrush(Settings.Default.Color_NavObject_Changed);
            }
        }

        public int NavisionLanguageID
        {
            get
            {
                // Always 0 in this code.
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
            // Tfs and tfsConnector start as the same instance; Disconnect sets both to null
            // together.
            Tfs = tfsConnector = new TfsConnector();
            navConnector = new NavConnector();
            functionWorker = new BackgroundWorker();
            // The worker runs whatever handler the BackgroundWorkerResultObject argument carries,
            // so one worker serves every function; RunFunctionWorker builds that object.
            functionWorker.DoWork += (sender, e) => ((BackgroundWorkerResultObject)e.Argument).DoWorkEventHandler(sender, e);
            // Completion of every function ends here, where the result object is acted on by its
            // BgwResult.
            functionWorker.RunWorkerCompleted += OnFunctionWorkerCompleted;
            BuildParts();
        }
        private void navisionGrid_SelectedItemsChanged(object sender, SelectedItemsChangedEventArgs e)
        {
        }
        private void OnGridLoaded(object sender, RoutedEventArgs e)
        {
        }
        /// <summary>
        /// The NAV keys: F7 field filter, Ctrl+F7 table filter, Ctrl+Shift+F7 clear filters,
        /// Ctrl+F1 toggle marking, F11 compile; Ctrl+V pastes object text.
        /// </summary>
        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            // Modifiers are read from the keyboard state at the time of the event, not from the
            // event arguments.
            var control = (Keyboard.Modifiers & ModifierKeys.Control) != 0;
            var shift = (Keyboard.Modifiers & ModifierKeys.Shift) != 0;
            // With Alt held WPF reports Key.System and puts the real key in SystemKey, so Alt
            // combinations still match below.
            var key = e.Key == Key.System ? e.SystemKey : e.Key;
            // The checks run from most modifiers to fewest: Ctrl+Shift+F7 must be tested before
            // Ctrl+F7 and that before plain F7, which would otherwise catch all three. Extra
            // modifiers are not excluded, so Shift+F7 still opens the field filter and
            // Ctrl+Shift+V still pastes.
            if (key == Key.F7 && control && shift)
                ClearFilters();
            else if (key == Key.F7 && control)
                TableFilter();
            else if (key == Key.F7)
                FieldFilter();
            else if (key == Key.F1 && control)
                ToggleMarking();
            else if (key == Key.F11)
                Compile();
            else if (key == Key.V && control)
                PasteObjectText();
            else
                return;
            // Only a key that ran a command is marked handled; every other key stays with the
            // grid.
            e.Handled = true;
        }
        
        /// <summary>Filters one column by a filter text; an empty or invalid text removes its filter.</summary>
        private void SetFieldText(Field field, string content)
        {
            // An empty text skips the helper; a null returned by the helper also counts as no
            // filter for this column.
            var recordFilter = string.IsNullOrEmpty(content) ? null : RecordFilterHelper.GetRecordFilterFromString(content, field, Window.GetWindow(this));
            if (recordFilter == null)
                fieldFilters.Remove(field);
            else
                fieldFilters[field] = recordFilter;
            // Every call refilters the grid, so TableFilter's loop refilters once per column text
            // before its own final call.
            ApplyFilter();
        }

        /// <summary>A character typed in the grid opens the column search with that character.</summary>
        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            var field = CurrentField;
            // Typing falls through to the normal handling when no column is current, when focus is
            // outside the grid or when the text is only whitespace, such as a space.
            if (field == null || !navisionGrid.IsKeyboardFocusWithin || string.IsNullOrWhiteSpace(e.Text))
            {
                base.OnPreviewTextInput(e);
                return;
            }
            // Marking it handled stops the character from going on to the grid, since the dialog
            // takes it instead.
            e.Handled = true;
            var dialog = new SimpleFindDialog(field) { Owner = Window.GetWindow(this) };
            // Each change of the search text searches the same column through FindRow; the
            // override flag is ignored.
            dialog.OnFieldSearchChanged += (searchText, @override) => FindRow(field, searchText);
            dialog.FindText = e.Text;
            // The caret goes after the typed character so further typing appends to it; typing "1"
            // opens the dialog with the text "1" and the caret at 1.
            dialog.tbFindText.CaretIndex = e.Text.Length;
            // Modal: the handler returns only when the dialog closes.
            dialog.ShowDialog();
        }
        
        private void OnToolbarClick(object sender, RoutedEventArgs e)
        {
            // Dispatches on the clicked element's Tag; a tag that matches no case does nothing,
            // and a sender that is not a FrameworkElement throws on the cast.
            switch ((string)((FrameworkElement)sender).Tag)
            {
                case "File":
                    ConnectToFile();
                    break;
                case "EmptyFile":
                    // Order matters: Disconnect resets the loading mode to None, so
                    // ConnectToEmptyFile must come after it to set the file mode.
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
                case "Mark":
                    MarkSelectedRecords();
                    break;
                case "Unmark":
                    UnmarkSelectedRecords();
                    break;
                case "ToggleMarking":
                    ToggleMarking();
                    break;
                case "ChangedOnly":
                    MarkAndShowChangedObjectsOnly();
                    break;
                case "FieldFilter":
                    FieldFilter();
                    break;
                case "TableFilter":
                    TableFilter();
                    break;
                case "ClearFilters":
                    ClearFilters();
                    break;
                case "CopyObjectText":
                    // Copy goes through the grid's copy command rather than straight to the
                    // clipboard.
                    ApplicationCommands.Copy.Execute(null, navisionGrid);
                    break;
                case "PasteObjectText":
                    PasteObjectText();
                    break;
                case "Documentation":
                    ExportDocumentation();
                    break;
                case "ActivateClient":
                    ActivateClient();
                    break;
                case "Compile":
                    Compile();
                    break;
                case "CopyToGrid":
                    CopyToGrid();
                    break;
                case "CompareWithGrid":
                    CompareWithGrid();
                    break;
                case "WhereUsed":
                    ShowWhereUsed();
                    break;
                case "Search":
                    SearchObjects(false);
                    break;
                case "Replace":
                    SearchObjects(true);
                    break;
                case "TfsHistory":
                    ShowTfsHistory();
                    break;
                case "TfsView":
                    ExportTfsVersion(false);
                    break;
                case "TfsCompare":
                    ExportTfsVersion(true);
                    break;
                case "TfsLabels":
                    ChooseTfsLabel();
                    break;
                case "TfsCreateLabel":
                    CreateTfsLabel();
                    break;
                case "TfsCreateBranch":
                    CreateTfsBranch();
                    break;
            }
        }
        
        /// <summary>Copying selected rows puts their object text on the clipboard.</summary>
        private void navisionGrid_ClipboardCopying(object sender, ClipboardCopyingEventArgs e)
        {
            var selected = GetSelectedNavObjects();
            // With nothing selected the event stays unhandled and the grid copies as it normally
            // would.
            if (selected.Count == 0)
                return;
            Clipboard.SetText(GetCompleteObjectText(selected));
            // Setting Handled stops the grid's own handling of this copy, so the clipboard keeps
            // the object text.
            e.Handled = true;
        }

        private void navObjectTypeChooser_NavObjectTypeChanged(NavObjectType navObjectType, NavObjectType oldNavObjectType)
        {
            // The grid shows the chosen type only; a client's objects of a type are read the first
            // time the type is chosen.
            ApplyFilter();
            // Only a client connection loads by type; OnLoadingCompleted records each type that
            // finished, so a type is read once per connection.
            if (loadingMode == NavisionGridLoadingMode.LoadObjectsFromClient && !typeLoaded.IsLoaded(navObjectType))
                StartClientLoading(true);
            OnObjectChooserChanged?.Invoke(this, navObjectType, oldNavObjectType);
        }
        private void navisionGrid_FieldChooserOpening(object sender, FieldChooserOpeningEventArgs e)
        {
        }

        /// <summary>
        /// Runs a function's handler on the function worker: the handler gets a
        /// BackgroundWorkerResultObject with the arguments as e.Argument and sets e.Result to one
        /// that names the BackgroundWorkerResult the grid acts on when it completes.
        /// </summary>
        private void RunFunctionWorker(DoWorkEventHandler doWorkEventHandler, NavisionGridFunctions startFunction, NavisionGridFunctions stopFunction, object[] arguments)
        {
            // Stored before starting so OnFunctionWorkerCompleted can report the same stop
            // function.
            functionWorkerStopFunction = stopFunction;
            OnFunctionWorker?.Invoke(this, startFunction, true);
            // RunWorkerAsync throws while the worker is still busy, so callers check
            // FunctionWorkerEnabled first, as CompileSelected does.
            functionWorker.RunWorkerAsync(new BackgroundWorkerResultObject(startFunction, stopFunction, doWorkEventHandler, BackgroundWorkerResult.None, arguments));
        }

        private void OnFunctionWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The stop event comes first, even on failure, so listeners learn the function ended
            // whatever the outcome.
            OnFunctionWorker?.Invoke(this, functionWorkerStopFunction, false);
            // On failure e.Result is not read, since BackgroundWorker throws when Result is read
            // after an error.
            if (e.Error != null)
            {
                NavWindowMessages.ShowOk("The function failed", e.Error.Message, NavisionGridName);
                return;
            }
            var result = (BackgroundWorkerResultObject)e.Result;
            // Results not handled below, such as None, end without a message or event.
            switch (result.BgwResult)
            {
                case BackgroundWorkerResult.Compiled:
                    NavWindowMessages.ShowOk("Compiled", "The selected objects are compiled.", NavisionGridName);
                    break;
                case BackgroundWorkerResult.CompileFailed:
                    // AdditionalParams[0] holds the failed object Ids joined by comma and space,
                    // as built in CompileSelectedWork.
                    NavWindowMessages.ShowOk("Compiling failed", "These objects did not compile: " + result.AdditionalParams[0], NavisionGridName);
                    break;
                case BackgroundWorkerResult.OnExportTfsViewEvent:
                    OnExportedTfsToView?.Invoke(this, (string)result.AdditionalParams[0]);
                    break;
                case BackgroundWorkerResult.OnExportTfsCompareEvent:
                    // The compare event takes two paths from AdditionalParams in this order, the
                    // view event above only the first.
                    OnExportedTfsToCompare?.Invoke(this, (string)result.AdditionalParams[0], (string)result.AdditionalParams[1]);
                    break;
            }
        }

        /// <summary>Compiles the selected objects in the connected client on the function worker.</summary>
        private static void CompileSelectedWork(object sender, DoWorkEventArgs e)
        {
            // Static and given everything through its arguments because it runs on the worker
            // thread: index 0 is the NavConnector and index 1 the object list, in the order
            // CompileSelected passes them.
            var arguments = ((BackgroundWorkerResultObject)e.Argument).AdditionalParams;
            var failed = ((NavConnector)arguments[0]).Compile((List<NavObject>)arguments[1]);
            // Compile returns the objects that failed, and an empty list means Compiled; for
            // example, failing objects with Ids 18 and 50 give CompileFailed with the text "18,
            // 50".
            e.Result = new BackgroundWorkerResultObject(NavisionGridFunctions.CompileSelected, NavisionGridFunctions.None, null,
                failed.Count == 0 ? BackgroundWorkerResult.Compiled : BackgroundWorkerResult.CompileFailed, new object[] { string.Join(", ", failed.Select(navObject => navObject.Id)) });
        }

               private void OnLoadingProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Events from a worker that is no longer the current loader are dropped, so a canceled
            // earlier load cannot move the new progress bar.
            if (sender != loadingWorker)
                return;
            progressBarLoading.Value = e.ProgressPercentage;
            progressBarLoading.ProgressBarViewMode = ProgressBarViewMode.Percent;
            OnProgressChanged?.Invoke(this, e);
        }


        private void OnLoadingCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Ignoring stale workers keeps an earlier, canceled load from clearing isLoading or
            // hiding the progress of the current one.
            if (sender != loadingWorker)
                return;
            isLoading = false;
            // The progress display is removed before any error is reported, so it does not stay up
            // after a failure.
            progressBarLoadingContainer.Visibility = Visibility.Collapsed;
            LoadingAdorner.HideAdorner();
            var clientWorker = sender as BackgroundWorkerClientLoading;
            // A client worker can end without an exception yet report that the client stopped
            // answering; that counts as a failure too.
            if (e.Error != null || (clientWorker != null && clientWorker.CommunicationError))
            {
                NavWindowMessages.ShowOk("Loading failed", e.Error != null ? e.Error.Message : "The Navision client does not answer.", NavisionGridName);
                return;
            }
            // Reading e.Result of a canceled worker throws, so the type is recorded only for a
            // client load that ran to its end, where e.Result is the type it loaded.
            if (clientWorker != null && !e.Cancelled)
                typeLoaded.SetLoaded((NavObjectType)e.Result);
            // Raised after a cancellation as well as after a full load, but not after a failure.
            OnConnected?.Invoke(this);
        }
        
        /// <summary>Brings the connected NAV client to the front.</summary>
        public void ActivateClient()
        {
            // Without a connection this does nothing.
            if (navConnector.Connection != null)
                navConnector.ActivateClient();
        }

        /// <summary>
        /// Puts the objects of the text into the grid: each replaces the grid's object of the same
        /// type and number or is added; false when the text holds no object.
        /// </summary>
        public bool SetNewObjectTextOnNavObjects(string newObjectText, bool setModified)
        {
            var result = navObjects.SetObjectText(newObjectText, setModified);
            // The grid is refreshed by hand so replaced and added objects show.
            navisionGrid.Items.Refresh();
            return result;
        }

        /// <summary>
        /// The documentation blocks of the selected objects (between the settings' start and end
        /// markers) in a temporary file; null when there are none.
        /// </summary>
        public TemporaryFile GetDocumentation()
        {
            var text = NavObjectCollection.GetDocumentation(GetSelectedNavObjects(), Settings.Default.Dialog_Docu_Start, Settings.Default.Dialog_Docu_End);
            // An empty result gives null instead of an empty file; the file is kept when the
            // object is disposed, so it outlives this call.
            return text == "" ? null : new TemporaryFile(FileType.Documentation, text) { DeleteOnDispose = false };
        }
        
        public void CopyNavObjects(List<NavObject> copyList)
        {
            // The objects' text is joined in type and number order and merged into this grid,
            // flagged modified as the SetModify setting says.
            SetNewObjectTextOnNavObjects(GetCompleteObjectText(copyList), Settings.Default.SetModify);
        }

        public void CopyDataNavObjects(NavObject navObject, List<NSRecord> copyRecordList)
        {

        }

        public void MarkSelectedRecords()
        {
            // Each selected object is flagged, then the rows are refreshed to show it.
            GetSelectedNavObjects().ForEach(navObject => navObject.Marked = true);
            navisionGrid.Items.Refresh();
        }
        

        
        public void UnmarkSelectedRecords()
        {
            GetSelectedNavObjects().ForEach(navObject => navObject.Marked = false);
            navisionGrid.Items.Refresh();
        }
        
        public void ToggleMarking()
        {
            // Each object flips on its own, so a mixed selection stays mixed with every flag
            // reversed.
            GetSelectedNavObjects().ForEach(navObject => navObject.Marked = !navObject.Marked);
            navisionGrid.Items.Refresh();
        }
        
        /// <summary>Marks the objects NAV flags as Modified, unmarks the others and shows the marked ones only.</summary>
        public void MarkAndShowChangedObjectsOnly()
        {
            // Every object, not only the selected ones, is overwritten, so marks set by hand are
            // lost.
            foreach (var navObject in navObjects)
                navObject.Marked = navObject.Modified;
            markedOnly = true;
            ApplyFilter();
        }

        /// <summary>The selected objects; an empty list when none is selected.</summary>
        public List<NavObject> GetSelectedNavObjects()
        {
            
            // Any selected item that is not a NavObject is skipped.
            return navisionGrid.SelectedItems.OfType<NavObject>().ToList();
        }
        /// <summary>The selected objects; navObject is set to the current object (null when there is none).</summary>
        public List<NavObject> GetSelectedNavObjects(ref NavObject navObject)
        {
            
            // The current item wins over the selected item; either one that is not a NavObject
            // gives null.
            navObject = (navisionGrid.CurrentItem ?? navisionGrid.SelectedItem) as NavObject;
            return GetSelectedNavObjects();
        }

        /// <summary>Filters the current column by the text asked for.</summary>
        public void FieldFilter()
        {
            var field = CurrentField;
            // Nothing happens without a current column.
            if (field == null)
                return;
            var dialog = new GetFilterDialog { Owner = Window.GetWindow(this), Title = field.Label, Width = 300, SizeToContent = SizeToContent.Height, WindowStartupLocation = WindowStartupLocation.CenterOwner };
            // Only OK applies the text; an empty text removes the column's filter.
            if (dialog.ShowDialog() == true)
                SetFieldText(field, dialog.filterTextEditor.Text);
        }

        /// <summary>Filters the columns by the texts of the filter dialog; they replace the filters set before.</summary>
        public void TableFilter()
        {
            var dialog = new FilterDialog(objectFields) { Owner = Window.GetWindow(this) };
            if (dialog.ShowDialog() != true)
                return;
            // Clearing first makes the dialog replace every earlier filter; Cancel above leaves
            // them untouched.
            fieldFilters.Clear();
            foreach (var stringFilter in dialog.StringField)
                SetFieldText(stringFilter.Key, stringFilter.Value);
            // Record filters come after the texts, so for a column with both the record filter
            // wins; null entries are skipped and do not remove a text filter set above.
            foreach (var recordFilter in dialog.RecordFilterField.Where(filter => filter.Value != null))
                fieldFilters[recordFilter.Key] = recordFilter.Value;
            ApplyFilter();
        }
                
        public void ClearFilters()
        {
            fieldFilters.Clear();
            // Also leaves the marked-only view; the marks on the objects stay.
            markedOnly = false;
            ApplyFilter();
        }
        
        /// <summary>
        /// Releases the source control connector, requests the loader to stop, forgets the loading
        /// mode and the loaded types, and leaves the grid showing an empty list.
        /// </summary>
        public void Disconnect()
        {

            isConnected = false;

            if (tfsConnector != null)
                tfsConnector.Dispose();
            Tfs = tfsConnector = null;
            // A new connector holds no client, so compile and activate find none.
            navConnector = new NavConnector();
            ShowTfsInfo();
            
            // Raises the info event unless the text is already empty.
            NavisionGridConnectedInfo = "";

            if(loadingWorker != null)
                loadingWorker.CancelAsync();
            // Column filters and the marked-only flag are not reset here.
            loadingMode = NavisionGridLoadingMode.None;
            typeLoaded.Clear();

            navObjects.Clear();

            // The same collection stays bound; it is set again as DataSource and laid out so the
            // grid shows the empty list.
            navisionGrid.DataSource = navObjects;
            navisionGrid.UpdateLayout();
            
        }
               public void ConnectToNavisionClient(IntPtr clientHandle)
        {

            // A zero handle shows a message and changes nothing.
            if (clientHandle == IntPtr.Zero)
            {
                NavWindowMessages.ShowOk("Fail to connect to the Navision client", "The Navision client (or object designer) Handle is 0 (zero) and therefore no connection can be established." + Environment.NewLine + "Try to restart Dynamics Navision objects client (or object designer).", "Connect to Navision");
                return;
            }
            
            Tfs.NavisionClientHandle = clientHandle;
            navConnector.NavisionClientHandle = clientHandle;

            // Shown as database name and company name separated by three spaces.
            NavisionGridConnectedInfo = navConnector.Connection.NavisionClientInfo.DatabaseName + "   " + navConnector.Connection.NavisionClientInfo.CompanyName;

        }

        /// <summary>
        /// Asks for an object text file and loads its objects.
        /// </summary>
        public void ConnectToFile()
        {
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "Object text (*.txt)|*.txt|All files (*.*)|*.*" };
            // Canceling the dialog keeps the current connection and objects.
            if (dialog.ShowDialog() != true)
                return;
            // The old objects and loader are dropped before the new file is connected, since
            // ConnectToFile(string) clears nothing itself.
            Disconnect();
            ConnectToFile(dialog.FileName);
            sourcePath = dialog.FileName;
            // For example, a grid named Left gets the thread name LeftFileLoading.
            loadingThreadName = NavisionGridName + "FileLoading";
            ShowLoading();
            // The loader fills the shared navObjects collection; the returned worker is stored for
            // the stale-event checks and wired to the progress and completion handlers.
            loadingWorker = ThreadManager.StartLoadingThread(this, dialog.FileName, loadingThreadName, NavisionGridName, navObjects);
            loadingWorker.ProgressChanged += OnLoadingProgressChanged;
            loadingWorker.RunWorkerCompleted += OnLoadingCompleted;
        }

        public void ConnectToEmptyFile()
        {
            // Sets the file mode without loading anything; objects already in the collection stay,
            // so the toolbar calls Disconnect first to start empty.
            NavisionGridConnectedInfo = "Empty File";

            loadingMode = NavisionGridLoadingMode.LoadObjectsFromFile;
        }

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

        /// <summary>The objects' text joined, in type and number order.</summary>
        public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList)
        {
            // OrderBy is stable, so objects with the same type and number keep their input order;
            // the texts are joined as they are, with nothing added between them.
            return string.Concat(navObjectList.OrderBy(navObject => navObject.Type).ThenBy(navObject => navObject.ObjectNo).Select(navObject => navObject.ObjectText));
        }
        
        /// <summary>The objects' text as the TFS server holds it now (or at the chosen label), in type and number order.</summary>
        public string GetCompleteObjectTextTfs(IEnumerable<NavObject> navObjectList)
        {
            return GetObjectTextTfs(Tfs, navObjectList);
        }

        /// <summary>The files' text joined.</summary>
        public string GetCompleteObjectText(IEnumerable<string> fileList)
        {
            // Files are read in the order given using Encoding.Default, and a file that cannot be
            // read throws before anything is returned.
            return string.Concat(fileList.Select(fileName => File.ReadAllText(fileName, System.Text.Encoding.Default)));
        }

        public string GetCompleteObjectText(IEnumerable<NavObject> navObjectList, bool changedOnly)
        {
            // With changedOnly only objects flagged Modified are kept before ordering; when none
            // is, the result is an empty string.
            return GetCompleteObjectText(changedOnly ? navObjectList.Where(navObject => navObject.Modified) : navObjectList);
        }

        /// <summary>
        /// Opens each object of the list against this grid's object of the same type and number in
        /// the external comparer; false when this grid has none of them.
        /// </summary>
        public bool CompareSelected(List<NavObject> list)
        {
            
            // Each object is matched to this grid's object of the same type and number; those
            // without one are skipped.
            var pairs = list.Select(navObject => new { Other = navObject, Own = navObjects.FindObject(navObject) }).Where(pair => pair.Own != null).ToList();
            // The passed object's text goes first and this grid's second, together with this
            // grid's file name.
            pairs.ForEach(pair => NavEditor.CompareText(pair.Other.ObjectText, pair.Own.ObjectText, pair.Own.FileName));
            return pairs.Count > 0;
        }

        /// <summary>
        /// Compiles the selected objects in the connected client on the function worker; false
        /// when there is no client or the worker is busy.
        /// </summary>
        public bool CompileSelected()
        {
            
            // No client, a running load or a busy worker returns false before anything starts.
            if (navConnector.Connection == null || !FunctionWorkerEnabled)
                return false;
            // The connector and the selection are taken now on the UI thread and handed over as
            // arguments; the same function is named as both start and stop for the worker events.
            RunFunctionWorker(CompileSelectedWork, NavisionGridFunctions.CompileSelected, NavisionGridFunctions.CompileSelected, new object[] { navConnector, GetSelectedNavObjects() });
            // True means the compile started, not that it succeeded; the outcome arrives in
            // OnFunctionWorkerCompleted.
            return true;
        }
    }
}
