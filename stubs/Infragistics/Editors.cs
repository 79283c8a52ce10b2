// Stand-in for the Infragistics WPF editors: a text editor that edits text.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://infragistics.com/Editors", "Infragistics.Windows.Editors")]

namespace Infragistics.Windows.Editors
{
    public class XamTextEditor : TextBox
    {
    }
}
