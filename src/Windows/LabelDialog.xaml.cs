/*
 * Dialog that collects a label and a comment in two text boxes and exposes their current text
 * through the Label and Comment properties.
 */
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
            get { return tbLabel.Text; }
        }

        public String Comment
        {
            get { return tbComment.Text; }
        }

        public LabelDialog()
        {
            InitializeComponent();
        }

      
        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window shown with ShowDialog and makes that call
            // return true, after which the caller reads Label and Comment.
            DialogResult = true;
        }
    }
}
