namespace selsanex.NavObjectEditor
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.UserControls;

    /// <summary>The main window: the NAV object grids side by side, as many as the settings ask for.</summary>
    public class MainWindow : Window
    {
        /// <summary>Title of the application; the TFS workspace of this machine is named after it.</summary>
        public static string WindowTitle
        {
            get { return "NavObjectEditor"; }
        }

        public MainWindow()
        {
            Title = WindowTitle;
            WindowState = WindowState.Maximized;
            var grids = new UniformGrid { Rows = 1 };
            for (int number = 1; number <= Settings.Default.navisionGridCount; number++)
                grids.Children.Add(new NavisionGrid { NavisionGridNumber = number, NavisionGridName = "NavisionGrid" + number });
            Content = grids;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            foreach (NavisionGrid grid in ((UniformGrid)Content).Children)
                grid.Dispose();
        }
    }
}
