/*
 * A modal picker that lists the given Navision clients. On accept it returns the chosen client
 * through SelectedClient with DialogResult true; on cancel it returns null with false. The list
 * shows ConnectionSettings wrappers built in the same order as the clients, so the selected index
 * maps straight back to the original list. Enter, OK and a left double-click all accept, and
 * Escape cancels.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using selsanex.COMNavConnector.NavisionClasses;
using System.Windows.Input;

namespace selsanex.NavObjectEditor.Windows
{
    using System.Windows;

    using NavisionConnection;

    /// <summary>
    /// Interaction logic for ChooseNavisionClientDialog.xaml
    /// </summary>
    public partial class ChooseNavisionClientDialog : Window
    {
        private readonly List<NavisionClientInformation> navisionClients;
        private NavisionClientInformation _selectedClient;
        public NavisionClientInformation SelectedClient
        {
            get { return _selectedClient; }
        }

        public ChooseNavisionClientDialog(List<NavisionClientInformation> navisionClients)
        {
            InitializeComponent();

            this.navisionClients = navisionClients;
            var listBoxSource = new List<ConnectionSettings>();

            // One wrapper is made per client, in order. Sorting or filtering the list box would
            // break the index lookup in ClickHandler.
            foreach (var client in navisionClients)
            {
                listBoxSource.Add(new ConnectionSettings(client));
            }

            navisionClientList.ItemsSource = listBoxSource;

            KeyUp += delegate(object sender, KeyEventArgs args)
                         {
                             switch (args.Key)
                             {
                                 case Key.Enter:
                                     ClickHandler();
                                     break;
                                 case Key.Escape:
                                     CancelClick(this, new RoutedEventArgs());
                                     break;
                             }
                         };

            navisionClientList.Focus();
        }

        public void DoubleClickHandler(object sender, MouseEventArgs e)
        {
            // Only a double-click with the left button held counts, so right or middle
            // double-clicks do nothing.
            if (e.LeftButton == MouseButtonState.Pressed)
                ClickHandler();
        }

        void OkClick(object sender, EventArgs e)
        {
            ClickHandler();
        }

        void ClickHandler()
        {
            var selectedIndex = navisionClientList.SelectedIndex;

            // With nothing selected, the dialog stays open after the warning and SelectedClient
            // keeps its earlier value.
            if (selectedIndex == -1)
            {
                MessageBox.Show(this, "Nothing is selected. Please select " +
                                "an item in the list or cancel", "Warning", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _selectedClient = navisionClients[selectedIndex];
            DialogResult = true;
            Close();
        }

        void CancelClick(object sender, RoutedEventArgs e)
        {
            // Cleared so that a cancel never reports an earlier choice.
            _selectedClient = null;
            DialogResult = false;
            Close();
        }
    }
}
