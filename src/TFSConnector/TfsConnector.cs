using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.TeamFoundation.Client;
using Microsoft.TeamFoundation.VersionControl.Client;
using selsanex.COMNavConnector.NavisionClasses;
using selsanex.NavObjectEditor.Properties;
using selsanex.NavObjectEditorLibrary.TFS;
using selsanex.NavObjectEditorLibrary.XmlClasses;

namespace selsanex.TFSConnector
{
    /// <summary>Connection to the TFS version store for one grid.</summary>
    public class TfsConnector : IDisposable
    {
        /// <summary>The project collection at the server the settings name.</summary>
        private readonly TfsTeamProjectCollection projectCollection;

        /// <summary>Connects to the server the settings name (tfs_server).</summary>
        public TfsConnector() : this(Settings.Default.tfs_server)
        {
        }

        /// <summary>Connects to the server at that address.</summary>
        public TfsConnector(string serverAddress)
        {
            projectCollection = new TfsTeamProjectCollection(new Uri(serverAddress));
            VersionControlServer = projectCollection.GetService<VersionControlServer>();
        }

        /// <summary>Window handle of the NAV client whose objects are kept in TFS.</summary>
        public IntPtr NavisionClientHandle { get; set; }

        /// <summary>The version control of the server.</summary>
        public VersionControlServer VersionControlServer { get; private set; }

        /// <summary>The version the grid reads its objects at: the label chosen in ViewLabelDialog; null for the latest.</summary>
        public VersionSpec WorkingVersionSpec { get; set; }

        /// <summary>
        /// Server folder of the project that keeps the objects of the connected NAV client: "$/" and
        /// the tfs_project setting with the client's %server% and %database%; null without a client.
        /// </summary>
        internal string ProjectPath
        {
            get
            {
                var connection = new NavConnector { NavisionClientHandle = NavisionClientHandle }.Connection;
                if (connection == null)
                    return null;
                return "$/" + Settings.Default.tfs_project.Replace("%server%", connection.NavisionClientInfo.ServerName).Replace("%database%", connection.NavisionClientInfo.DatabaseName);
            }
        }

        /// <summary>All labels of the server.</summary>
        public List<VersionControlLabel> GetAllLabels()
        {
            return VersionControlServer.QueryLabels(null).ToList();
        }

        /// <summary>
        /// The item at the version, as an XML document: its changeset (NodeChanges.ChangesetNode, ID 0
        /// when the item did not exist yet) and its object text (empty when it did not exist or was
        /// deleted). Without a version the item is read as the server holds it now.
        /// </summary>
        public string GetHistoryItem(string path, VersionSpec version, string owner, RecursionType recursion)
        {
            if (version == null)
                version = VersionSpec.Latest;
            var changeset = VersionControlServer.QueryHistory(path, version, recursion).FirstOrDefault();
            var text = "";
            if (changeset != null)
                using (var reader = new StreamReader(changeset.Changes.First(change => change.Item.ServerItem == path).Item.DownloadFile()))
                    text = reader.ReadToEnd();
            return new XDocument(new XElement("HistoryItem",
                new XElement(NodeChanges.ChangesetNode.ToString(), new XAttribute("ID", changeset == null ? 0 : changeset.ChangesetId)),
                new XElement("ObjectText", new XCData(text)))).ToString();
        }

        /// <summary>The changesets of the connected NAV client's project, newest first; null without a client.</summary>
        public List<ChangesetInfo> GetFilteredChangesetsList()
        {
            var projectPath = ProjectPath;
            if (projectPath == null)
                return null;
            return VersionControlServer.QueryHistory(projectPath, null, RecursionType.Full).Select(changeset => new ChangesetInfo { ChangesetID = changeset.ChangesetId }).ToList();
        }

        /// <summary>The changesets that changed the item, newest first.</summary>
        public List<Changeset> GetChangesets(string path)
        {
            return VersionControlServer.QueryHistory(path, VersionSpec.Latest, RecursionType.None).ToList();
        }

        /// <summary>Labels the items of the project (ProjectPath) as they are now with that name and comment.</summary>
        public void CreateLabel(string name, string comment, string projectPath)
        {
            VersionControlServer.CreateLabel(new VersionControlLabel(VersionControlServer, name, VersionControlServer.AuthorizedUser, projectPath, comment), new[] { new LabelItemSpec(new ItemSpec(projectPath, RecursionType.Full), VersionSpec.Latest, false) }, LabelChildOption.Replace);
        }

        /// <summary>
        /// Branches the project (ProjectPath) as it is now into a sibling folder of that name, in one
        /// changeset with that comment; returns the branch's server path.
        /// </summary>
        public string CreateBranch(string branchName, string comment, string projectPath)
        {
            var branchPath = projectPath.Substring(0, projectPath.LastIndexOf('/') + 1) + branchName;
            VersionControlServer.CreateBranch(projectPath, branchPath, VersionSpec.Latest, VersionControlServer.AuthorizedUser, comment, null, null, null);
            return branchPath;
        }

        public void Dispose()
        {
            projectCollection.Dispose();
        }
    }
}
