using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace selsanex.NavObjectEditor.Windows
{
	/// <summary>
	/// Interaction logic for GetFilterDialog.xaml
	/// </summary>
	public partial class GetFilterDialog : Window
	{
		private bool abfocusIsSet;

		public GetFilterDialog()
		{
		}

		/// <summary>
		/// Hooked up by the TextBox Loaded attribute in the XAML. Renaming this handler requires
		/// changing that attribute too.
		/// </summary>
		private void filterTextEditor_Loaded(object sender, RoutedEventArgs e)
		{
		}

		private static void OnFilterEditorPreviewKeyUp(object sender, KeyEventArgs e)
		{
		}
	}
}
