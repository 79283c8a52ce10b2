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
		private bool focusIsSet;

		public GetFilterDialog()
		{
			InitializeComponent();
			filterTextEditor.PreviewKeyUp += OnFilterEditorPreviewKeyUp;
		}

		/// <summary>
		/// Hooked up by the TextBox Loaded attribute in the XAML. Renaming this handler requires
		/// changing that attribute too.
		/// </summary>
		private void filterTextEditor_Loaded(object sender, RoutedEventArgs e)
		{
			// Loaded can come again when the editor is re-attached; focus is set only the first time.
			if (focusIsSet)
				return;
			filterTextEditor.Focus();
			focusIsSet = true;
		}

		/// <summary>
		/// Enter accepts the typed filter: the window holding the editor closes with DialogResult true.
		/// </summary>
		private static void OnFilterEditorPreviewKeyUp(object sender, KeyEventArgs e)
		{
			if (e.Key != Key.Return)
				return;
			Window.GetWindow((DependencyObject)sender).DialogResult = true;
		}
	}
}
