/*
 * Runs TfsConnector against a version control server: checking in two versions of a table object,
 * labelling, reading history by changeset, label or latest, listing changesets, branching, and
 * diffing fields between versions. Each test stores under a fresh GUID path with its own workspace
 * owner name, so repeated runs add new items instead of clashing. The diff test wraps two history
 * reads in temporary files and feeds them to the XML readers and NavObjectProcessor.
 */
using System;
using System.Linq;
using System.Reflection;
using Microsoft.TeamFoundation.VersionControl.Client;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.TFS;
using selsanex.NavObjectEditorLibrary.XmlClasses;
using selsanex.NavObjectListEditorLibrary;
using selsanex.TFSConnector;
using Xunit;

namespace NavObjectEditor.Tests
{
    public class TfsTests
    {
        /// <summary>The tfs_server default of the settings, which Mono cannot read (they name WPF colours).</summary>
        private const string Server = "http://localhost:8080/tfs";

        /// <summary>
        /// Version1 has a third field and Name as Text30; Version2 drops that field and widens Name
        /// to Text50, so Old Field and Text50 tell the versions apart.
        /// </summary>
        private const string Version1 = "OBJECT Table 50000 Test\r\n{\r\n  FIELDS\r\n  {\r\n    { 1   ;   ;No.                 ;Code20        }\r\n    { 2   ;   ;Name                ;Text30        }\r\n    { 3   ;   ;Old Field           ;Integer       }\r\n  }\r\n}\r\n";
        private const string Version2 = "OBJECT Table 50000 Test\r\n{\r\n  FIELDS\r\n  {\r\n    { 1   ;   ;No.                 ;Code20        }\r\n    { 2   ;   ;Name                ;Text50        }\r\n  }\r\n}\r\n";

        /// <summary>Checks in the two versions of one object; returns the path and the two changesets.</summary>
        private static Tuple<string, int, int> StoreTwoVersions(TfsConnector tfs, string owner)
        {
            // A GUID file name makes PendAdd always add a new item, whatever earlier runs stored.
            var path = "$/Project/" + Guid.NewGuid() + ".txt";
            var workspace = tfs.VersionControlServer.CreateWorkspace("TfsTests", owner);
            workspace.PendAdd(path, Version1);
            // CheckIn returns the changeset number; the tuple holds the path, then the first and
            // second changesets.
            var first = workspace.CheckIn("first version");
            workspace.PendEdit(path, Version2);
            return Tuple.Create(path, first, workspace.CheckIn("second version"));
        }

        [Fact]
        public void ConnectorListsLabelsAndReadsAnItemAtAChangeset()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var stored = StoreTwoVersions(tfs, "ann");
                // The label covers all of $/Project as it stands after the second check-in.
                tfs.CreateLabel("labelA_tests", "after the second version", "$/Project");

                Assert.Contains(tfs.GetAllLabels(), label => label.Name == "labelA_tests" && label.Comment == "after the second version");
                // Reading at the first changeset must give Version1, with the old field and
                // without the widened Name.
                var text = tfs.GetHistoryItem(stored.Item1, new ChangesetVersionSpec(stored.Item2), "ann", RecursionType.None);
                Assert.Contains("Old Field", text);
                Assert.DoesNotContain("Text50", text);
                // The returned text carries the changeset id as an ID attribute, which the later
                // history tests rely on.
                Assert.Contains("ID=\"" + stored.Item2 + "\"", text);
            }
        }

        [Fact]
        public void HistoryItemWithoutVersionIsTheLatestText()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var stored = StoreTwoVersions(tfs, "cid");
                // A null version spec reads the latest text; the user name differs from the
                // workspace owner.
                var text = tfs.GetHistoryItem(stored.Item1, null, "nobody", RecursionType.None);
                Assert.Contains("Text50", text);
                Assert.Contains("ID=\"" + stored.Item3 + "\"", text);
            }
        }

        [Fact]
        public void ChangesetsOfAnItemComeNewestFirst()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var stored = StoreTwoVersions(tfs, "dan");
                // GetChangesets lists the item's changesets newest first: second check-in, then
                // first.
                Assert.Equal(new[] { stored.Item3, stored.Item2 }, tfs.GetChangesets(stored.Item1).Select(changeset => changeset.ChangesetId));
            }
        }

        [Fact]
        public void CreatedLabelIsListedAndReadsTheItemsAsTheyWere()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var path = "$/Labelled/" + Guid.NewGuid() + ".txt";
                var name = "labelA_" + Guid.NewGuid();
                var workspace = tfs.VersionControlServer.CreateWorkspace("TfsTests", "eve");
                workspace.PendAdd(path, Version1);
                workspace.CheckIn("first version");
                // The label is taken between the two check-ins, so reading by label must give
                // Version1 although Version2 is newer.
                tfs.CreateLabel(name, "made on the first version", "$/Labelled");
                workspace.PendEdit(path, Version2);
                workspace.CheckIn("second version");

                Assert.Contains(tfs.GetAllLabels(), label => label.Name == name && label.Comment == "made on the first version");
                Assert.Contains("Old Field", tfs.GetHistoryItem(path, new LabelVersionSpec(name), "eve", RecursionType.None));
            }
        }

        [Fact]
        public void CreatedBranchHoldsTheProjectsItems()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var stored = StoreTwoVersions(tfs, "fay");
                var name = "Branch" + Guid.NewGuid();
                // The item's path in the branch swaps the $/Project prefix for the branch root, so
                // $/Project/x.txt becomes $/ plus name plus /x.txt.
                var item = "$/" + name + stored.Item1.Substring("$/Project".Length);

                // CreateBranch returns the server path of the new branch root.
                Assert.Equal("$/" + name, tfs.CreateBranch(name, "branched", "$/Project"));
                Assert.Contains("Text50", tfs.GetHistoryItem(item, null, "fay", RecursionType.None));
                // History of the branched item is expected to show a single changeset, the branch
                // itself with its comment.
                Assert.Equal("branched", tfs.GetChangesets(item).Single().Comment);
            }
        }

        [Fact]
        public void HistoryReportsADeletedFieldAndMarksAChangedOne()
        {
            using (var tfs = new TfsConnector(Server))
            {
                var stored = StoreTwoVersions(tfs, "bob");
                // Each version's history text is written to its own temporary file of the matching
                // kind for the readers below.
                using (var oldFile = new TemporaryFile(FileType.OldHistoryItemFile, tfs.GetHistoryItem(stored.Item1, new ChangesetVersionSpec(stored.Item2), "bob", RecursionType.None)))
                using (var newFile = new TemporaryFile(FileType.NewHistoryItemFile, tfs.GetHistoryItem(stored.Item1, new ChangesetVersionSpec(stored.Item3), "bob", RecursionType.None)))
                {
                    var oldDocument = new NavXmlDocumentReader(oldFile, false, tfs);
                    var newDocument = new NavXmlDocumentReader(newFile);
                    // The object is built from the old version, and processing then brings in the
                    // changes from the new one.
                    var navObject = NavFactory.CreateObject(oldFile, false, tfs);
                    var changesList = new ChangesetFilterList();

                    // The deleted field ids found first are handed on to ProcessNavFields.
                    var deletedFieldIDs = new NavObjectProcessor(navObject).ProcessDeletedFields(oldDocument, newDocument, changesList);
                    new NavObjectProcessor(navObject).ProcessNavFields(oldDocument, newDocument, changesList, deletedFieldIDs);

                    // Field 3 is missing from Version2 and must be the only deleted id.
                    Assert.Equal(new[] { 3 }, deletedFieldIDs);
                    // Field 2 changed type from Text30 to Text50 and is marked changed in the head
                    // changeset; field 1 is identical and must not be.
                    Assert.Contains(2, navObject.HeadChangeset.ChangedFields);
                    Assert.DoesNotContain(1, navObject.HeadChangeset.ChangedFields);
                    Assert.Contains("Text50", navObject.ObjectText);
                }
            }
        }

        [Fact]
        public void ChangesetItemShowsIdCommitterCommentAndFirstChangeType()
        {
            // ChangesetItem is internal: naming it makes Mono load the program's friend assemblies
            // from its attributes, which fails on ThemeInfo (PresentationFramework); so by reflection.
            var type = typeof(TfsConnector).Assembly.GetType("ChangesetModels.ChangesetItem");
            // Builds a fresh ChangesetItem through its non-public constructor for each read and
            // returns the named property.
            Func<Changeset, string, object> show = (changeset, property) => type.GetProperty(property).GetValue(Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { changeset }, null));
            var withChanges = new Changeset { ChangesetId = 7, Committer = "ann", Comment = "fix", Changes = new[] { new Change { ChangeType = ChangeType.Edit }, new Change { ChangeType = ChangeType.Add } } };

            // The id is shown as a string, and ChangeType comes from the first change only, Edit
            // rather than Add.
            Assert.Equal(new object[] { "7", "ann", "fix", "Edit" }, new[] { "ChangesetID", "Committer", "Comment", "ChangeType" }.Select(property => show(withChanges, property)));
            // A changeset without changes shows an empty ChangeType.
            Assert.Equal("", show(new Changeset { Changes = new Change[0] }, "ChangeType"));
        }
    }
}
