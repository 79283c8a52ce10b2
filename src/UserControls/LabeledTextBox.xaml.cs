/*
 * Shows a label beside an editable text value, both stored as string dependency properties whose
 * change callbacks copy each new value into the matching presenter. The value box selects all its
 * text on focus, and a press on an unfocused box only gives it focus, so that selection is kept.
 */
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;
namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Interaction logic for LabeledTextBox.xaml
    /// </summary>
    public partial class LabeledTextBox : UserControl
    {
        public static readonly DependencyProperty LabelProperty;
        public static readonly DependencyProperty ValueProperty;

        public string Label
        {
            get { return (string)GetValue(LabelProperty); }
            set { SetValue(LabelProperty, value); }
        }

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public LabeledTextBox()
        {
            InitializeComponent();
            // Change callbacks fire only when a value changes, not for the registered default, so
            // the presenters are seeded here once they exist.
            labelPresenter.Text = Label;
            valuePresenter.Text = Value;
        }

        private void ValuePresenter_GotFocus(object sender, RoutedEventArgs e)
        {
            valuePresenter.SelectAll();
        }
        private void ValuePresenter_PreviewMouseDown(object sender, RoutedEventArgs e)
        {
            // After focus, clicks pass through so the caret can be placed; only the first press is
            // swallowed, so it cannot clear the select-all.
            if (valuePresenter.IsFocused) return;
            e.Handled = true;
            valuePresenter.Focus();
        }

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the presenters exist before the
        /// setters' callbacks write into them.
        /// </summary>
        public LabeledTextBox(string label, string value):this()
        {
            Label = label;
            Value = value;
        }
        static LabeledTextBox()
        {
            // Both default to string.Empty, so the getters return an empty string, not null, until
            // set; a value set later is shown in its presenter.
            LabelProperty = DependencyProperty.Register("Label", typeof(string), typeof(LabeledTextBox),   new PropertyMetadata(string.Empty, (d, e) => ((LabeledTextBox)d).labelPresenter.Text = (string)e.NewValue));
            ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(LabeledTextBox),  new PropertyMetadata(string.Empty, (d, e) => ((LabeledTextBox)d).valuePresenter.Text = (string)e.NewValue));

        }
    }
}
