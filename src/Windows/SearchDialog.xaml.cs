/*
 * Builds a search expression, and in replace mode a replace string, from rows of SearchRow
 * controls that the user adds and removes at run time. Search rows live in searchRowContainer and
 * replace rows in replaceRowContainer; add and remove buttons on each row call back into the
 * handlers here, which keep SearchRow1 pointing at the first search row. OnSearchClick reads every
 * row in container order, chains them into one Expression tree and closes with DialogResult true,
 * leaving SearchExpression and ReplaceExpression for the caller. OnWindowSizeChanged pins the
 * width and lines up the row columns.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditor.UserControls;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for SearchDialog.xaml
    /// </summary>
    public partial class SearchDialog
    {
        /// <summary>
        /// Each entry pairs the text shown in a row's selector with the property name the search
        /// targets; SearchList returns this same list instance, so search rows share it.
        /// </summary>
        private readonly List<SearchObject> searchObjects = new List<SearchObject> { new SearchObject { DisplayName = "Type", PropertyName = "Type" }, new SearchObject { DisplayName = "ID", PropertyName = "ObjectNo" }, new SearchObject { DisplayName = "Name", PropertyName = "ObjectName" }, new SearchObject { DisplayName = "Version List", PropertyName = "VersionList" }, new SearchObject { DisplayName = "Date", PropertyName = "Date" }, new SearchObject { DisplayName = "Time", PropertyName = "Time" } };

        /// <summary>
        /// Same pairs as the search list, plus a leading entry with property name "same";
        /// OnSearchClick treats a replace row reporting "same" as no replacement.
        /// </summary>
        private readonly List<SearchObject> replaceObjects = new List<SearchObject> { new SearchObject { DisplayName = "<Same as Search>", PropertyName = "same" }, new SearchObject { DisplayName = "Type", PropertyName = "Type" }, new SearchObject { DisplayName = "ID", PropertyName = "ObjectNo" }, new SearchObject { DisplayName = "Name", PropertyName = "ObjectName" }, new SearchObject { DisplayName = "Version List", PropertyName = "VersionList" }, new SearchObject { DisplayName = "Date", PropertyName = "Date" }, new SearchObject { DisplayName = "Time", PropertyName = "Time" } };

        /// <summary>
        /// Guards against re-entry while the resize handler assigns Width, and is set by cancel so
        /// the closing dialog skips the column layout.
        /// </summary>
        private bool suppressResize;

        /// <summary>
        /// Property for the Search Row
        /// </summary>
        private SearchRow SearchRow1 { get; set; }

        /// <summary>
        /// Property for the Search List
        /// </summary>
        public List<SearchObject> SearchList => searchObjects;

        /// <summary>
        /// Property for the Search Expression
        /// </summary>
        public Expression SearchExpression { get; private set; }

        /// <summary>
        /// Property for the Replace Expression
        /// </summary>
        public string ReplaceExpression { get; private set; } = "";
        /// <summary>
        /// Constructor for the Search/Replace Dialog
        /// </summary>
        /// <param name="replace">Whether to enable the replace functionality</param>
        public SearchDialog(bool replace)
        {
            // Row 1 goes to the search container and row 2 to the replace container, which shows
            // (and is read) only in replace mode; replace rows get the replace flag.
            InitializeComponent();
            Title = replace ? "Search/Replace" : "Search";
            // OnSearchClick reads the replace rows only while this container is visible, so this
            // line alone decides whether a replace string is built.
            replaceRowContainer.Visibility = replace ? Visibility.Visible : Visibility.Collapsed;
            var item = new SearchRow(1, SearchList, false);
            item.AddClicked += OnAddSearchRow;
            item.RemoveClicked += OnRemoveSearchRow;
            searchRowContainer.Children.Add(item);
            var replaceRow = new SearchRow(2, replaceObjects, replace);
            replaceRow.AddClicked += OnAddReplaceRow;
            replaceRow.RemoveClicked += OnRemoveSearchRow;
            replaceRowContainer.Children.Add(replaceRow);
            SearchRow1 = item;
        }

        /// <summary>
        /// Event for removing a SearchRow (can happen during initial setup)
        /// </summary>
        private void OnRemoveSearchRow(object sender, RoutedEventArgs e)
        {
            // The sender is the row whose "-" was clicked; it leaves the container that holds it.
            var row = (SearchRow)sender;
            ((Panel)row.Parent).Children.Remove(row);
            // Removing the last search row leaves nothing to search on, so the dialog closes as
            // cancelled.
            if (searchRowContainer.Children.Count == 0)
                OnCancelClick(null, null);
            // Re-points SearchRow1 to whichever row is now first, because OnSearchClick takes the
            // first operator from it; null after the last row is gone, which the resize handler
            // checks.
            SearchRow1 = searchRowContainer.Children.Count > 0 ? (SearchRow)searchRowContainer.Children[0] : null;
        }

        /// <summary>
        /// Event for adding a new SearchRow
        /// </summary>
        private void OnAddSearchRow(object sender, RoutedEventArgs e)
        {
            // Numbers rows by position, so with two rows present the new one is 3; numbers are not
            // reused after removals.
            int rowNumber = searchRowContainer.Children.Count + 1;
            var item = new SearchRow(rowNumber, SearchList, false);
            item.AddClicked += OnAddSearchRow;
            item.RemoveClicked += OnRemoveSearchRow;
            searchRowContainer.Children.Add(item);
            // Adding the second search row also adds a replace row numbered 2 to the replace
            // container.
            if (rowNumber == 2)
            {
                var replaceRow = new SearchRow(2, replaceObjects, replace: true);
                replaceRow.AddClicked += OnAddReplaceRow;
                replaceRow.RemoveClicked += OnRemoveSearchRow;
                replaceRowContainer.Children.Add(replaceRow);
            }
        }

        /// <summary>
        /// Event for adding a new replace SearchRow
        /// </summary>
        private void OnAddReplaceRow(object sender, RoutedEventArgs e)
        {
            // Replace rows are numbered by their own container's count, independent of the search
            // rows.
            int rowNumber = replaceRowContainer.Children.Count + 1;
            var item = new SearchRow(rowNumber, replaceObjects, replace: true);
            item.AddClicked += OnAddReplaceRow;
            item.RemoveClicked += OnRemoveSearchRow;
            replaceRowContainer.Children.Add(item);
        }

        /// <summary>
        /// Event for cancel button
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            // Stops OnWindowSizeChanged from relaying out columns while the window closes.
            suppressResize = true;
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Event for search button
        /// </summary>
        private void OnSearchClick(object sender, RoutedEventArgs e)
        {
            try
            {
                var firstRowOperator = "";
                // The first row's operator comes from its two radio buttons, "And" for the first
                // and "Not" for the second; with neither checked, a lone row is rejected and
                // otherwise the operator dropdown's SystemName is used.
                if (SearchRow1.SearchRB1.IsChecked == true)
                {
                    firstRowOperator = "And";
                }
                else if (SearchRow1.SearchRB2.IsChecked == true)
                {
                    firstRowOperator = "Not";
                }
                else
                {
                    if (searchRowContainer.Children.Count == 1)
                    {
                        MessageBox.Show("'And/Or' OR 'And/Not' must be selected.", "Error", MessageBoxButton.OK,
                            MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.None);
                        return;
                    }
                    firstRowOperator = (SearchRow1.SearchOper.SelectedItem as StringPropertyValue).SystemName;
                }
                SearchExpression = new Expression(firstRowOperator, new Query
                {
                    QueryText = SearchRow1.GetSearchObject()
                });
                // Rows 2 onward are folded in container order, each wrapping the tree built so far
                // as its Left; three rows give row3(Left = row2(Left = row1)).
                int rowNumber = 2;
                var root = SearchExpression;
                while (rowNumber <= searchRowContainer.Children.Count)
                {
                    var item = searchRowContainer.Children[rowNumber - 1] as SearchRow;
                    var rowOperator = "";
                    // Each later row must have one of its two radio buttons checked: the second
                    // yields "Not", the first "And", and neither (or a child that is not a
                    // SearchRow) shows an error and leaves the dialog open with SearchExpression
                    // partly built.
                    if (item != null && item.SearchRB1.IsChecked != true)
                    {
                        if (item.SearchRB2.IsChecked != true)
                        {
                            MessageBox.Show("Invalid expression - please correct.", "Error", MessageBoxButton.OK,
                                MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.None);
                            return;
                        }
                        rowOperator = ((item.SearchRB2.IsChecked == true) ? "Not" : "And");
                    }
                    else
                    {
                        if (item == null || item.SearchRB1.IsChecked != true)
                        {
                            MessageBox.Show("Invalid expression item- please correct.", "Error", MessageBoxButton.OK,
                                MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.None);
                            return;
                        }
                        rowOperator = "And";
                    }
                    // The compound node carries the row's search object as its first query and its
                    // operator dropdown's SystemName as a second query.
                    root = new Expression(rowOperator, new Query
                    {
                        QueryText = item.GetSearchObject()
                    }, new Query
                    {
                        QueryText = (item.SearchOper.SelectedItem as StringPropertyValue).SystemName
                    }, negated: true)
                    {
                        IsCompound = true,
                        Left = root
                    };
                    SearchExpression = root;
                    rowNumber++;
                }
                // Replace rows are joined with commas in container order: the first row sets the
                // string and later rows append ",value".
                if (replaceRowContainer.Visibility == Visibility.Visible)
                {
                    int replaceRowNumber = 1;
                    while (replaceRowNumber <= replaceRowContainer.Children.Count)
                    {
                        var replaceRow = replaceRowContainer.Children[replaceRowNumber - 1] as SearchRow;
                        if (replaceRow != null && replaceRow.GetSearchObject() != "same")
                        {
                            if (replaceRowNumber == 1)
                            {
                                ReplaceExpression = replaceRow.GetReplaceObject();
                            }
                            else
                            {
                                ReplaceExpression += "," + replaceRow.GetReplaceObject();
                            }
                        }
                        else if (replaceRow != null)
                        {
                            // A row reporting "same" clears everything collected so far; with rows
                            // "A", "same", "B" the result is ",B".
                            ReplaceExpression = "";
                        }
                        replaceRowNumber++;
                    }
                }
                // Reached only when every row passed its checks, so the caller sees true only with
                // a complete SearchExpression.
                DialogResult = true;
                Close();
            }
            catch (Exception ex)
            {
                // Any exception is shown and leaves the dialog open. It is logged only when the
                // "logging" app setting is exactly "True", and a failure while logging is swallowed.
                MessageBox.Show(ex.Message, "Error", MessageBoxButton.OK,
                    MessageBoxImage.Hand, MessageBoxResult.OK, MessageBoxOptions.None);
                if (ConfigurationManager.AppSettings["logging"] != "True")
                    return;
                try
                {
                    ErrorLog.WriteException(ex, true);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Event for SizeChanged of Window
        /// </summary>
        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (suppressResize)
            {
                return;
            }
            // Assigning Width raises SizeChanged again; the flag makes that nested call return at
            // once instead of looping.
            suppressResize = true;
            Width = ActualWidth;
            suppressResize = false;
            if (SearchRow1 == null)
            {
                return;
            }
            // CopyTo into a SearchRow array requires every child of the container to be a
            // SearchRow.
            var searchRows = new SearchRow[searchRowContainer.Children.Count];
            searchRowContainer.Children.CopyTo(searchRows, 0);
            double widestRadioButtonWidth = 0.0;
            // The first pass sizes each label column to its label and each object column to 1.05
            // times the widest first radio button seen so far; widths 40, 60, 50 give 42, 63, 63.
            foreach (var item in searchRows)
            {
                item.SearchLabelColumn.Width = new GridLength(item.SearchLabel.ActualWidth);
                var actualWidth = item.SearchRB1.ActualWidth;
                item.SearchObjectColumn.Width = new GridLength(1.05 * ((widestRadioButtonWidth > actualWidth) ? widestRadioButtonWidth : actualWidth));
                widestRadioButtonWidth = ((widestRadioButtonWidth > actualWidth) ? widestRadioButtonWidth : actualWidth);
            }
            // The second pass sets every search row to 1.05 times the overall widest, so with the
            // widths above all three become 63.
            foreach (var item in searchRows)
            {
                item.SearchObjectColumn.Width = new GridLength(1.05 * widestRadioButtonWidth);
            }
            if (replaceRowContainer.Children.Count <= 0)
            {
                return;
            }

            var replaceRows = new SearchRow[replaceRowContainer.Children.Count];
            replaceRowContainer.Children.CopyTo(replaceRows, 0);
            foreach (var item in replaceRows)
            {
                item.SearchLabelColumn.Width = new GridLength(item.SearchLabel.ActualWidth);
                var actualWidth = item.SearchRB1.ActualWidth;
                // Both radio buttons are fixed to the first button's current width so the pair
                // stays aligned.
                item.SearchRB1.Width = actualWidth;
                item.SearchRB2.Width = actualWidth;
                item.SearchObjectColumn.Width = new GridLength(1.05 * ((widestRadioButtonWidth > actualWidth) ? widestRadioButtonWidth : actualWidth));
                // The object column's final width is 1.05 times the widest radio button among the
                // search rows, so replace rows line up with the search rows above them.
                item.SearchObjectColumn.Width = new GridLength(1.05 * widestRadioButtonWidth);
            }
        }
    }
}
