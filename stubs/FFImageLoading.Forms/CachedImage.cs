// Stand-in for FFImageLoading.Forms' CachedImage: a plain Xamarin.Forms Image.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
	public class CachedImage : Image
	{
		/// <summary>
		/// Nothing here reads this value, so no fade ever plays, unlike FFImageLoading, whose
		/// CachedImage fades loaded images in when it is true.
		/// </summary>
		public static readonly BindableProperty FadeAnimationEnabledProperty =
			BindableProperty.Create(nameof(FadeAnimationEnabled), typeof(bool), typeof(CachedImage), true);

		public bool FadeAnimationEnabled
		{
			get { return (bool)GetValue(FadeAnimationEnabledProperty); }
			set { SetValue(FadeAnimationEnabledProperty, value); }
		}
	}
}
