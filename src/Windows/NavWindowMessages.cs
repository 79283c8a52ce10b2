using System;
using System.Windows;

namespace selsanex.NavObjectEditor.Windows
{
    public static class NavWindowMessages
    {
        /// <summary>Shows a message with its detail below it and an OK button.</summary>
        public static void ShowOk(string message, string detail, string title)
        {
            MessageBox.Show(message + Environment.NewLine + Environment.NewLine + detail, title, MessageBoxButton.OK, MessageBoxImage.Information);
        }
    }
}
