using System.Linq;
using Microsoft.TeamFoundation.VersionControl.Client;
using selsanex.TFSConnector;

namespace selsanex.NavObjectEditorLibrary.TFS
{
    /// <summary>The workspace of the current user on this computer and its pending changes.</summary>
    public class WorkspaceManager
    {
        /// <summary>Opens the user's workspace of that name, creating it when there is none.</summary>
        public WorkspaceManager(TfsConnector tfsConnector, string workspaceName)
        {
            var server = tfsConnector.VersionControlServer;
            CurrentWorkspace = server.QueryWorkspaces(workspaceName, server.AuthorizedUser, System.Environment.MachineName).FirstOrDefault() ?? server.CreateWorkspace(workspaceName, server.AuthorizedUser);
        }

        public Workspace CurrentWorkspace { get; private set; }

        /// <summary>True when the item is pending to be added.</summary>
        public bool IsItemAdded(string itemPath)
        {
            return CurrentWorkspace.GetPendingChanges(itemPath).Any(change => change.ChangeType == ChangeType.Add);
        }

        /// <summary>True when the item has pending edits.</summary>
        public bool IsItemEdited(string itemPath)
        {
            return CurrentWorkspace.GetPendingChanges(itemPath).Any(change => change.ChangeType == ChangeType.Edit);
        }
    }
}
