/*
 * Code-behind for a documentation dialog: its cancel handler sets DialogResult to true, which
 * closes the window and makes a ShowDialog call return true.
 */
using System.Windows;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for DocumentationDialog.xaml
    /// </summary>
    public partial class DocumentationDialog
    {
        public DocumentationDialog()
        {
            InitializeComponent();
        }

        private void btn_Cancel_Clicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
