/*
 * Shows the version-control labels from the TFS connector in a list and records the selected label
 * as a version spec. The constructor fetches every label, keeps those whose names match a set of
 * prefixes, and binds them to changesetList as VersionLabelItem wrappers. When the window loads,
 * UpdateDetails reads the selected item and stores a LabelVersionSpec for its name in the public
 * WorkingVersionSpec field, which callers can read after the dialog closes. Each button handler
 * only closes the window.
 */
namespace selsanex.NavObjectEditor.Windows
{
    using Microsoft.TeamFoundation.VersionControl.Client;
    using selsanex.TFSConnector;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using VersionLabels;

    /// <summary>
    /// Interaction logic for ViewLabelDialog.xaml
    /// </summary>
    public partial class ViewLabelDialog : Window
    {
        /// <summary>
        /// List of version control labels
        /// </summary>
        private List<VersionControlLabel> labelList;

        /// <summary>
        /// The TFS connector
        /// </summary>
        private readonly TfsConnector tfsConnector;

        /// <summary>
        /// The working version spec
        /// </summary>
        public VersionSpec WorkingVersionSpec;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewLabelDialog"/> class.
        /// </summary>
        /// <param name="tfsConnector">The TFS connector.</param>
        public ViewLabelDialog(TfsConnector tfsConnector)
        {
            InitializeComponent();

            this.tfsConnector = tfsConnector;

            var labelItems = new List<VersionLabelItem>();

            // The full label list is kept in labelList, but only the filtered subset below is
            // shown.
            labelList = tfsConnector.GetAllLabels();

            foreach (var label in labelList)
            {
                if (label.Name.StartsWith("labelA_") || label.Name.StartsWith(AssemblyInfo.VersionBasedonFile(FoldersAndFiles.AssemblyFile) + ".0.") || label.Name.StartsWith(ApplicationVersions.NewestNavObjectEditorVersion + ".") || label.Name.StartsWith("NavObjectEditor") || label.Name.StartsWith("v"))
                {
                    labelItems.Add(new VersionLabelItem(label));
                }
            }

            changesetList.ItemsSource = labelItems;

            // The handler runs once when the window is shown, so WorkingVersionSpec is set only if
            // an item is already selected at that point.
            Loaded += changesetList_SelectionChanged;
        }

        private bool res = false;

        private void changesetList_SelectionChanged(object sender, EventArgs e)
        {
            UpdateDetails();            
        }

        private void UpdateDetails()
        {
            var item = (VersionLabelItem)changesetList.SelectedItem;
            // With no selection, WorkingVersionSpec keeps its previous value, which is null on a
            // new dialog.
            if (item == null) return;
            // The spec refers to the label by name only, not by its id.
            WorkingVersionSpec = new LabelVersionSpec(item.Name);
            
        }
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click_2(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Button_Click_3(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}

namespace VersionLabels
{
    using Microsoft.TeamFoundation.VersionControl.Client;

    internal class VersionLabelItem
    {
        public string Id { get; private set; }

        public string Name { get; private set; }

        public string Comment { get; private set; }

        public VersionControlLabel VersionControlLabel { get; private set; }

        internal VersionLabelItem(VersionControlLabel label)
        {
            VersionControlLabel = label;
            // A null label leaves Id, Name and Comment null rather than throwing.
            if (label == null) return;
            Id = label.LabelId.ToString();
            Name = label.Name;
            Comment = label.Comment;
        }
    }
}
