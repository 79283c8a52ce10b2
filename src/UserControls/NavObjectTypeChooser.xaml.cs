/*
 * Lets the user pick an object type with a row of toggle buttons and reports each pick to
 * listeners. Every type button's Checked handler passes its fixed type to SetNavObjectType, which
 * stores it and raises NavObjectTypeChanged with the new and previous type. The All button instead
 * sets the font weight of every type button from its own checked state before selecting All.
 * SetBold and SetAllBold let callers mark individual type buttons, and CheckNavObjectButton checks
 * exactly one button in the group.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Interaction logic for NavObjectTypeChooser.xaml
    /// </summary>
    public partial class NavObjectTypeChooser
    {
        /// <summary>
        /// Listeners receive the newly chosen type first and the type it replaced second.
        /// </summary>
        public delegate void NavObjectTypeChangeDelegate(object sender, NavObjectType navObjectType, NavObjectType oldNavObjectType);

        public event NavObjectTypeChangeDelegate NavObjectTypeChanged;
        /// <summary>
        /// Changed only through SetNavObjectType; until the first call it holds the enum's default
        /// value.
        /// </summary>
        public NavObjectType NavObjectType { get; private set; }

        public float Version { get; set; }

        public NavObjectTypeChooser()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each handled type maps to one button; any other value, such as All, matches no case and
        /// changes nothing.
        /// </summary>
        public void SetBold(NavObjectType navObjectType, bool bold)
        {
            switch (navObjectType)
            {
                case NavObjectType.Table:
                    btnTable.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Form:
                    btnForm.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Report:
                    btnReport.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Dataport:
                    btnDataport.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Codeunit:
                    btnCodeunit.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Xmlport:
                    btnXmlPort.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.MenuSuite:
                    btnMenuSuite.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Page:
                    btnPage.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
                case NavObjectType.Query:
                    btnQuery.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
                    break;
            }
        }

        public void SetAllBold(bool bold)
        {
            btnTable.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnForm.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnReport.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnDataport.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnCodeunit.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnXmlPort.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnMenuSuite.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnPage.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
            btnQuery.FontWeight = bold ? FontWeights.Bold : FontWeights.Normal;
        }

        /// <summary>
        /// The old type is read before overwriting so the event can report both. The event is
        /// raised even when the new type equals the old one, and the null-conditional call skips it
        /// when nobody has subscribed.
        /// </summary>
        public void SetNavObjectType(NavObjectType navObjectType)
        {
            NavObjectType oldNavObjectType = NavObjectType;
            NavObjectType = navObjectType;
            NavObjectTypeChanged?.Invoke(this, navObjectType, oldNavObjectType);
        }

        #region UI control button handlers

        private void btnTable_Checked(object sender, RoutedEventArgs eventArgs)
        {
            SetNavObjectType(NavObjectType.Table);
        }

        private void btnForm_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Form);
        }

        private void btnPage_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Page);
        }

        private void btnReport_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Report);
        }

        private void btnDataport_Checked(object sender, RoutedEventArgs e)
        {
            SetNavObjectType(NavObjectType.Dataport);
        }

        private void btnCodeunit_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Codeunit);
        }

        private void btnXmlPort_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Xmlport);
        }

        private void btnMenuSuite_Checked(object sender, RoutedEventArgs e)
        {
            SetNavObjectType(NavObjectType.MenuSuite);
        }

        private void btnQuery_Checked(object sender, RoutedEventArgs routedEventArgs)
        {
            SetNavObjectType(NavObjectType.Query);
        }

        private void btnAll_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool and the negation is lifted: checked gives !true =
            // false, and false == false is true, so bold; unchecked gives true, so normal; null
            // gives null, and null == false is false, so normal. Buttons become bold only when
            // btnAll is checked, and the type becomes All either way.
            SetAllBold(!btnAll.IsChecked == false);
            SetNavObjectType(NavObjectType.All);
        }

        // Checks the given button and unchecks all of the other type buttons.
        private void CheckNavObjectButton(ToggleButton btn)
        {
            // The comparison is by reference, so passing a button outside this list leaves every
            // button unchecked; btnAll is included, so it is unchecked whenever a type button is
            // chosen.
            foreach (var child in new[] { btnTable, btnForm, btnReport, btnDataport, btnCodeunit, btnXmlPort, btnMenuSuite, btnPage, btnQuery, btnAll })
            {
                child.IsChecked = (child == btn);
            }
        }
        #endregion
    }
}
