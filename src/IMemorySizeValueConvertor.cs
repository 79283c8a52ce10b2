/*
 * Computes a height for a WPF binding from a Section: up to 15 entries it is 18 per entry plus
 * twice the index of the first visible row, and beyond that it is a fixed height chosen by the
 * scale factor.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using selsanex.NavObjectEditorLibrary.HelperClasses;
using selsanex.NavObjectEditorLibrary.ObjectDesignerClasses;
using System.Windows;
namespace selsanex.NavObjectEditor
{
    public class IMemorySizeValueConvertor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, 10 entries with first visible row 3 give 6 + 180 = 186, while 20
            // entries at scale factor 120 give 630; any value that is not a Section gives null.
            if ((value is Section))

                return ((Section)value).Count <= 15 ? (2 * SystemHelper.GetVisibleIndexOfFirstVisibleRow((DependencyObject)value)) + (((Section)value).Count * 18) :
                (ApplicationSettings.Default.NavEditorScaleFactor == 100 ? 540 : ApplicationSettings.Default.NavEditorScaleFactor < 135 ? 630 : 700); // 15 * 18 + top dataheader value
            else
                return null;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
