namespace selsanex.NavObjectEditor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;

    using Infragistics.Windows.DataPresenter;

    using selsanex.COMNavConnector.NavisionClasses;
    using selsanex.NavObjectEditor.Class;
    using selsanex.NavObjectEditor.Language;
    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.Threading;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.NavObjectEditorLibrary.NavObjectClasses;
    using selsanex.NavObjectEditorLibrary.ObjectDesignerClasses;
    using selsanex.TFSConnector;

    public partial class NavisionGrid
    {
        /// <summary>
        /// Numbers of the fields that the shown version of an object changed; the history dialog
        /// fills it.
        /// </summary>
        public List<int> ChangedFields { get; set; } = new List<int>();

        /// <summary>The type a header line of object text names; All for any other line.</summary>
        public NavObjectType CheckNavObjectTypeSimple(string line)
        {
            return NavObject.GetObjectType(line);
        }

        /// <summary>Shows the rows of one section of an object, e.g. the version picked in the history.</summary>
        public void UpdateDataSource(Section section)
        {
            navisionGrid.Columns.Clear();
            navisionGrid.Columns.Add(new DataGridTextColumn { Header = section.Name, Binding = new Binding(".") });
            navisionGrid.DataSource = section.Rows;
        }

        /// <summary>The fields of an object row, as EmptyRecordItem names them: label and NavObject property.</summary>
        private readonly List<Field> objectFields = new[] { "Marked", "Type", "ID:ObjectNo", "Name:ObjectName", "Modified", "Version List:VersionList", "Date", "Time" }
            .Select(column => column.Split(':'))
            .Select(parts => new Field { Label = parts[0], Name = parts[parts.Length - 1], DataType = typeof(NavObject).GetProperty(parts[parts.Length - 1]).PropertyType }).ToList();

        /// <summary>The connect tool bar; its captions follow the chosen language.</summary>
        private ToolBar toolbar;

        /// <summary>The columns of an object row, one a field.</summary>
        private void ShowObjectColumns()
        {
            navisionGrid.Columns.Clear();
            foreach (var field in objectFields)
            {
                var binding = new Binding(field.Name);
                navisionGrid.Columns.Add(field.DataType == typeof(bool) ? (DataGridColumn)new DataGridCheckBoxColumn { Header = field.Label, Binding = binding } : new DataGridTextColumn { Header = field.Label, Binding = binding });
            }
            navisionGrid.DataSource = navObjects;
        }

        /// <summary>The field of the current column; null when no cell is current.</summary>
        private Field CurrentField
        {
            get { return navisionGrid.CurrentColumn == null ? null : objectFields.FirstOrDefault(objectField => objectField.Name == navisionGrid.CurrentColumn.SortMemberPath); }
        }

        private static object GetFieldValue(NavObject navObject, Field field)
        {
            return typeof(NavObject).GetProperty(field.Name).GetValue(navObject);
        }

        /// <summary>
        /// The one filter of the grid's view: the type the chooser shows, the marked objects only
        /// after MarkAndShowChangedObjectsOnly, and the column filters.
        /// </summary>
        private void ApplyFilter()
        {
            var navObjectType = navObjectTypeChooser.NavObjectType;
            CollectionViewSource.GetDefaultView(navObjects).Filter = item =>
            {
                var navObject = (NavObject)item;
                return (navObjectType == NavObjectType.All || navObject.Type == navObjectType) && (!markedOnly || navObject.Marked)
                    && fieldFilters.All(filter => RecordFilterHelper.Matches(filter.Value, GetFieldValue(navObject, filter.Key)));
            };
        }

        /// <summary>Moves to the first shown row whose value of the field starts with the text.</summary>
        private void FindRow(Field field, string text)
        {
            var found = navisionGrid.Items.OfType<NavObject>().FirstOrDefault(navObject => (System.Convert.ToString(GetFieldValue(navObject, field)) ?? "").StartsWith(text, System.StringComparison.CurrentCultureIgnoreCase));
            if (found == null)
                return;
            navisionGrid.SelectedItem = found;
            navisionGrid.ScrollIntoView(found);
        }

        /// <summary>Puts the object text of the clipboard into the grid.</summary>
        private void PasteObjectText()
        {
            if (!Clipboard.ContainsText() || !SetNewObjectTextOnNavObjects(Clipboard.GetText(), Settings.Default.SetModify))
                NavWindowMessages.ShowOk("Nothing to paste", "The clipboard holds no object text.", NavisionGridName);
        }

        /// <summary>Asks for the documentation markers and hands the documentation of the selected objects on.</summary>
        private void ExportDocumentation()
        {
            if (new DocumentationDialog { Owner = Window.GetWindow(this) }.ShowDialog() != true)
                return;
            Settings.Default.Save();
            var documentation = GetDocumentation();
            if (documentation == null)
                NavWindowMessages.ShowOk("No documentation", "The selected objects hold no lines between the documentation markers.", NavisionGridName);
            else
                OnExportedTempfile?.Invoke(this, documentation.FilePath);
        }

        private void Compile()
        {
            if (!CompileSelected())
                NavWindowMessages.ShowOk("Nothing compiled", "Compiling needs a connected NAV client and no other function running.", NavisionGridName);
        }

        /// <summary>Captions the tool bar and the context menu in the language of the settings.</summary>
        internal void ApplyLanguage()
        {
            var language = LanguageReader.GetInstance();
            foreach (Button button in toolbar.Items)
                button.Content = language.GetLanguageNode((string)button.Tag);
            foreach (MenuItem item in navisionGrid.ContextMenu.Items)
                item.Header = language.GetLanguageNode((string)item.Tag);
        }

        public void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// Builds the grid's parts: the connect toolbar, the TFS info line and the type chooser on
        /// top, the progress bar below, and the object grid inside the loading adorner.
        /// </summary>
        private void BuildParts()
        {
            toolbar = new ToolBar();
            foreach (var command in new[] { "File", "EmptyFile", "Client", "Disconnect" })
            {
                var button = new Button { Tag = command };
                button.Click += OnToolbarClick;
                toolbar.Items.Add(button);
            }

            tfsInfo_Server = new Label();
            tfsInfo_Project = new Label();
            tfsInfo_Branch = new Label();
            tfsInfo_Label = new Label();
            tfsInfo_labelInfoContainer = new StackPanel { Orientation = Orientation.Horizontal };
            tfsInfo_labelInfoContainer.Children.Add(tfsInfo_Label);
            TfsInfo = new StackPanel { Orientation = Orientation.Horizontal, Visibility = isTfsMode ? Visibility.Visible : Visibility.Collapsed };
            TfsInfo.Children.Add(tfsInfo_Server);
            TfsInfo.Children.Add(tfsInfo_Project);
            TfsInfo.Children.Add(tfsInfo_Branch);
            TfsInfo.Children.Add(tfsInfo_labelInfoContainer);

            navObjectTypeChooser = new NavObjectTypeChooser();
            navObjectTypeChooser.NavObjectTypeChanged += (sender, navObjectType, oldNavObjectType) => navObjectTypeChooser_NavObjectTypeChanged(navObjectType, oldNavObjectType);

            progressBarLoading = new ProgressBarEx();
            progressBarLoadingContainer = new DockPanel { Visibility = Visibility.Collapsed };
            progressBarLoadingContainer.Children.Add(progressBarLoading);

            navisionGrid = new XamDataGridEx { AutoGenerateColumns = false, IsReadOnly = true, ContextMenu = new ContextMenu() };
            ShowObjectColumns();
            navisionGrid.SelectedItemsChanged += navisionGrid_SelectedItemsChanged;
            navisionGrid.KeyDown += OnGridKeyDown;
            navisionGrid.ClipboardCopying += navisionGrid_ClipboardCopying;
            foreach (var function in new[] { "Mark", "Unmark", "ToggleMarking", "ChangedOnly", "FieldFilter", "TableFilter", "ClearFilters", "CopyObjectText", "PasteObjectText", "Documentation", "ActivateClient", "Compile",
                "CopyToGrid", "CompareWithGrid", "WhereUsed", "Search", "Replace", "TfsHistory", "TfsView", "TfsCompare", "TfsLabels", "TfsCreateLabel", "TfsCreateBranch" })
            {
                // The TFS functions appear when the tfs_enabled setting is on.
                var item = new MenuItem { Tag = function, Visibility = function.StartsWith("Tfs") && !Settings.Default.tfs_enabled ? Visibility.Collapsed : Visibility.Visible };
                item.Click += OnToolbarClick;
                navisionGrid.ContextMenu.Items.Add(item);
            }
            var changedRow = new DataTrigger { Binding = new Binding("Modified"), Value = true };
            changedRow.Setters.Add(new Setter(Control.BackgroundProperty, new Binding("IsChangedColor") { Source = this }));
            navisionGrid.RowStyle = new Style(typeof(DataGridRow));
            navisionGrid.RowStyle.Triggers.Add(changedRow);
            RegisterDragDrop();
            ApplyLanguage();
            Loaded += OnGridLoaded;

            LoadingAdorner = new AdornedControl { Content = navisionGrid, AdornerContent = new TextBlock { Text = "Loading...", HorizontalAlignment = HorizontalAlignment.Center, VerticalAlignment = VerticalAlignment.Center } };

            var root = new DockPanel();
            foreach (var part in new FrameworkElement[] { toolbar, TfsInfo, navObjectTypeChooser })
            {
                DockPanel.SetDock(part, Dock.Top);
                root.Children.Add(part);
            }
            DockPanel.SetDock(progressBarLoadingContainer, Dock.Bottom);
            root.Children.Add(progressBarLoadingContainer);
            root.Children.Add(LoadingAdorner);
            Content = root;
        }

        private void ShowLoading()
        {
            isLoading = true;
            ShowObjectColumns();
            progressBarLoading.Value = 0;
            progressBarLoading.ProgressBarViewMode = ProgressBarViewMode.Default;
            progressBarLoadingContainer.Visibility = Visibility.Visible;
            LoadingAdorner.ShowAdorner();
        }

        /// <summary>
        /// Asks which running NAV client to connect to, connects both connectors to it and loads the
        /// objects of the chosen type.
        /// </summary>
        private void ConnectToClient()
        {
            var dialog = new ChooseNavisionClientDialog(NavConnector.GetNavisionClients()) { Owner = Window.GetWindow(this) };
            if (dialog.ShowDialog() == true)
                LoadFromClient(dialog.SelectedClient.Handle);
        }

        /// <summary>Connects the grid to the running NAV client with this handle and loads its objects.</summary>
        public void LoadFromClient(IntPtr clientHandle)
        {
            Disconnect();
            // Disconnect released the TFS connector; the client gets a new one.
            Tfs = tfsConnector = new TfsConnector();
            ConnectToNavisionClient(clientHandle);
            ShowTfsInfo();
            if (navConnector.Connection == null)
                return;
            loadingMode = NavisionGridLoadingMode.LoadObjectsFromClient;
            typeLoaded.Clear();
            StartClientLoading(false);
        }

        private void StartClientLoading(bool navObjectTypeChanged)
        {
            // The grid's current worker is the only one whose events reach it.
            if (loadingWorker != null)
                loadingWorker.CancelAsync();
            ShowLoading();
            loadingWorker = ThreadManager.StartLoadingThread(this, navObjectTypeChanged);
            loadingWorker.ProgressChanged += OnLoadingProgressChanged;
            loadingWorker.RunWorkerCompleted += OnLoadingCompleted;
        }
    }
}
