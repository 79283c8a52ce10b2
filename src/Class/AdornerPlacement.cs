using System.Windows;
using System.Windows.Controls;

namespace selsanex.NavObjectEditor.Class
{
    /// <summary>
    /// Inside is value 0, so a field of this type that is never set means Inside.
    /// </summary>
    public enum AdornerPlacement
    {
        /// <summary>
        /// The adorner is placed inside the adorned element
        /// </summary>
        Inside,
        /// <summary>
        /// The adorner is placed outside the adorned element
        /// </summary>
        Outside
    }
}
