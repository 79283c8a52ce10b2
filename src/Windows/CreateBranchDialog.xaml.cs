/*
 * Dialog that asks for a branch name and a comment, exposes both through read-only properties, and
 * closes with a true DialogResult only when both are filled in.
 */
using System.Windows;
using selsanex.NavObjectEditorLibrary.HelperClasses;

namespace selsanex.NavObjectEditor.Windows
{
    public partial class CreateBranchDialog
    {
        public string BranchName
        {
            get { return tbBranchName.Text; }
        }

        public string Comment
        {
            get { return tbComment.Text; }
        }

        public CreateBranchDialog()
        {
            InitializeComponent();
        }
        private void buttonOk_Click(object sender, RoutedEventArgs e)
        {
            // If either field is empty, the dialog shows an information message and stays open.
            if (string.IsNullOrEmpty(tbBranchName.Text) || string.IsNullOrEmpty(tbComment.Text))
            {
                WindowHelper.ShowInformationMessage(MessageRessource.BranchCreationNotPossible);
                return;
            }
            DialogResult = true;
            Close();
        }
    }
}
