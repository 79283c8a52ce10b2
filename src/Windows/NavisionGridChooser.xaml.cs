/*
 * Lets the user choose Navision grids for the mode given to the constructor. For the entity and
 * tool modes, the constructor fills NavisionGridOrder, a map from grid id to name, with the
 * configured entity grids, a fixed customer list or a fixed tool list. For the Single, Copy,
 * Compare and Merge modes, it builds one selection row per numbered setting and collapses the
 * static content. It then names each static selection row from that map or hides the row. OK
 * checks the generated rows and writes each row's index back to its setting, and Cancel closes the
 * dialog with false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditor.Class;
using selsanex.NavObjectEditor.Properties;
using selsanex.NavObjectEditor.UserControls;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for NavisionGridChooser.xaml
    /// </summary>
    public partial class NavisionGridChooser
    {
        /// <summary>
        /// The setter is private, so only the constructor fills this map. In the entity mode it
        /// holds no key 0, in the tool mode it keeps 0 "Default", and in the row modes it is empty.
        /// </summary>
        public Dictionary<int, String> NavisionGridOrder { get; private set; }

        /// <summary>
        /// The rows of the modes Single, Copy, Compare and Merge, in their order; the SelectedIndex
        /// of a row is the index of its grid in the main window's NavisionGrids.
        /// </summary>
        public List<NavisionGridSelectionRow> SelectionRows { get; } = new List<NavisionGridSelectionRow>();

        /// <summary>The name of a row's setting, less the row number.</summary>
        private readonly string settingName;

        /// <summary>
        /// Used in place of the configured entity grids when Config.Program is
        /// CustomerOnlinePortal. Several ids share the name "Overview", and the key 0 entry is
        /// removed by the filter in the constructor.
        /// </summary>
        private readonly Dictionary<int, string> _customerGridsOrder = new Dictionary<int, string>
            {
                {0, "WMS Default"},
                {50000, "Overview"},
                {50001, "Registration"},
                {50002, "Invoice"},
                {50003, "Shipment"},
                {50004, "Internal"},
                {50005, "Warehouse Items"},
                {50006, "Item Replenishment"},
                {50007, "Item Sales data"},
                {50008, "Item Reservation"},
                {50009, "Item Registration"},
                {50010, "Supply Planning"},
                {50011, "Inventory"},
                {50012, "Web Shop Items"},
                {50100, "EqDef"},
                {50101, "EqInst"},
                {50102, "Equipment Log"},
                {50999, "Nieuwe Grid"},
                {51100, "Weekly Sales" },
                {51500, "Customer Analysis" },
                {52000, "Rental Costs" },
                {53000, "Quotes" },
                {63100, "Overview" },
                {72500, "Overview" },
                {72501, "Transfer Status" },
            };

        public NavisionGridChooser(NavisionGridChooserMode mode, int parameter)
        {
            InitializeComponent();
            switch (mode)
            {
                case NavisionGridChooserMode.BusinessCentralEntity:
                    // parameter is the key of the entity in Config.BusinessCentralEntities.
                    NavisionGridOrder = Config.Program == NavOLProgram.CustomerOnlinePortal ? _customerGridsOrder : Config.BusinessCentralEntities.GetValueOrDefault(parameter).grids;
                    // Drops the key 0 entry and any empty name, so {0,"WMS Default"} and
                    // {50000,"Overview"} leave only 50000. ToDictionary builds a new map, so the
                    // source map is left unchanged.
                    NavisionGridOrder = (from keyValuePair in NavisionGridOrder
                                         where keyValuePair.Key != 0 && keyValuePair.Value != ""
                                         select keyValuePair).ToDictionary(pair => pair.Key, pair => pair.Value);
                    break;

                case NavisionGridChooserMode.ToolGrids:
                    // This case skips the filter, so the 0 "Default" entry stays.
                    NavisionGridOrder = new Dictionary<int, String>
                    {
                        {0, "Default"},
                        {58001, "Vervoerders"},
                        {58002, "Redenen"},
                        {58003, "AutomatischInstellen"},
                        {99008504, "Languages"},
                        {9170, "WorkflowEvents"},
                        {91510, "EmailParameters" },
                        {131, "IntraColcode" },
                        {132, "IntraColTarrif" },
                        {133, "IntraColFuel" },
                        {134, "IntraColToewijzing" },
                        {50000, "Verblijfsplaatstypes" },
                        {50001, "VerblijfsplaatstypeLocaties" },
                        {50002, "Items" },
                        {50003, "BTWProductBoekingsGroepen" },
                        {50004, "BTWProductBoekingsGroepKoppelingen" },
                        {50005, "ArtikelIntercompanyMarkup" },
                        {50060, "Rate" },
                        {50061, "Currency" },
                        {50062, "Currency Exchange" },
                        {50050, "WarehouseTransferRoutes" },
                    };
                    break;

                case NavisionGridChooserMode.Single:
                case NavisionGridChooserMode.Copy:
                case NavisionGridChooserMode.Compare:
                case NavisionGridChooserMode.Merge:
                    // One row per setting NavisionGridChooser_<mode>_NavisionGrid<N>, starting at the
                    // grid the setting keeps; the rows for grid ids are hidden.
                    NavisionGridOrder = new Dictionary<int, String>();
                    // The generated rows go into the selectionRows panel instead of the static
                    // content.
                    dialogContent.Visibility = Visibility.Collapsed;
                    settingName = "NavisionGridChooser_" + mode + "_NavisionGrid";
                    // Numbering starts at 1 and ends at the first setting name that does not
                    // exist. With NavisionGrid1 and NavisionGrid2 but no NavisionGrid3, two rows
                    // are made.
                    for (int number = 1; Settings.Default.Properties[settingName + number] != null; number++)
                    {
                        // The stored value becomes the row's starting selection, so the cast needs
                        // the setting to hold an int.
                        SelectionRows.Add(new NavisionGridSelectionRow(number, "Grid " + number, (int)Settings.Default[settingName + number]));
                        // Since each pass adds exactly one row, index number - 1 is the row just
                        // added.
                        selectionRows.Children.Add(SelectionRows[number - 1]);
                    }
                    break;
            }

            // A Dictionary is not an IList, so its pairs are copied once into a list for the
            // lookups below.
            var gridOrder = NavisionGridOrder as IList<KeyValuePair<int, string>> ?? NavisionGridOrder.ToList();
            // Looks only at children of the StackPanels directly under dialogContent, and the Cast
            // throws if dialogContent has a child of any other type.
            foreach (UIElement uiElement in dialogContent.Children.Cast<StackPanel>().SelectMany(stackPanel => stackPanel.Children.Cast<UIElement>()))
            {
                var navisionGridSelection = uiElement as UserControls.NavisionGridSelectionRow;
                // A GridId of -1 leaves the row as it is, neither renamed nor hidden.
                if ((navisionGridSelection == null) || (navisionGridSelection.GridId == -1)) continue;

                var keyValuePair = gridOrder.FirstOrDefault(p => p.Key == navisionGridSelection.GridId);
                // FirstOrDefault returns the pair (0, null) when no id matches, so equality with
                // that default counts as not found. In customer portal mode, GridId 50001 is named
                // "Registration", while GridId 99999 is hidden.
                if (!keyValuePair.Equals(default(KeyValuePair<int, string>)))
                {
                    navisionGridSelection.GridName = keyValuePair.Value;
                }
                else
                    navisionGridSelection.IsVisible = false;
            }
        }

        /// <summary>
        /// Every row must name a grid and no two rows the same one; the choice is kept in the
        /// settings.
        /// </summary>
        private void btn_Ok_Clicked(object sender, RoutedEventArgs e)
        {
            // The result is NoChoosen if any row has index -1, and otherwise Double when there are
            // fewer distinct indices than rows: indices 2, 5, 2 give 2 distinct values for 3 rows.
            // With no rows, as in the entity and tool modes, the check passes and the dialog
            // simply closes with true.
            var error = SelectionRows.Any(row => row.SelectedIndex == -1) ? Error.NoChoosen
                : SelectionRows.Select(row => row.SelectedIndex).Distinct().Count() < SelectionRows.Count ? Error.Double : Error.NoError;
            if (error != Error.NoError)
            {
                NavWindowMessages.ShowOk(error == Error.NoChoosen ? "Choose a grid in every row." : "A grid is chosen in more than one row.", "Each row needs a grid of its own.", Title);
                return;
            }
            // Each row writes back to the setting it was read from, named by its RowNumber.
            foreach (var row in SelectionRows)
                Settings.Default[settingName + row.RowNumber] = row.SelectedIndex;
            // Saving makes these choices the starting selections the next time the dialog opens in
            // this mode.
            Settings.Default.Save();
            DialogResult = true;
        }

        private void btn_Cancel_Clicked(object sender, RoutedEventArgs e)
        {
            // Closing this way writes no settings.
            DialogResult = false;
        }
    }
}
