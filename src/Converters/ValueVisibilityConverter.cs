/*
 * A generic WPF converter that shows an element when the bound value equals Visible. It collapses
 * the element when the value equals Collapsed, or for every non-matching value when
 * CollapseIfNotVisible is set. Otherwise it returns UnsetValue.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Gatekeeper.Converters;

public class ValueVisibilityConverter<T> : IValueConverter
{
    public T Visible { get; set; }
    public T Collapsed { get; set; }

    public bool CollapseIfNotVisible { get; set; }

    public ValueVisibilityConverter(T visibleValue, T collapsedValue)
    {
        Visible = visibleValue;
        Collapsed = collapsedValue;
    }

    public virtual object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {

        // The value must be non-null, since Equals is called on it. A match with Visible wins even
        // when Visible and Collapsed are equal.
        if (value.Equals(Visible))
        {
            return Visibility.Visible;
        }
        else if (CollapseIfNotVisible)
            return Visibility.Collapsed;
        else if (value.Equals(Collapsed))
        {
            return Visibility.Collapsed;
        }
        else
            return DependencyProperty.UnsetValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }

}
