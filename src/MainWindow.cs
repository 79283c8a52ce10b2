/*
 * Builds one NavisionGrid for each grid the settings count, wraps each in a GroupBox whose header
 * follows the grid's connection text, and sends the grids' export events to the external viewer or
 * comparer named in the settings. The grids sit side by side in a one-row UniformGrid below a
 * menu. The menu is rebuilt whenever the language changes, and its Clients submenu is refilled
 * each time it opens. Picking a client shows an overlay menu that is told which of the first four
 * grids are connected, and closing the window disposes every grid.
 */
namespace selsanex.NavObjectEditor
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;

    using selsanex.COMNavConnector.NavisionClasses;
    using selsanex.NavObjectEditor.Class;
    using selsanex.NavObjectEditor.Language;
    using selsanex.NavObjectEditor.Properties;
    using selsanex.NavObjectEditor.UserControls;
    using selsanex.NavObjectEditor.Windows;
    using selsanex.NavObjectListEditorLibrary;

    /// <summary>
    /// The main window: a menu over the NAV object grids side by side, as many as the settings ask
    /// for, each headed by what it is connected to.
    /// </summary>
    public class MainWindow : Window
    {
        /// <summary>
        /// Kept as a field so that BuildMenu can clear and refill this same menu after a language
        /// change instead of adding a second one.
        /// </summary>
        private readonly Menu menu = new Menu();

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
            // Grids are numbered from 1, so a count of 3 gives NavisionGrid1 to NavisionGrid3. A
            // count of 0 leaves a window with the menu only.
            for (int number = 1; number <= Settings.Default.navisionGridCount; number++)
            {
                var grid = new NavisionGrid { NavisionGridNumber = number, NavisionGridName = "NavisionGrid" + number };
                var box = new GroupBox { Header = grid.NavisionGridName, Content = grid };
                // The header is rebuilt from the name on each change, so connection texts replace
                // each other instead of piling up.
                grid.OnNavisionGridInfoChanged += (sender, connectedInfo) => box.Header = sender.NavisionGridName + "   " + connectedInfo;
                // Both viewer events open one file with the same viewer program and parameters.
                grid.OnExportedTempfile += (sender, fileName) => NavEditor.StartExternal(Settings.Default.externalViewer, Settings.Default.externalViewerParameter, fileName);
                grid.OnExportedTfsToView += (sender, fileName) => NavEditor.StartExternal(Settings.Default.externalViewer, Settings.Default.externalViewerParameter, fileName);
                // The comparer gets two files, with the TFS file first and the local file second.
                grid.OnExportedTfsToCompare += (sender, tfsFileName, localFileName) => NavEditor.StartExternal(Settings.Default.externalComparer, Settings.Default.externalComparerParameter, tfsFileName, localFileName);
                grids.Children.Add(box);
                NavisionGrids.Add(grid);
            }
            BuildMenu();
            var root = new DockPanel();
            // The menu is docked at the top, and the grids, added last, fill the rest of the
            // panel.
            DockPanel.SetDock(menu, Dock.Top);
            root.Children.Add(menu);
            root.Children.Add(grids);
            Content = root;
        }

        /// <summary>The menu, captioned in the language of the settings.</summary>
        private void BuildMenu()
        {
            var language = LanguageReader.GetInstance();
            // The tick shows the registry state at the time the menu is built, not a stored
            // setting.
            var autoStart = new MenuItem { Header = language.GetLanguageNode("AutoStart"), IsCheckable = true, IsChecked = RegistryManager.IsAutoStartEnabled() };
            autoStart.Click += (sender, e) =>
            {
                // A checkable item toggles its tick before Click is raised, so IsChecked is
                // already the state the user asked for.
                if (autoStart.IsChecked)
                    RegistryManager.SetAutoStart();
                else
                    RegistryManager.UnSetAutoStart();
                // Both drop a failed registry write, so the tick shows what the registry now holds.
                autoStart.IsChecked = RegistryManager.IsAutoStartEnabled();
            };
            var languages = new MenuItem { Header = language.GetLanguageNode("Language") };
            foreach (var name in LanguageReader.GetLanguageFiles())
            {
                var item = new MenuItem { Header = name, IsChecked = name == LanguageReader.GetSettingsLanguage() };
                // Each item captures its own name, so a click stores the language that the item
                // shows.
                item.Click += (sender, e) => ChangeLanguage(name);
                languages.Items.Add(item);
            }
            var changedColor = new MenuItem { Header = language.GetLanguageNode("ChangedColor") };
            changedColor.Click += (sender, e) => ChooseChangedColor();
            var about = new MenuItem { Header = language.GetLanguageNode("About") };
            about.Click += (sender, e) => new AboutBox(this).ShowDialog();
            var clients = new MenuItem { Header = language.GetLanguageNode("Clients") };
            FillClients(clients);
            // Refilling on each open lists clients that were started or closed since the menu was
            // last shown.
            clients.SubmenuOpened += (sender, e) => FillClients(clients);
            // Without this clear, each language change would append a second set of top-level
            // items.
            menu.Items.Clear();
            menu.Items.Add(clients);
            menu.Items.Add(new MenuItem { Header = language.GetLanguageNode("Options"), Items = { autoStart, languages, changedColor } });
            menu.Items.Add(new MenuItem { Header = language.GetLanguageNode("Help"), Items = { about } });
        }

        /// <summary>One item a running NAV client; it opens the overlay menu that connects a grid to the client.</summary>
        private void FillClients(MenuItem clients)
        {
            clients.Items.Clear();
            foreach (var client in NavConnector.GetNavisionClients())
            {
                var item = new MenuItem { Header = client.ServerName + "   " + client.DatabaseName + "   " + client.CompanyName };
                item.Click += (sender, e) => ShowClientMenu(client.Handle);
                clients.Items.Add(item);
            }
            // A disabled placeholder tells the user that no client was found, instead of showing
            // an empty submenu.
            if (clients.Items.Count == 0)
                clients.Items.Add(new MenuItem { Header = LanguageReader.GetInstance().GetLanguageNode("NoClient"), IsEnabled = false });
        }

        /// <summary>The overlay menu for the client, with the grids that are connected.</summary>
        private void ShowClientMenu(System.IntPtr clientHandle)
        {
            // The overlay takes exactly four flags. With two grids, of which only the first is
            // connected, the flags are true, false, false, false, and grids past the fourth are
            // not reported.
            var connected = Enumerable.Range(0, 4).Select(index => index < NavisionGrids.Count && NavisionGrids[index].NavisionGridLoadingMode != NavisionGridLoadingMode.None).ToArray();
            var overlay = new NavisionOverlayContextMenuConnect(connected[0], connected[1], connected[2], connected[3]) { NavisionHandle = clientHandle };
            // Only the first grid connected to that handle is activated. If no grid holds the
            // handle, the null check skips the call.
            overlay.OnActivateClient += handle => NavisionGrids.FirstOrDefault(grid => grid.NavConnector.NavisionClientHandle == handle)?.ActivateClient();
            overlay.ShowMenu();
        }

        /// <summary>Stores the language, reloads it and captions the menu and the grids in it.</summary>
        private void ChangeLanguage(string name)
        {
            // The name is saved before the reload, so the setting already holds the new language
            // when it is read again.
            Settings.Default.Language = name;
            Settings.Default.Save();
            LanguageReader.GetInstance().ReloadLanguage();
            BuildMenu();
            NavisionGrids.ForEach(grid => grid.ApplyLanguage());
        }

        /// <summary>Lets the user pick the colour of changed objects on a spectrum and stores it.</summary>
        private void ChooseChangedColor()
        {
            var slider = new SpectrumSlider { Maximum = 100, Width = 300, Margin = new Thickness(10) };
            var ok = new Button { Content = "OK", IsDefault = true, Width = 75, Margin = new Thickness(10) };
            var window = new Window
            {
                Title = LanguageReader.GetInstance().GetLanguageNode("ChangedColor"),
                Owner = this,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Content = new StackPanel { Children = { slider, ok } }
            };
            ok.Click += (sender, e) => window.DialogResult = true;
            // Closing the dialog without OK gives a result other than true, so no colour is
            // stored.
            if (window.ShowDialog() != true)
                return;
            Settings.Default.Color_NavObject_Changed = slider.SelectedColor;
            Settings.Default.Save();
            // The rows are redrawn so that changed objects show the new colour without being
            // reloaded.
            NavisionGrids.ForEach(grid => grid.navisionGrid.Items.Refresh());
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Each grid is disposed once the window closes.
            NavisionGrids.ForEach(grid => grid.Dispose());
        }
    }
}
