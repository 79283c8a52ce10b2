/*
 * A small find box for one grid field. Each edit raises OnFieldSearchChanged with the current text
 * and override false, so subscribers see every change as it is typed. Enter or OK closes the box
 * with DialogResult true.
 */
namespace selsanex.NavObjectEditor.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using Infragistics.Windows.DataPresenter;

    public partial class SimpleFindDialog : Window
    {
        public event FieldOnSearch OnFieldSearchChanged;
        private readonly Field field;
        public delegate void FieldOnSearch(string searchText, bool @override);

        public string FindText
        {
            get { return this.tbFindText.Text; }
            set { this.tbFindText.Text = value; }
        }

        public SimpleFindDialog(Field f)
        {
            this.field = f;
            this.InitializeComponent();
            this.Title = "Search Column (" + f.Label + ")";
            // The handler is attached after InitializeComponent, so text set from XAML raises no
            // event, but a later FindText assignment does.
            this.tbFindText.TextChanged += this.TbFindTextTextChanged;
            this.KeyUp += delegate(object s, KeyEventArgs e)
                              {
                                  if (e.Key == Key.Return)
                                  {
                                      this.DialogResult = true;
                                      this.Close();
                                  }
                              };

            this.tbFindText.Focus();
            // Puts the caret after any existing text instead of selecting it.
            this.tbFindText.Select(this.tbFindText.Text.Length, 0);
        }

        private void TbFindTextTextChanged(object sender, TextChangedEventArgs e)
        {
            // With no subscribers, edits are dropped without any notice.
            if (this.OnFieldSearchChanged != null)
                this.OnFieldSearchChanged(this.tbFindText.Text, false);
        }

        /// <summary>
        /// Accepts as Enter does: sets DialogResult to true, so ShowDialog returns true.
        /// </summary>
        private void BtnOk_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
