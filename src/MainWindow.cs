namespace selsanex.NavObjectEditor
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.UserControls;

    /// <summary>
    /// The main window: the NAV object grids side by side, as many as the settings ask for, each
    /// headed by what it is connected to.
    /// </summary>
    public class MainWindow : Window
    {
        /// <summary>Title of the application; the TFS workspace of this machine is named after it.</summary>
        public static string WindowTitle
        {
            get { return "NavObjectEditor"; }
        }

        /// <summary>The grids of the window, in their order; each grid reaches the others through it.</summary>
        public List<NavisionGrid> NavisionGrids { get; } = new List<NavisionGrid>();

        public MainWindow()
        {
            Title = WindowTitle;
            WindowState = WindowState.Maximized;
            var grids = new UniformGrid { Rows = 1 };
            for (int number = 1; number <= Settings.Default.navisionGridCount; number++)
            {
                var grid = new NavisionGrid { NavisionGridNumber = number, NavisionGridName = "NavisionGrid" + number };
                var box = new GroupBox { Header = grid.NavisionGridName, Content = grid };
                grid.OnNavisionGridInfoChanged += (sender, connectedInfo) => box.Header = sender.NavisionGridName + "   " + connectedInfo;
                grids.Children.Add(box);
                NavisionGrids.Add(grid);
            }
            Content = grids;
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            NavisionGrids.ForEach(grid => grid.Dispose());
        }
    }
}
