using System;
using System.Windows;
using System.Windows.Controls;



namespace selsanex.NavObjectEditor.Windows
{

    /// <summary>
    /// Interaction logic for LabelDialog.xaml
    /// </summary>
    public partial class LabelDialog : Window
    {
        public String Label
        {
            get { return ""; }
        }

        public String Comment
        {
            get { return ""; }
        }

        /// <summary>
        /// Enter in the comment box adds a line, since that box accepts returns; elsewhere Enter
        /// clicks OK.
        /// </summary>
        public LabelDialog()
        {
            InitializeComponent();
        }

      
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
               
        }
    }
}
