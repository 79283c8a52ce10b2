using System.Collections.ObjectModel;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    /// <summary>The objects a grid shows.</summary>
    public class NavObjectCollection : ObservableCollection<NavObject>
    {
    }
}
