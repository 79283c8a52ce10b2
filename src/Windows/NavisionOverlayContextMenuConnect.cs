/*
 * A small window that hosts a context menu offering to connect the current client handle to one of
 * the main window's grids. The constructor labels up to four items from MainWindow.NavisionGrids
 * with their connected state and hides items for grids that do not exist. A click records the
 * chosen function, loads that grid from NavisionHandle and raises OnActivateClient. Opening the
 * menu raises OnNavisionMenuActivate(true), and closing it with the two-argument handler closes
 * the window and raises it with false.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.ComponentModel;
using Infragistics.Controls.Menus;
using selsanex;
using selsanex.NavObjectEditor.Threading;
using selsanex.NavObjectEditor.UserControls;


namespace selsanex.NavObjectEditor.Windows
{
    public partial class NavisionOverlayContextMenuConnect : Window
    {
        /// <summary>
        /// Callers read this field; picking item N sets it to LoadNavisionGrid<N>FromClient.
        /// </summary>
        public NavisionGridFunctions ExecutingFunction = NavisionGridFunctions.Other;
        private NavisionGrid myNavisionGrid = null;
        new public NavisionGrid NavisionGrid
        {
            get { return myNavisionGrid; }
            set { myNavisionGrid = value; }
        }
        public event OnNavisionMenuActiveHandler OnNavisionMenuActivate;
        public event OnActivateClientHandler OnActivateClient;
        public bool IsOverControl = false;
        private bool IsClipBoardContainInfo = false;
        private List<selsanex.NavObjectEditorLibrary.NavObjectClasses.SimpleNavObject> myClipBoardList = null;
        public List<selsanex.NavObjectEditorLibrary.NavObjectClasses.SimpleNavObject> ClipBoardList
        {
            get { return myClipBoardList; }
            set { myClipBoardList = value; }
        }
        private IntPtr _NavisionHandle;
        public IntPtr NavisionHandle
        {
            get { return _NavisionHandle; }
            set { _NavisionHandle = value; }
        }
        /// <summary>
        /// Item N names the main window's grid N and whether it is connected; a grid that does not
        /// exist gets no item.
        /// </summary>
        public NavisionOverlayContextMenuConnect(bool NavGrid1Connected,bool NavGrid2Connected,bool NavGrid3Connected,bool NavGrid4Connected)
        {
            InitializeComponent();
            Closing += new CancelEventHandler(NavisionOverlayContextMenuConnect_Closing);
            // The cast requires the application's main window to be a MainWindow; any other type
            // throws InvalidCastException.
            var grids = ((MainWindow)Application.Current.MainWindow).NavisionGrids;
            var connected = new[] { NavGrid1Connected, NavGrid2Connected, NavGrid3Connected, NavGrid4Connected };
            var items = new[] { lbiNavisionGrid1, lbiNavisionGrid2, lbiNavisionGrid3, lbiNavisionGrid4 };
            for (int number = 1; number <= items.Length; number++)
            {
                // A fresh index is declared each pass so every click lambda captures its own
                // value. A for loop variable is one shared variable, so capturing number itself
                // would make every item see 5.
                int index = number - 1;
                if (index >= grids.Count)
                {
                    items[index].Visibility = Visibility.Collapsed;
                    continue;
                }
                // A grid named A that is connected gets the header "A   (connected)".
                items[index].Header = grids[index].NavisionGridName + (connected[index] ? "   (connected)" : "   (not connected)");
                items[index].Click += (sender, e) => LoadNavisionGrid(index);
            }
        }

        /// <summary>
        /// Connects grid index + 1 to the menu's client and loads its objects, as the grid's Client
        /// button does, then asks for the client to be activated.
        /// </summary>
        private void LoadNavisionGrid(int index)
        {
            // Adding index to LoadNavisionGrid1FromClient relies on the four
            // LoadNavisionGrid…FromClient enum members being consecutive.
            ExecutingFunction = NavisionGridFunctions.LoadNavisionGrid1FromClient + index;
            ((MainWindow)Application.Current.MainWindow).NavisionGrids[index].LoadFromClient(NavisionHandle);
            // If nothing is subscribed, the activation request is dropped.
            OnActivateClient?.Invoke(NavisionHandle);
        }

        void NavisionOverlayContextMenuConnect_Closing(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// The window is shown first (transparent, one pixel, see the XAML), since the menu and the
        /// keys work through it; the menu opens at the mouse.
        /// </summary>
        public void ShowMenu()
        {
            Show();
            this.commandListMenu.Show();
        }

        private void commandListMenu_MenuOpened(object sender, System.EventArgs e)
        {
            // Copying the delegate first means an unsubscribe between the null check and the call
            // cannot leave Handler null.
            OnNavisionMenuActiveHandler Handler = OnNavisionMenuActivate;
            if (Handler != null)
                Handler(true);
        }

        /// <summary>
        /// Escape closes the window outright. Any key other than Enter, Add or Subtract only hides
        /// it. Those three keys clear the Command of all four items.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                this.Close();
            }
            else if (!(e.Key == Key.Enter || e.Key == Key.Add || e.Key == Key.Subtract))
            {
                this.Hide();
            }
            else
            {
                this.lbiNavisionGrid1.Command = null;
                this.lbiNavisionGrid2.Command = null;
                this.lbiNavisionGrid3.Command = null;
                this.lbiNavisionGrid4.Command = null;
            }
        }

        /// <summary>
        /// This overload closes the window without raising OnNavisionMenuActivate(false).
        /// </summary>
        private void commandListMenu_MenuClosed(object sender) {
            this.Close();
        }

        private void commandListMenu_MenuClosed(object sender, System.EventArgs e)
        {
            // The window is closed before subscribers are told the menu is no longer active.
            this.Close();
            OnNavisionMenuActiveHandler Handler = OnNavisionMenuActivate;
            if (Handler != null)
                Handler(false);
        }
    }
}
