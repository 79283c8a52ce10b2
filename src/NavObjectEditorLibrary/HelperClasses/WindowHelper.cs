using System.Windows;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class WindowHelper
    {
        /// <summary>Shows the message with an OK button and the information icon.</summary>
        public static void ShowInformationMessage(string message)
        {
            MessageBox.Show(message, "Information", MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
