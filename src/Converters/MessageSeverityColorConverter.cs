/*
 * Turns an import message severity into a brush for WPF bindings: INFO gives green, WARNING orange
 * and ERROR red. Any other severity yields UnsetValue, so the binding uses its fallback.
 */
using Paradigm.ParaMeter.API.Models.Responses;

using System.Globalization;
using System.Windows.Data;

namespace Gatekeeper.Converters;

public class MessageSeverityColorConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is ImportDataResponse.Severity severity)
        {
            return severity switch
            {
                ImportDataResponse.Severity.INFO => System.Windows.Media.Brushes.Green,
                ImportDataResponse.Severity.WARNING => System.Windows.Media.Brushes.Orange,
                ImportDataResponse.Severity.ERROR => System.Windows.Media.Brushes.Red,
                _ => System.Windows.DependencyProperty.UnsetValue,
            };
        }
        // Values that are not a severity, including null, also give UnsetValue instead of
        // throwing.
        return System.Windows.DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The conversion is one-way; binding back throws.
        throw new NotSupportedException();
    }
}
