/*
 * Turns routed event args into the EmailViewModel behind the element that raised the event. Any
 * other input, or a data context of another type, gives null. Converting back is not supported.
 */
using EmailClient.MVVM.ViewModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace EmailClient.MVVM.Converters;

public class EventArgsToViewModelConverter : IValueConverter {
    public object? Convert(object value, Type targetType, object parameter, CultureInfo culture) {
        if ((value as RoutedEventArgs)?.OriginalSource is FrameworkElement fe) {
            return fe.DataContext as EmailViewModel;
        } else {
            return null;
        }
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) {
        throw new NotSupportedException();
    }
}
