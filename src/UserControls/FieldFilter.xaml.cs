using System;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.DataPresenter;
using selsanex.NavObjectEditor.Class;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Interaction logic for FieldFilter.xaml: one row of the filter dialog, the label of a grid
    /// field and the filter text typed for it.
    /// </summary>
    public partial class FieldFilter : UserControl
    {
        /// <summary>
        /// The grid field this row filters.
        /// </summary>
        public FilterField FilterField { get; private set; }

        public FieldFilter(Field field)
        {
            InitializeComponent();
            FilterField = new FilterField(field);
            // A field without a label shows its name, as the grid's column header does.
            labelPresenter.Text = field.Label ?? field.Name;
        }

        /// <summary>
        /// Numeric, boolean and date fields give the RecordFilter read from the filter text, null
        /// when the text holds no valid condition (an empty text included); every other field
        /// gives the filter text itself.
        /// </summary>
        public object GetConditions()
        {
            var field = FilterField.GetField();
            if (RecordFilterHelper.IsNumeric(field) || RecordFilterHelper.IsBool(field) || field.DataType == typeof(DateTime))
            {
                return RecordFilterHelper.GetRecordFilterFromString(filterText.Text, field, Window.GetWindow(this));
            }
            return filterText.Text;
        }
    }
}
