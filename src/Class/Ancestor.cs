/*
 * Walks up the WPF visual tree from a starting element, returning the first element of type T,
 * which may be the start itself, or null if no ancestor matches.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace selsanex.NavObjectEditor.Class
{
    public static class Ancestor
    {
        public static T FindAncestor<T>(DependencyObject current) where T : DependencyObject
        {
            while (current != null)
            {
                if (current is T)
                {
                    return (T)current;
                }
                current = VisualTreeHelper.GetParent(current);
            }
            return null; 
        }
    }
}
