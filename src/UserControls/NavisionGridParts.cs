namespace selsanex.NavObjectEditor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    using selsanex.COMNavConnector.NavisionClasses;
    using selsanex.NavObjectEditor.Class;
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

        /// <summary>The columns of an object row, as EmptyRecordItem names them.</summary>
        private void ShowObjectColumns()
        {
            navisionGrid.Columns.Clear();
            navisionGrid.Columns.Add(new DataGridCheckBoxColumn { Header = "Marked", Binding = new Binding("Marked") });
            foreach (var column in new[] { "Type", "ID:ObjectNo", "Name:ObjectName", "Modified", "Version List:VersionList", "Date", "Time" })
            {
                var parts = column.Split(':');
                navisionGrid.Columns.Add(new DataGridTextColumn { Header = parts[0], Binding = new Binding(parts[parts.Length - 1]) });
            }
            navisionGrid.DataSource = navObjects;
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
            var toolbar = new ToolBar();
            foreach (var command in new[] { "File", "EmptyFile", "Client", "Disconnect" })
            {
                var button = new Button { Content = command, Tag = command };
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

            navisionGrid = new XamDataGridEx { AutoGenerateColumns = false, IsReadOnly = true };
            ShowObjectColumns();
            navisionGrid.SelectedItemsChanged += navisionGrid_SelectedItemsChanged;
            navisionGrid.KeyDown += OnGridKeyDown;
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
            if (navConnector.Connection == null)
                return;
            loadingMode = NavisionGridLoadingMode.LoadObjectsFromClient;
            typeLoaded.Clear();
            StartClientLoading(false);
        }

        private void StartClientLoading(bool navObjectTypeChanged)
        {
            ShowLoading();
            loadingWorker = ThreadManager.StartLoadingThread(this, navObjectTypeChanged);
            loadingWorker.ProgressChanged += OnLoadingProgressChanged;
            loadingWorker.RunWorkerCompleted += OnLoadingCompleted;
        }
    }
}
