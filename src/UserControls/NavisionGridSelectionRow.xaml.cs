using System.Linq;
using System.Windows;
using System.Windows.Controls;
using selsanex.NavObjectEditorLibrary.NavObjectClasses;

namespace selsanex.NavObjectEditor.UserControls
{
	/// <summary>
	/// Interaction logic for NavisionGridSelectionRow.xaml
	/// </summary>
	public partial class NavisionGridSelectionRow : UserControl
	{
		private readonly int rowNumber;

		/// <summary>
		/// This needs a selection. With none, SelectedValue is null and ToString throws.
		/// </summary>
		public string SelectedValue
		{
			get 
			{
				return this.cbNavisionGrids.SelectedValue.ToString();
			}
		}

		public int SelectedIndex 
		{
			get
			{
				return this.cbNavisionGrids.SelectedIndex;
			}
		}

		/// <summary>
		/// This is fixed at construction so the caller can tell its rows apart.
		/// </summary>
		public int RowNumber
		{
			get
			{
				return this.rowNumber;
			}
		}

		/// <summary>
		/// The grid this row stands for, set where the row is declared (the grid chooser's XAML).
		/// </summary>
		public int GridId { get; set; }

		/// <summary>
		/// The grid's name, shown as the row's label.
		/// </summary>
		public string GridName
		{
			get
			{
				return this.labelPresenter.Text;
			}
			set
			{
				this.labelPresenter.Text = value;
			}
		}

		/// <summary>
		/// Setting it shows (true) or collapses (false) the row.
		/// </summary>
		public new bool IsVisible
		{
			get
			{
				return this.Visibility == Visibility.Visible;
			}
			set
			{
				this.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// For rows declared in XAML.
		/// </summary>
		public NavisionGridSelectionRow()
		{
			InitializeComponent();
		}

		public NavisionGridSelectionRow(int rowNumber, string text, int selectedIndex)
		{
			InitializeComponent();
			this.rowNumber = rowNumber;
			
			this.labelPresenter.Text = text;
			// The combo lists the main window's grids by name, so an index is one of NavisionGrids.
			this.cbNavisionGrids.ItemsSource = ((MainWindow)Application.Current.MainWindow).NavisionGrids.Select(grid => grid.NavisionGridName).ToList();
			this.cbNavisionGrids.SelectedIndex = selectedIndex;
		}
	}
}
