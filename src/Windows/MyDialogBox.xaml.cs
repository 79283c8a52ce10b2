/*
 * Shows a modal message window with one button that closes it. The static ShowMessage helpers
 * create and show a new instance, while the ShowMessageFromInstance methods show an existing one.
 */
namespace selsanex.NavObjectEditor.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for MyDialogBox.xaml
    /// </summary>
    public partial class MyDialogBox : Window
    {
        public MyDialogBox(string message)
        {
            this.InitializeComponent();

            // Only an empty string is replaced by the default text; a null message is passed
            // through unchanged.
            if (message == "")
                message = "Please wait while installing dependencies...";
            MessageText.Text = message;

            // Only the ownerless constructor sets Topmost, keeping the window above other windows
            // when it has no owner.
            this.Topmost = true;
        }

        public MyDialogBox(Window owner, string message)
        {
            this.InitializeComponent();

            if (message == "")
                message = "Please wait while installing dependencies...";
            
            this.Owner = owner;
            MessageText.Text = message;
        }

        public static void ShowMessage(string message)
        {
            MyDialogBox md = new MyDialogBox(message);
            // ShowDialog blocks until Button_Click closes the window.
            md.ShowDialog();
        }

        public static void ShowMessage(Window owner, string message)
        {
            MyDialogBox md = new MyDialogBox(owner, message);
            md.ShowDialog();
        }

        public void ShowMessageFromInstance(string message)
        {
            // The owner becomes the application's main window. Unlike the constructors, this
            // method applies no default text for an empty message.
            this.Owner = Application.Current.MainWindow;
            this.MessageText.Text = message;
            this.ShowDialog();
        }

        public void ShowMessageFromInstance(Window owner, string message)
        {
            this.Owner = owner;
            this.MessageText.Text = message;
            this.ShowDialog();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
			Close();
        }
    }
}
