namespace selsanex.NavObjectEditor.UserControls
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Windows;

    using Microsoft.TeamFoundation.VersionControl.Client;

    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.Threading;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.NavObjectEditorLibrary.HelperClasses;
    using selsanex.NavObjectEditorLibrary.NavObjectClasses;
    using selsanex.NavObjectEditorLibrary.XmlClasses;
    using selsanex.NavObjectListEditorLibrary;
    using selsanex.TFSConnector;

    /// <summary>
    /// The grid's TFS functions. They work on the project of the connected NAV client
    /// (TfsConnector.ProjectPath).
    /// </summary>
    public partial class NavisionGrid
    {
        /// <summary>True when the grid is connected to a NAV client; otherwise says that one is needed.</summary>
        private bool CheckTfsClient()
        {
            if (Tfs != null && Tfs.ProjectPath != null)
                return true;
            NavWindowMessages.ShowOk("No NAV client connected", "The TFS functions work on the objects of a grid that is connected to a NAV client.", NavisionGridName);
            return false;
        }

        /// <summary>Shows the server, project, label and branch of the grid's TFS while it is connected to a client.</summary>
        private void ShowTfsInfo()
        {
            isTfsMode = Settings.Default.tfs_enabled && Tfs != null && Tfs.ProjectPath != null;
            TfsInfo.Visibility = isTfsMode ? Visibility.Visible : Visibility.Collapsed;
            if (!isTfsMode)
            {
                tfsInfo_Branch.Content = "";
                return;
            }
            var label = Tfs.WorkingVersionSpec as LabelVersionSpec;
            tfsInfo_Server.Content = Settings.Default.tfs_server;
            tfsInfo_Project.Content = Tfs.ProjectPath;
            tfsInfo_Label.Content = label == null ? "" : label.Label;
        }

        /// <summary>
        /// Writes the current object to its file in the files folder and shows its TFS history;
        /// the grid shows its object list again when the history closes.
        /// </summary>
        private void ShowTfsHistory()
        {
            NavObject navObject = null;
            GetSelectedNavObjects(ref navObject);
            if (navObject == null || !CheckTfsClient())
                return;
            // A full path: the dialog would take a relative one in the files folder once more.
            var filePath = FileConverter.GetFullPath(navObject.FileName);
            navObject.ExportToFile(filePath);
            new ViewHistoryDialog(this, navObject, filePath, Tfs.GetChangesets(NavEditor.GetProjectPath(Tfs, filePath)), Tfs) { Owner = Window.GetWindow(this) }.ShowDialog();
            ShowObjectColumns();
        }

        /// <summary>
        /// Exports the TFS version of the selected objects on the function worker, to view it or,
        /// with compare, to compare it with the grid's version.
        /// </summary>
        private void ExportTfsVersion(bool compare)
        {
            var selected = GetSelectedNavObjects();
            if (selected.Count == 0 || !CheckTfsClient() || !FunctionWorkerEnabled)
                return;
            RunFunctionWorker(ExportTfsVersionWork, NavisionGridFunctions.ExportSelectedTfsToTempFile, NavisionGridFunctions.ExportSelectedTfsToTempFile,
                new object[] { Tfs, selected, compare ? GetCompleteObjectText(selected) : null });
        }

        private static void ExportTfsVersionWork(object sender, DoWorkEventArgs e)
        {
            var arguments = ((BackgroundWorkerResultObject)e.Argument).AdditionalParams;
            var tfsFile = new TemporaryFile(FileType.TfsVersion, GetObjectTextTfs((TfsConnector)arguments[0], (List<NavObject>)arguments[1])) { DeleteOnDispose = false };
            var localText = (string)arguments[2];
            e.Result = localText == null
                ? new BackgroundWorkerResultObject(NavisionGridFunctions.ExportSelectedTfsToTempFile, NavisionGridFunctions.None, null, BackgroundWorkerResult.OnExportTfsViewEvent, new object[] { tfsFile.FilePath })
                : new BackgroundWorkerResultObject(NavisionGridFunctions.ExportSelectedTfsToTempFile, NavisionGridFunctions.None, null, BackgroundWorkerResult.OnExportTfsCompareEvent,
                    new object[] { tfsFile.FilePath, new TemporaryFile(FileType.LocalVersion, localText) { DeleteOnDispose = false }.FilePath });
        }

        /// <summary>The objects' text as the TFS server holds it at the connector's working version, in type and number order.</summary>
        private static string GetObjectTextTfs(TfsConnector tfs, IEnumerable<NavObject> navObjectList)
        {
            return string.Concat(navObjectList.OrderBy(navObject => navObject.Type).ThenBy(navObject => navObject.ObjectNo)
                .Select(navObject => NavXmlDocumentReader.GetObjectText(tfs.GetHistoryItem(NavEditor.GetProjectPath(tfs, navObject.FileName), tfs.WorkingVersionSpec, null, RecursionType.None))));
        }

        /// <summary>Lets the user choose the label the grid reads TFS at.</summary>
        private void ChooseTfsLabel()
        {
            if (!CheckTfsClient())
                return;
            var dialog = new ViewLabelDialog(Tfs) { Owner = Window.GetWindow(this) };
            dialog.ShowDialog();
            if (dialog.WorkingVersionSpec != null)
                Tfs.WorkingVersionSpec = dialog.WorkingVersionSpec;
            ShowTfsInfo();
        }

        /// <summary>Labels the project's items as they are now.</summary>
        private void CreateTfsLabel()
        {
            if (!CheckTfsClient())
                return;
            var dialog = new LabelDialog { Owner = Window.GetWindow(this) };
            if (dialog.ShowDialog() == true)
                Tfs.CreateLabel(dialog.Label, dialog.Comment, Tfs.ProjectPath);
        }

        /// <summary>Branches the project into a sibling folder and shows the branch.</summary>
        private void CreateTfsBranch()
        {
            if (!CheckTfsClient())
                return;
            var dialog = new CreateBranchDialog { Owner = Window.GetWindow(this) };
            if (dialog.ShowDialog() == true)
                tfsInfo_Branch.Content = Tfs.CreateBranch(dialog.BranchName, dialog.Comment, Tfs.ProjectPath);
        }
    }
}
