// Stand-in for the Infragistics WPF data presenter (XamDataGrid and its fields, cells, records
// and record filters), built on the plain WPF DataGrid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows.Controls;
using Infragistics.Windows.DataPresenter.Events;

namespace Infragistics.Windows.DataPresenter
{
    /// <summary>A grid that shows the items of its DataSource, one row an item.</summary>
    public class XamDataGrid : DataGrid
    {
        public event EventHandler<SelectedItemsChangedEventArgs> SelectedItemsChanged;

        /// <summary>Raised when the selected rows are copied; a handler that sets Handled does the copy itself.</summary>
        public event EventHandler<ClipboardCopyingEventArgs> ClipboardCopying;

        public IEnumerable DataSource
        {
            get { return ItemsSource; }
            set
            {
                // Handing the same collection again rebinds the grid, so it redraws at once.
                ItemsSource = null;
                ItemsSource = value;
            }
        }

        public XamDataGrid()
        {
            CurrentCellChanged += (sender, e) => OnCellActivated(new CellActivatedEventArgs());
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedItemsChanged?.Invoke(this, new SelectedItemsChangedEventArgs());
        }

        protected override void OnExecutedCopy(System.Windows.Input.ExecutedRoutedEventArgs args)
        {
            var e = new ClipboardCopyingEventArgs();
            ClipboardCopying?.Invoke(this, e);
            if (!e.Handled)
                base.OnExecutedCopy(args);
        }

        protected virtual void OnCellActivated(CellActivatedEventArgs e)
        {
        }
    }

    /// <summary>A column of the grid: its name, label, visibility and the type of its values.</summary>
    public class Field : DependencyObject
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public Visibility Visibility { get; set; }
        public Type DataType { get; set; }

        public Field()
        {
            DataType = typeof(string);
        }
    }

    /// <summary>A column that is not bound to a property of the items.</summary>
    public class UnboundField : Field
    {
    }

    public class DataRecord : DependencyObject
    {
    }

    public class Cell : DependencyObject
    {
    }

    /// <summary>The chooser that shows and hides the grid's columns.</summary>
    public class ColumnChooser : Control
    {
    }

    /// <summary>The conditions a column filters its records by, joined by one logical operator.</summary>
    public class RecordFilter
    {
        public enum ComparisonOperators
        {
            Equals,
            DoesNotEqual,
            IsLessThan,
            IsLessThanOrEqualTo,
            IsGreaterThan,
            IsGreaterThanOrEqualTo,
            StartsWith,
            EndsWith,
            Contains,
            DoesNotContain,
            IsBetween
        }

        public Field Field { get; private set; }

        public Collection<ComparisonCondition> Conditions { get; private set; }

        public LogicalOperator LogicalOperatorForConditions { get; set; }

        public RecordFilter(Field field)
        {
            Field = field;
            Conditions = new Collection<ComparisonCondition>();
        }
    }
}

namespace Infragistics.Windows.DataPresenter.Events
{
    public class CellActivatedEventArgs : EventArgs
    {
    }

    public class SelectedItemsChangedEventArgs : EventArgs
    {
    }

    /// <summary>The grid is about to copy its selected cells; Handled stops the grid's own copy.</summary>
    public class ClipboardCopyingEventArgs : EventArgs
    {
        public bool Handled { get; set; }
    }

    /// <summary>The field chooser is about to open; Cancel keeps it closed.</summary>
    public class FieldChooserOpeningEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }
}

namespace Infragistics.Windows.Controls
{
    using Infragistics.Windows.DataPresenter;

    public enum LogicalOperator
    {
        And,
        Or
    }

    /// <summary>One comparison of a record filter: an operator with one value, or two for a range.</summary>
    public class ComparisonCondition
    {
        public RecordFilter.ComparisonOperators Operator { get; private set; }
        public object Value { get; private set; }
        public object SecondValue { get; private set; }

        public ComparisonCondition(RecordFilter.ComparisonOperators comparisonOperator, object value)
        {
            Operator = comparisonOperator;
            Value = value;
        }

        public ComparisonCondition(RecordFilter.ComparisonOperators comparisonOperator, object value, object secondValue)
            : this(comparisonOperator, value)
        {
            SecondValue = secondValue;
        }
    }
}
