// Stand-in for the UXDivers.Artina.Shared controls: plain Xamarin.Forms views that the platform draws.
using Xamarin.Forms;

namespace UXDivers.Artina.Shared
{
	public class Button : Xamarin.Forms.Button
	{
	}

	/// <summary>
	/// BorderColor is only stored here; nothing reads it, so the image is neither clipped to a
	/// circle nor bordered, unlike the library's control, whose renderers draw it round with that
	/// border.
	/// </summary>
	public class CircleImage : Image
	{
		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleImage), Color.Default);

		public Color BorderColor
		{
			get { return (Color)GetValue(BorderColorProperty); }
			set { SetValue(BorderColorProperty, value); }
		}
	}

	public enum BorderStyle
	{
		None,
		Rect,
		RoundRect
	}

	public static class PickerProperties
	{
		public static readonly BindableProperty BorderStyleProperty =
			BindableProperty.CreateAttached("BorderStyle", typeof(BorderStyle), typeof(PickerProperties), BorderStyle.None);

		public static readonly BindableProperty BorderColorProperty =
			BindableProperty.CreateAttached("BorderColor", typeof(Color), typeof(PickerProperties), Color.Default);

		public static readonly BindableProperty BorderWidthProperty =
			BindableProperty.CreateAttached("BorderWidth", typeof(double), typeof(PickerProperties), 0d);

		public static BorderStyle GetBorderStyle(BindableObject view) => (BorderStyle)view.GetValue(BorderStyleProperty);
		public static void SetBorderStyle(BindableObject view, BorderStyle value) => view.SetValue(BorderStyleProperty, value);
		public static Color GetBorderColor(BindableObject view) => (Color)view.GetValue(BorderColorProperty);
		public static void SetBorderColor(BindableObject view, Color value) => view.SetValue(BorderColorProperty, value);
		public static double GetBorderWidth(BindableObject view) => (double)view.GetValue(BorderWidthProperty);
		public static void SetBorderWidth(BindableObject view, double value) => view.SetValue(BorderWidthProperty, value);
	}

	public static class EntryProperties
	{
		public static readonly BindableProperty PlaceholderColorProperty =
			BindableProperty.CreateAttached("PlaceholderColor", typeof(Color), typeof(EntryProperties), Color.Default);

		public static Color GetPlaceholderColor(BindableObject view) => (Color)view.GetValue(PlaceholderColorProperty);
		public static void SetPlaceholderColor(BindableObject view, Color value) => view.SetValue(PlaceholderColorProperty, value);
	}
}
