// Stand-in for the Infragistics context menu (XamContextMenu, its items and the service that
// attaches it to an element), built on the plain WPF context menu.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Menus")]

namespace Infragistics.Controls.Menus
{
    public class XamContextMenu : ContextMenu
    {
        public void Show()
        {
            IsOpen = true;
        }
    }

    public class XamMenuItem : MenuItem
    {
    }

    /// <summary>Holds the context menu that the service attaches to its element.</summary>
    public class ContextMenuManager : FrameworkElement
    {
        public XamContextMenu ContextMenu { get; set; }
    }

    public static class ContextMenuService
    {
        public static readonly DependencyProperty ManagerProperty = DependencyProperty.RegisterAttached(
            "Manager", typeof(ContextMenuManager), typeof(ContextMenuService), new PropertyMetadata(null, OnManagerChanged));

        public static ContextMenuManager GetManager(DependencyObject element)
        {
            return (ContextMenuManager)element.GetValue(ManagerProperty);
        }

        public static void SetManager(DependencyObject element, ContextMenuManager value)
        {
            element.SetValue(ManagerProperty, value);
        }

        private static void OnManagerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var element = d as FrameworkElement;
            var manager = e.NewValue as ContextMenuManager;
            if (element != null && manager != null && manager.ContextMenu != null)
            {
                manager.ContextMenu.PlacementTarget = element;
                element.ContextMenu = manager.ContextMenu;
            }
        }
    }
}
