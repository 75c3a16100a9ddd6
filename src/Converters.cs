/*
 * Value converters for bindings: one negates a bool and one picks between two styles; any value
 * that is not a bool counts as false.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace qrcode
{
	public class InvertBoolConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Null or a non-bool value gives true, the same as false.
			return !(value is bool b && b);
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// ConvertBack also negates, so a two-way binding round-trips the bool.
			return !(value is bool b && b);
		}
	}

	/// <summary>
	/// Gives TrueStyle for true and FalseStyle otherwise, so a view's look follows a state.
	/// </summary>
	public class BoolToStyleConverter : IValueConverter
	{
		public Style TrueStyle { get; set; }

		public Style FalseStyle { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value is bool b && b ? TrueStyle : FalseStyle;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Only one-way use is supported; a two-way binding through this converter throws.
			throw new NotSupportedException();
		}
	}
}
