using System.Windows;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for TestDialog.xaml
    /// </summary>
    public partial class TestDialog
    {
        /// <summary>
        /// Only loads the content defined in XAML; this class adds no behaviour.
        /// </summary>
        public TestDialog()
        {
            InitializeComponent();
        }
    }
}
