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

		public NavisionGridSelectionRow(int rowNumber, string text, int selectedIndex)
		{
			InitializeComponent();
			this.rowNumber = rowNumber;
			
			this.labelPresenter.Text = text;
			this.cbNavisionGrids.SelectedIndex = selectedIndex;
		}
	}
}
