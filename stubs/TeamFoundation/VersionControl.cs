// Stand-in for the Team Foundation Server version control client
// (Microsoft.TeamFoundation.VersionControl.Client) together with the server it talks to. It is a
// plain local stand-in: each server address keeps its changesets, labels and workspaces in the
// memory of this process. A workspace works on server paths and takes an item's text with its
// pending change, instead of reading it from a mapped local folder. No network.
// A server address, when first opened, takes its content from the folder that the environment
// variable TFS_STANDIN names: each subfolder named by a number, in ascending order, is checked in
// as one changeset with that name as its comment, each file below it as the item "$/" + its path
// relative to the subfolder (added when new, edited otherwise).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Microsoft.TeamFoundation.VersionControl.Client
{
    public enum ChangeType
    {
        Add,
        Edit,
        Delete,
        Branch
    }

    /// <summary>None: the item itself; Full: the item and everything below it.</summary>
    public enum RecursionType
    {
        None,
        Full
    }

    /// <summary>A version of the items on the server.</summary>
    public abstract class VersionSpec
    {
        /// <summary>The newest version.</summary>
        public static LatestVersionSpec Latest
        {
            get { return new LatestVersionSpec(); }
        }

        /// <summary>The number of the changeset this version stands for.</summary>
        internal abstract int GetChangesetId(VersionControlServer server);
    }

    public class ChangesetVersionSpec : VersionSpec
    {
        public ChangesetVersionSpec(int changeset)
        {
            ChangesetId = changeset;
        }

        public int ChangesetId { get; private set; }

        internal override int GetChangesetId(VersionControlServer server)
        {
            return ChangesetId;
        }
    }

    /// <summary>The newest version: the changeset of the last check-in.</summary>
    public class LatestVersionSpec : VersionSpec
    {
        internal override int GetChangesetId(VersionControlServer server)
        {
            return server.GetLatestChangesetId();
        }
    }

    /// <summary>The version a label marks.</summary>
    public class LabelVersionSpec : VersionSpec
    {
        public LabelVersionSpec(string label)
        {
            Label = label;
        }

        public string Label { get; private set; }

        internal override int GetChangesetId(VersionControlServer server)
        {
            return server.QueryLabels(Label).Single().ChangesetId;
        }
    }

    /// <summary>One version of a file on the server.</summary>
    public class Item
    {
        private readonly string text;

        internal Item(string serverItem, string text)
        {
            ServerItem = serverItem;
            this.text = text;
        }

        public string ServerItem { get; private set; }

        /// <summary>The content of this version.</summary>
        public Stream DownloadFile()
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(text));
        }
    }

    public class Change
    {
        public ChangeType ChangeType { get; set; }

        public Item Item { get; set; }
    }

    public class Changeset
    {
        public int ChangesetId { get; set; }

        public DateTime CreationDate { get; set; }

        public string Committer { get; set; }

        public string Comment { get; set; }

        public Change[] Changes { get; set; }
    }

    public class VersionControlLabel
    {
        public VersionControlLabel(VersionControlServer versionControlServer, string name, string owner, string scope, string comment)
        {
            Name = name;
            Comment = comment;
        }

        public int LabelId { get; set; }

        public string Name { get; set; }

        public string Comment { get; set; }

        /// <summary>
        /// The changeset the label marks: that of the version its items were labelled at. The
        /// stand-in reads every item at that changeset under the label, not only the labelled ones.
        /// </summary>
        internal int ChangesetId { get; set; }
    }

    /// <summary>A server path, alone or with everything below it.</summary>
    public class ItemSpec
    {
        public ItemSpec(string item, RecursionType recursionType)
        {
            Item = item;
            RecursionType = recursionType;
        }

        public string Item { get; private set; }

        public RecursionType RecursionType { get; private set; }
    }

    /// <summary>Items to label, at a version.</summary>
    public class LabelItemSpec
    {
        public LabelItemSpec(ItemSpec itemSpec, VersionSpec version, bool exclude)
        {
            ItemSpec = itemSpec;
            Version = version;
            Exclude = exclude;
        }

        public ItemSpec ItemSpec { get; private set; }

        public VersionSpec Version { get; private set; }

        public bool Exclude { get; private set; }
    }

    /// <summary>What becomes of a label of the same name: Replace makes it anew.</summary>
    public enum LabelChildOption
    {
        Replace
    }

    /// <summary>Check-in notes, policy overrides and workspace mappings of a branch; the stand-in keeps none.</summary>
    public class CheckinNote
    {
    }

    public class PolicyOverrideInfo
    {
    }

    public class Mapping
    {
    }

    public class PendingChange
    {
        public ChangeType ChangeType { get; set; }

        public string ServerItem { get; set; }

        internal string Text { get; set; }
    }

    /// <summary>The workspace of one owner on one computer, with its pending changes.</summary>
    public class Workspace
    {
        private readonly VersionControlServer server;
        private readonly List<PendingChange> pendingChanges = new List<PendingChange>();

        internal Workspace(VersionControlServer server, string name, string owner)
        {
            this.server = server;
            Name = name;
            OwnerName = owner;
            Computer = Environment.MachineName;
        }

        public string Name { get; private set; }

        public string OwnerName { get; private set; }

        public string Computer { get; private set; }

        public int PendAdd(string serverItem, string text)
        {
            pendingChanges.Add(new PendingChange { ChangeType = ChangeType.Add, ServerItem = serverItem, Text = text });
            return 1;
        }

        public int PendEdit(string serverItem, string text)
        {
            pendingChanges.Add(new PendingChange { ChangeType = ChangeType.Edit, ServerItem = serverItem, Text = text });
            return 1;
        }

        /// <summary>The pending changes of the item.</summary>
        public PendingChange[] GetPendingChanges(string serverItem)
        {
            return pendingChanges.Where(change => change.ServerItem == serverItem).ToArray();
        }

        /// <summary>Stores the pending changes as a new changeset; returns its number.</summary>
        public int CheckIn(string comment)
        {
            var changesetId = server.CheckIn(OwnerName, comment, pendingChanges);
            pendingChanges.Clear();
            return changesetId;
        }
    }

    /// <summary>The version control of one server address, kept in this process.</summary>
    public class VersionControlServer
    {
        private static readonly Dictionary<Uri, VersionControlServer> servers = new Dictionary<Uri, VersionControlServer>();

        private readonly List<Changeset> changesets = new List<Changeset>();
        private readonly List<VersionControlLabel> labels = new List<VersionControlLabel>();
        private readonly List<Workspace> workspaces = new List<Workspace>();

        internal static VersionControlServer Open(Uri uri)
        {
            lock (servers)
            {
                VersionControlServer server;
                if (!servers.TryGetValue(uri, out server))
                {
                    servers.Add(uri, server = new VersionControlServer());
                    server.CheckInFolder(Environment.GetEnvironmentVariable("TFS_STANDIN"));
                }
                return server;
            }
        }

        /// <summary>Checks in each subfolder of the folder whose name is a number, in ascending order, as one changeset.</summary>
        private void CheckInFolder(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            int number;
            foreach (var changesetFolder in Directory.GetDirectories(folder).Where(path => int.TryParse(Path.GetFileName(path), out number)).OrderBy(path => int.Parse(Path.GetFileName(path))))
                CheckIn(AuthorizedUser, Path.GetFileName(changesetFolder), Directory.GetFiles(changesetFolder, "*", SearchOption.AllDirectories).Select(file =>
                {
                    var serverItem = "$/" + file.Substring(changesetFolder.Length + 1).Replace('\\', '/');
                    var changeType = QueryHistory(serverItem, null, RecursionType.None).Any() ? ChangeType.Edit : ChangeType.Add;
                    return new PendingChange { ChangeType = changeType, ServerItem = serverItem, Text = File.ReadAllText(file, Encoding.Default) };
                }).ToList());
        }

        /// <summary>The user this process runs as.</summary>
        public string AuthorizedUser
        {
            get { return Environment.UserName; }
        }

        public Workspace CreateWorkspace(string name, string owner)
        {
            var workspace = new Workspace(this, name, owner);
            workspaces.Add(workspace);
            return workspace;
        }

        /// <summary>The workspaces of that name, owner and computer; null matches any.</summary>
        public Workspace[] QueryWorkspaces(string workspaceName, string workspaceOwner, string computer)
        {
            return workspaces.Where(w => (workspaceName == null || w.Name == workspaceName) && (workspaceOwner == null || w.OwnerName == workspaceOwner) && (computer == null || w.Computer == computer)).ToArray();
        }

        /// <summary>Labels the items at the version of the first spec; it replaces a label of that name, keeping its id.</summary>
        public void CreateLabel(VersionControlLabel label, LabelItemSpec[] labelSpecs, LabelChildOption childOption)
        {
            var replaced = labels.Find(old => old.Name == label.Name);
            label.LabelId = replaced == null ? labels.Count + 1 : replaced.LabelId;
            labels.Remove(replaced);
            label.ChangesetId = labelSpecs[0].Version.GetChangesetId(this);
            labels.Add(label);
        }

        /// <summary>The labels of that name; a null name gives all.</summary>
        public VersionControlLabel[] QueryLabels(string labelName)
        {
            return labels.Where(label => labelName == null || label.Name == labelName).ToArray();
        }

        /// <summary>
        /// The changesets up to the version (null: the newest) that changed the path (or, with
        /// RecursionType.Full, anything below it), newest first.
        /// </summary>
        public IEnumerable<Changeset> QueryHistory(string path, VersionSpec version, RecursionType recursion)
        {
            var last = version == null ? changesets.Count : version.GetChangesetId(this);
            return changesets.Where(changeset => changeset.ChangesetId <= last && changeset.Changes.Any(change => change.Item.ServerItem == path || (recursion == RecursionType.Full && change.Item.ServerItem.StartsWith(path + "/")))).Reverse().ToList();
        }

        /// <summary>The number of the newest changeset; 0 before the first.</summary>
        public int GetLatestChangesetId()
        {
            return changesets.Count;
        }

        /// <summary>
        /// Copies the items below the source path, as they are at the version, below the target
        /// path in one changeset of the owner; returns its number.
        /// </summary>
        public int CreateBranch(string sourcePath, string targetPath, VersionSpec version, string owner, string comment, CheckinNote checkinNote, PolicyOverrideInfo policyOverride, Mapping[] mappings)
        {
            var items = QueryHistory(sourcePath, version, RecursionType.Full).SelectMany(changeset => changeset.Changes).Where(change => change.Item.ServerItem.StartsWith(sourcePath + "/")).GroupBy(change => change.Item.ServerItem).Select(changes => changes.First()).Where(change => change.ChangeType != ChangeType.Delete);
            return CheckIn(owner, comment, items.Select(change => new PendingChange { ChangeType = ChangeType.Branch, ServerItem = targetPath + change.Item.ServerItem.Substring(sourcePath.Length), Text = new StreamReader(change.Item.DownloadFile()).ReadToEnd() }).ToList());
        }

        internal int CheckIn(string committer, string comment, List<PendingChange> pendingChanges)
        {
            var changeset = new Changeset
            {
                ChangesetId = changesets.Count + 1,
                CreationDate = DateTime.Now,
                Committer = committer,
                Comment = comment,
                Changes = pendingChanges.Select(change => new Change { ChangeType = change.ChangeType, Item = new Item(change.ServerItem, change.Text) }).ToArray()
            };
            changesets.Add(changeset);
            return changeset.ChangesetId;
        }
    }
}
