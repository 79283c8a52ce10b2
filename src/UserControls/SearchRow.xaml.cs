using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Interaction logic for SearchRow.xaml: one row of the search/replace dialog. The radio
    /// buttons choose "And/Or" or "And/Not", the operator box "And" or "Or"; the row names a field
    /// of its list and the text to search for or to replace with.
    /// </summary>
    public partial class SearchRow : UserControl
    {
        /// <summary>
        /// Raised by the row's "+" button; the sender is the row.
        /// </summary>
        public event RoutedEventHandler AddClicked;

        /// <summary>
        /// Raised by the row's "-" button; the sender is the row.
        /// </summary>
        public event RoutedEventHandler RemoveClicked;

        /// <param name="rowNumber">The number the row's label shows</param>
        /// <param name="searchObjects">The fields the row offers; the first is selected</param>
        /// <param name="replace">Whether the row is a replace row; it hides the radio buttons and the operator, which a replace pair does not use</param>
        public SearchRow(int rowNumber, List<SearchObject> searchObjects, bool replace)
        {
            InitializeComponent();
            SearchLabel.Text = rowNumber + ".";
            SearchOper.ItemsSource = new List<StringPropertyValue> { new StringPropertyValue { SystemName = "And" }, new StringPropertyValue { SystemName = "Or" } };
            SearchOper.SelectedIndex = 0;
            searchObjectBox.ItemsSource = searchObjects;
            searchObjectBox.SelectedIndex = 0;
            if (replace)
                SearchRB1.Visibility = SearchRB2.Visibility = SearchOper.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// The query text of the row: the selected field's property name, followed by "=" and the
        /// text when one is typed, e.g. "Name=Sales"; a field left without text gives its property
        /// name alone, so a replace row left at "&lt;Same as Search&gt;" gives "same".
        /// </summary>
        public string GetSearchObject()
        {
            if (searchText.Text.Length == 0)
            {
                return ((SearchObject)searchObjectBox.SelectedItem).PropertyName;
            }
            return GetReplaceObject();
        }

        /// <summary>
        /// The replacement of the row: the selected field's property name, "=" and the text to put
        /// into it, e.g. "Name=Sales".
        /// </summary>
        public string GetReplaceObject()
        {
            return ((SearchObject)searchObjectBox.SelectedItem).PropertyName + "=" + searchText.Text;
        }

        private void OnAddClick(object sender, RoutedEventArgs e)
        {
            AddClicked?.Invoke(this, e);
        }

        private void OnRemoveClick(object sender, RoutedEventArgs e)
        {
            RemoveClicked?.Invoke(this, e);
        }
    }
}
