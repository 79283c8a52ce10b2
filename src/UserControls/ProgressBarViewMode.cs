using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace selsanex.NavObjectEditor.UserControls
{
    /// <summary>
    /// Percent is value 0, so it is the mode of any unset field.
    /// </summary>
    public enum ProgressBarViewMode
    {
        Percent,
        Text
    }
}
