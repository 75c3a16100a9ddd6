// Stand-in for the UXDivers.Artina.Shared responsive helpers: a value for each idiom and orientation.
using System;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace UXDivers.Artina.Shared
{
	public class OnOrientation<T> : IMarkupExtension<T>
	{
		bool portraitPhoneSet, landscapePhoneSet, portraitTabletSet, landscapeTabletSet;
		T portraitPhone, landscapePhone, portraitTablet, landscapeTablet;

		public T PortraitPhone { get { return portraitPhone; } set { portraitPhone = value; portraitPhoneSet = true; } }
		public T LandscapePhone { get { return landscapePhone; } set { landscapePhone = value; landscapePhoneSet = true; } }
		public T PortraitTablet { get { return portraitTablet; } set { portraitTablet = value; portraitTabletSet = true; } }
		public T LandscapeTablet { get { return landscapeTablet; } set { landscapeTablet = value; landscapeTabletSet = true; } }

		public T ProvideValue(IServiceProvider serviceProvider)
		{
			var landscape = Device.Info.CurrentOrientation.IsLandscape();
			var tablet = Device.Idiom == TargetIdiom.Tablet || Device.Idiom == TargetIdiom.Desktop;
			bool set;
			T value;
			if (tablet)
			{
				set = landscape ? landscapeTabletSet : portraitTabletSet;
				value = landscape ? landscapeTablet : portraitTablet;
			}
			else
			{
				set = landscape ? landscapePhoneSet : portraitPhoneSet;
				value = landscape ? landscapePhone : portraitPhone;
			}
			var property = (serviceProvider.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget)?.TargetProperty as BindableProperty;
			if (!set)
				return property != null ? Convert(property.DefaultValue, property.ReturnType) : default(T);
			return property != null ? Convert(value, property.ReturnType) : value;
		}

		protected virtual T Convert(object value, Type targetType)
		{
			return (T)value;
		}

		object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
		{
			return ProvideValue(serviceProvider);
		}
	}

	/// <summary>
	/// Untyped values, converted to the type of the property they are given to.
	/// </summary>
	public class OnOrientation : OnOrientation<object>
	{
		protected override object Convert(object value, Type targetType)
		{
			return value is IConvertible && targetType != typeof(object) && !targetType.IsInstanceOfType(value)
				? System.Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture)
				: value;
		}
	}

	public class OnOrientationDouble : OnOrientation<double>
	{
	}

	public class OnOrientationLayoutOptions : OnOrientation<LayoutOptions>
	{
	}
}
