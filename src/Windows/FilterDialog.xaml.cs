using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Infragistics.Windows.DataPresenter;
using selsanex.NavObjectEditor.UserControls;

namespace selsanex.NavObjectEditor.Windows
{
    /// <summary>
    /// Interaction logic for FilterDialog.xaml
    /// </summary>
    public partial class FilterDialog
    {
        /// <summary>
        /// Filter results keyed by grid field: text filters here and RecordFilter objects in
        /// recordFilters.
        /// </summary>
        private Dictionary<Infragistics.Windows.DataPresenter.Field, string> stringFilters = new Dictionary<Field, string>();

        private Dictionary<Field, RecordFilter> recordFilters = new Dictionary<Field, RecordFilter>();

        private bool suppressResize;

        /// <summary>
        /// Property for the StringField Dictionary
        /// </summary>
        public Dictionary<Field, string> StringField => stringFilters;

        /// <summary>
        /// Property for the RecordFilterField Dictionary
        /// </summary>
        public Dictionary<Field, RecordFilter> RecordFilterField => recordFilters;

        /// <summary>
        /// Constructor for the Filter Dialog
        /// </summary>
        /// <param name="fields">Required fields that are available</param>
        public FilterDialog(IEnumerable<Field> fields)
        {
            InitializeComponent();
            // The main window stays disabled while the dialog is open, and is turned back on
            // when the dialog closes, however it closes.
            Application.Current.MainWindow.IsEnabled = false;
            Closed += (sender, e) => Application.Current.MainWindow.IsEnabled = true;
            foreach (var field in fields)
            {
                // Only visible, bound fields get a filter row, and the "Diff" field never does.
                if (field.Visibility == Visibility.Visible)
                {
                    if (field is UnboundField || field.Name == "Diff")
                    {
                        continue;
                    }
                    fieldFilterContainer.Children.Add(new FieldFilter(field));
                }
            }
        }

        /// <summary>
        /// Event for key press in Window
        /// </summary>
        private void OnWindowKeyDown(object sender, KeyEventArgs e)
        {
            // Escape goes through the cancel path so the main window is re-enabled.
            if (e.Key == Key.Escape)
            {
                OnCancelClick(null, null);
            }
        }

        /// <summary>
        /// Event for Cancel button
        /// </summary>
        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            Application.Current.MainWindow.IsEnabled = true;
            DialogResult = false;
            Close();
        }

        /// <summary>
        /// Event for SizeChanged in Window
        /// </summary>
        private void OnWindowSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (suppressResize)
            {
                return;
            }
            // Setting Width raises SizeChanged again, and the flag stops that nested call.
            suppressResize = true;
            Width = ActualWidth;
            suppressResize = false;
        }

        /// <summary>
        /// Event for Ok Button
        /// </summary>
        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            // Cleared so the dictionaries hold only the filters read in this pass.
            stringFilters.Clear();
            recordFilters.Clear();
            foreach (UIElement child in fieldFilterContainer.Children)
            {
                var fieldFilter = child as FieldFilter;
                if (fieldFilter != null)
                {
                    var conditions = fieldFilter.GetConditions();
                    // Anything that is not a string, null included, is treated as a RecordFilter.
                    // A value of another type makes the cast throw.
                    if (conditions is string)
                    {
                        // Add throws if two rows return the same field.
                        stringFilters.Add(fieldFilter.FilterField.GetField(), (conditions as string) ?? "");
                    }
                    else
                    {
                        recordFilters.Add(fieldFilter.FilterField.GetField(), (RecordFilter)conditions);
                    }
                }
            }
            Application.Current.MainWindow.IsEnabled = true;
            DialogResult = true;
            Close();
        }
    }
}
