using System.Windows;

namespace selsanex.NavObjectEditorLibrary.HelperClasses
{
    public static class SystemHelper
    {
        /// <summary>Index of the first row an element's list shows, kept by the list as it scrolls.</summary>
        public static readonly DependencyProperty FirstVisibleRowProperty = DependencyProperty.RegisterAttached(
            "FirstVisibleRow", typeof(int), typeof(SystemHelper), new PropertyMetadata(0));

        public static int GetVisibleIndexOfFirstVisibleRow(DependencyObject element)
        {
            return (int)element.GetValue(FirstVisibleRowProperty);
        }
    }
}
