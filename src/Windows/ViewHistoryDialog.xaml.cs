using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using ChangesetModels;
using Microsoft.TeamFoundation.VersionControl.Client;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditor.Windows;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
using selsanex.NavObjectEditorLibrary.TFS;
using selsanex.NavObjectEditorLibrary.XmlClasses;
using selsanex.TFSConnector;
using System.Windows.Controls;
using selsanex.NavObjectListEditorLibrary;

namespace selsanex.NavObjectEditor.Windows
{
    public partial class ViewHistoryDialog : Window
    {
        /// <summary>The changesets.</summary>
        private readonly List<Changeset> _changesets;

        /// <summary>The tfs connector.</summary>
        private readonly TfsConnector _tfsConnector;

        /// <summary>Path to the file, we had to move remote version of this file to local to get changesets.</summary>
        private readonly string _filePath;

        /// <summary>the NAV object the was selected in the NAV grid.</summary>
        private readonly NavObject _navObject;

        /// <summary>Instance of the Nav grid. Used to update its content if the version of the NavObjec is changed.</summary>
        private NavisionGrid _navisionGrid;

        /// <summary>file created from the oldest selected changeset.</summary>
        private TemporaryFile _oldTempFile;

        /// <summary>file created from the newer selected change set.</summary>
        private TemporaryFile _newTempFile;

        /// <summary>The selected changeset.</summary>
        private Changeset _selectedChangeset;
        #region Class properties
        #region Public properties

        /// <summary>The selected changeset.</summary>
        public Changeset SelectedChangeset
        {
            // Stays null until the first selection in the changeset list.
            get { return _selectedChangeset; }
        }
        #endregion
        #endregion

        #region Constructors and Destructors

        /// <summary>Initializes a new instance of the <see cref="ViewHistoryDialog" /> class.</summary>
        public ViewHistoryDialog(NavisionGrid navisionGrid, NavObject navObject, string filePath, List<Changeset> changesets, TfsConnector tfsConnector)
        {
            // Must run first, because the constructor uses changesetList, which exists only after
            // the XAML is loaded.
            InitializeComponent();

            _navisionGrid = navisionGrid;
            _changesets = changesets;
            _tfsConnector = tfsConnector;
            _navObject = navObject;
            _filePath = filePath;

            // datasource of the changeset list
            changesetList.DisplayMemberPath = "Comment";
            // SelectedValue is therefore the comment text, not the changeset.
            changesetList.SelectedValuePath = "Comment";

            changesetList.SelectionChanged += onChangesetListSelectionChanged;
            // The list is filled only once the window has loaded, so the selection handler never
            // runs before that.
            Loaded += fillChangesetList;
        }
        #endregion
        #region Members

        /// <summary>Fills the changeset list.</summary>
        private void fillChangesetList(object sender, EventArgs e)
        {
            // datasource of the changeset list
            changesetList.ItemsSource = _changesets.ConvertAll(changeset => new ChangesetItem(changeset));

            // Brings the dialog forward after the list is filled.
            Focus();

        }
        /// <summary>
        /// Reads the two temporary files written by the last selection, so call it only after
        /// onChangesetListSelectionChanged has set both.
        /// </summary>
        private void generateCompare()
        {
            string oldVersionText;
            string newVersionText;

            oldVersionText = _oldTempFile.ReadAllText();

            newVersionText = _newTempFile.ReadAllText();

            NavEditor.CompareVersion(oldVersionText, newVersionText, _filePath);
        }

        /// <summary>Handles the OnSelectionChanged event of the changesetList control.</summary>
        private void onChangesetListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Only the first newly selected entry is used; the entries are the ChangesetItem
            // objects built in fillChangesetList. A deselection adds none and shows nothing.
            if (e.AddedItems.Count == 0)
                return;
            var selectedItem = (ChangesetItem)e.AddedItems[0];
            _selectedChangeset = selectedItem.Changeset;

            string itemPath = NavEditor.GetProjectPath(_tfsConnector, _filePath);
            var workspaceManager = new WorkspaceManager(_tfsConnector, MainWindow.WindowTitle);
            bool itemIsAdded = workspaceManager.IsItemAdded(itemPath);
            var itemIsEdited = workspaceManager.IsItemEdited(itemPath);

            // does the item was created  new? - than there is no old version

            // for each change we have to create two local files: one contains the older version, the otherone the newer version of an changeset
            // if the object changed, i had to take all nav object proerties versions from the newer one
            var oldVersion = _tfsConnector.GetHistoryItem(itemPath, null, workspaceManager.CurrentWorkspace.OwnerName, RecursionType.None);
            // The older side asks for no version spec, while the newer side is pinned to the
            // selected changeset's id.
            var newVersion = _tfsConnector.GetHistoryItem(itemPath, new ChangesetVersionSpec(selectedItem.Changeset.ChangesetId), workspaceManager.CurrentWorkspace.OwnerName, RecursionType.None);
            // Only the first change of the changeset decides whether it counts as an add or a
            // delete.
            var changeType = selectedItem.Changeset.Changes[0].ChangeType;
            // create temporary files in a specific folder in the ducuments dir
            _oldTempFile = new TemporaryFile(FileType.OldHistoryItemFile, oldVersion);
            _newTempFile = new TemporaryFile(FileType.NewHistoryItemFile, newVersion);

            if (changeType == ChangeType.Add)
            {
                // there are no old version of the object
                _oldTempFile.DeleteOnDispose = false; // becaus the nav object dispose it
            }
            if (changeType == ChangeType.Delete)// the new version does not exists
            {
                _newTempFile.DeleteOnDispose = false; // becaus the nav object dispose it
            }
            // later disposed with the NavObject -> NavHelper -> TempFile
            // fill list
            var changesList = new ChangesetFilterList
            {
                OldChangesetID = _oldTempFile.ChangesetID,
                NewChangesetID = _newTempFile.ChangesetID
            };

            // change type add means, that the NAV object was not created from the first, older version of an changeset
            bool isNewObject = itemIsAdded || changeType == ChangeType.Add;

            // Only the older reader gets the new-object flag and the connector; the newer one is
            // read with defaults.
            NavXmlDocumentReader oldDocument = new NavXmlDocumentReader(_oldTempFile, isNewObject, _tfsConnector);
            NavXmlDocumentReader newDocument = new NavXmlDocumentReader(_newTempFile);

            var navObject = NavFactory.CreateObject(_oldTempFile, isNewObject, _tfsConnector);
            // does we show the ready made filtered list
            if (_tfsConnector.GetFilteredChangesetsList() != null)
                // we have to know, if the object was created/changed by the selected change
                // all previous selected changesets has to excluded for the current selected one
                foreach (var changesetInfo in _tfsConnector.GetFilteredChangesetsList())
                    // if the older changeset was a creation, we can't exclude them from a new created nav object
                    if (navObject.HeadChangeset.ChangesetID != changesetInfo.ChangesetID || changeType != ChangeType.Add)
                        changesList.ChangesetInfoList.Add(changesetInfo);
            // Runs while the head changeset still carries the id read from the older file; the
            // next line moves it to the newer version.
            var deletedFieldIDs = new NavObjectProcessor(navObject).ProcessDeletedFields(oldDocument, newDocument, changesList);

            navObject.HeadChangeset.ChangesetID = newDocument.GetChangeInfo(NodeChanges.ChangesetNode).ID;

            if (!itemIsEdited) // pendingchanges are not processed by this methode
                new NavObjectProcessor(navObject).ProcessNavFields(oldDocument, newDocument, changesList, deletedFieldIDs);

            // Set after processing, so the filter list above was built with the ids the temporary
            // files had on creation.
            _oldTempFile.ChangesetID = oldDocument.GetChangeInfo(NodeChanges.ChangesetNode).ID;
            _newTempFile.ChangesetID = newDocument.GetChangeInfo(NodeChanges.ChangesetNode).ID;

            // since we have the navobject we can export it
            if (File.Exists(FileConverter.GetFullPath(_filePath)))
            {
                // With pending edits the list stays empty, so the grid marks no changed fields.
                _navisionGrid.ChangedFields.Clear();//clear the list
                if (!itemIsEdited) // pendingchanges are not processed by this methode
                    _navisionGrid.ChangedFields = navObject.HeadChangeset.ChangedFields;
                _navisionGrid.UpdateDataSource(navObject.MainSection);
                // Set before exporting; the export overwrites the file at _filePath with the
                // rebuilt version.
                navObject.SavePath = _filePath;
                navObject.ExportToFile(_filePath);
            }
            else
            {
                System.Windows.MessageBox.Show(MessageRessource.FileIsNotExisting + _filePath, MessageRessource.FileNotFoundTitle, MessageBoxButton.OK);
                Close();
                return;
            }
            // The comparison reads the temporary files, not the exported file.
            generateCompare();
        }
        #endregion

    }
}
