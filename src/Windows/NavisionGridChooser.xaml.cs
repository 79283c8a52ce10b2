using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditor.Class;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for NavisionGridChooser.xaml
    /// </summary>
    public partial class NavisionGridChooser
    {
        /// <summary>
        /// Grid ids mapped to display names for the chosen mode; rows whose id is missing from this
        /// map are hidden.
        /// </summary>
        public Dictionary<int, String> NavisionGridOrder { get; private set; }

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

        /// <summary>
        /// parameter is the entity key in BusinessCentralEntity mode and is ignored in ToolGrids
        /// mode.
        /// </summary>
        public NavisionGridChooser(NavisionGridChooserMode mode, int parameter)
        {
            InitializeComponent();
            switch (mode)
            {
                case NavisionGridChooserMode.BusinessCentralEntity:
                    // In the customer portal program, the fixed customer list replaces the
                    // per-entity grids, whatever the parameter.
                    NavisionGridOrder = Config.Program == NavOLProgram.CustomerOnlinePortal ? _customerGridsOrder : Config.BusinessCentralEntities.GetValueOrDefault(parameter).grids;
                    // Drops id 0 and grids with an empty name, so only named, non-default layouts
                    // can be chosen; tool mode keeps its 0 entry.
                    NavisionGridOrder = (from keyValuePair in NavisionGridOrder
                                         where keyValuePair.Key != 0 && keyValuePair.Value != ""
                                         select keyValuePair).ToDictionary(pair => pair.Key, pair => pair.Value);
                    break;

                case NavisionGridChooserMode.ToolGrids:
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
            }

            var dictionary = NavisionGridOrder as IList<KeyValuePair<int, string>> ?? NavisionGridOrder.ToList();
            // Rows are found only one level deep, and every direct child of dialogContent must be
            // a StackPanel or the cast throws.
            foreach (UIElement uiElement in dialogContent.Children.Cast<StackPanel>().SelectMany(stackPanel => stackPanel.Children.Cast<UIElement>()))
            {
                var navisionGridSelection = uiElement as UserControls.NavisionGridSelectionRow;
                // A GridId of -1 marks a row that is left untouched and stays visible.
                if ((navisionGridSelection == null) || (navisionGridSelection.GridId == -1)) continue;

                var chooser = navisionGridSelection;
                var keyValuePair = dictionary.FirstOrDefault(p => p.Key == chooser.GridId);
                // A default pair (key 0, null name) means no entry matched the row's id.
                if (!keyValuePair.Equals(default(KeyValuePair<int, string>)))
                {
                    var str = keyValuePair.Value;
                    navisionGridSelection.GridName = str;
                }
                else
                    navisionGridSelection.IsVisible = false;
            }
        }

        private void btn_Cancel_Clicked(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
