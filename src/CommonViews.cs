/*
 * Small reusable views built in code rather than markup, each wrapping a Label, Frame, StackLayout
 * or Image. Several expose bindable properties of their own. Their inner controls bind to those
 * properties with the view itself as the binding source, so a page that sets or binds BadgeText or
 * Text drives the inner label directly. Theme colors, fonts and styles are taken with
 * SetDynamicResource keys such as AccentColor and FontIcon, so they follow any later change to
 * those resources. The views share no state and need no call order beyond construction.
 */
using Xamarin.Forms;

namespace qrcode
{
	/// <summary>
	/// A small rounded count or label, as on a list row or an avatar.
	/// </summary>
	public class Badge : ContentView
	{
		/// <summary>
		/// No default value, so the badge shows no text until BadgeText is set.
		/// </summary>
		public static readonly BindableProperty BadgeTextProperty =
			BindableProperty.Create(nameof(BadgeText), typeof(string), typeof(Badge));

		/// <summary>
		/// Defaults are white text on red, used when a page sets neither color.
		/// </summary>
		public static readonly BindableProperty BadgeTextColorProperty =
			BindableProperty.Create(nameof(BadgeTextColor), typeof(Color), typeof(Badge), Color.White);

		public static readonly BindableProperty BadgeBackgroundColorProperty =
			BindableProperty.Create(nameof(BadgeBackgroundColor), typeof(Color), typeof(Badge), Color.Red);

		public Badge()
		{
			var label = new Label { FontSize = 12, HorizontalTextAlignment = TextAlignment.Center };
			// Passing source: this binds to the badge's own property instead of the BindingContext
			// inherited from the page or list row; without it the path would be looked up on the
			// row's data object.
			label.SetBinding(Label.TextProperty, new Binding(nameof(BadgeText), source: this));
			label.SetBinding(Label.TextColorProperty, new Binding(nameof(BadgeTextColor), source: this));
			// Padding is 6 left and right and 2 top and bottom, and CornerRadius 10 rounds the
			// corners; HasShadow false keeps the badge flat.
			var frame = new Frame { Padding = new Thickness(6, 2), CornerRadius = 10, HasShadow = false, Content = label };
			// The background color is bound on the frame, not on the Badge, so it is the rounded
			// frame that gets painted.
			frame.SetBinding(BackgroundColorProperty, new Binding(nameof(BadgeBackgroundColor), source: this));
			// Start keeps the badge only as wide as its text instead of the default Fill, which
			// would stretch it across the parent.
			HorizontalOptions = LayoutOptions.Start;
			Content = frame;
		}

		public string BadgeText
		{
			get { return (string)GetValue(BadgeTextProperty); }
			set { SetValue(BadgeTextProperty, value); }
		}

		public Color BadgeTextColor
		{
			get { return (Color)GetValue(BadgeTextColorProperty); }
			set { SetValue(BadgeTextColorProperty, value); }
		}

		public Color BadgeBackgroundColor
		{
			get { return (Color)GetValue(BadgeBackgroundColorProperty); }
			set { SetValue(BadgeBackgroundColorProperty, value); }
		}
	}

	public class RoundedLabel : ContentView
	{
		public static readonly BindableProperty RoundedLabelTextProperty =
			BindableProperty.Create(nameof(RoundedLabelText), typeof(string), typeof(RoundedLabel));

		public RoundedLabel()
		{
			var label = new Label { TextColor = Color.White };
			label.SetBinding(Label.TextProperty, new Binding(nameof(RoundedLabelText), source: this));
			// The text color is fixed at white, and the background comes from the AccentColor
			// resource set below.
			var frame = new Frame { Padding = new Thickness(12, 4), CornerRadius = 14, HasShadow = false, Content = label };
			// As a dynamic resource, the frame repaints if AccentColor is replaced in the
			// resources at run time, which a one-time static lookup would not do.
			frame.SetDynamicResource(BackgroundColorProperty, "AccentColor");
			Content = frame;
		}

		public string RoundedLabelText
		{
			get { return (string)GetValue(RoundedLabelTextProperty); }
			set { SetValue(RoundedLabelTextProperty, value); }
		}
	}

	/// <summary>
	/// A bar with a menu icon and a title, drawn inside a page.
	/// </summary>
	public class CustomNavBar : ContentView
	{
		public CustomNavBar()
		{
			var icon = new Label { Text = "\ue5d2", TextColor = Color.White, FontSize = 22 };
			// The title is read from AssemblyGlobal.ProductLine once, at construction, and is not
			// updated if that value changes later.
			var title = new Label { Text = AssemblyGlobal.ProductLine, TextColor = Color.White, FontSize = 18, VerticalTextAlignment = TextAlignment.Center };
			var bar = new StackLayout { Orientation = StackOrientation.Horizontal, Padding = new Thickness(10), Spacing = 20, Children = { icon, title } };
			// The style is set as a dynamic resource. The TextColor and FontSize set above stay in
			// force because values set directly on a view take precedence over style setters.
			icon.SetDynamicResource(StyleProperty, "FontIcon");
			bar.SetDynamicResource(BackgroundColorProperty, "AccentColor");
			Content = bar;
		}
	}

	/// <summary>
	/// An icon inside a circle.
	/// </summary>
	public class CircleIcon : ContentView
	{
		public CircleIcon()
		{
			var icon = new Label { Text = "\ue902", TextColor = Color.White, FontSize = 28,
				HorizontalTextAlignment = TextAlignment.Center, VerticalTextAlignment = TextAlignment.Center };
			// CornerRadius 32 is half the 64 width, which rounds each side fully. Padding 0 lets
			// the icon use the whole frame, and Start stops the frame from being stretched wider.
			var circle = new Frame { WidthRequest = 64, CornerRadius = 32, Padding = 0, HasShadow = false, HorizontalOptions = LayoutOptions.Start, Content = icon };
			icon.SetDynamicResource(StyleProperty, "FontIcon");
			// ComplementColor, unlike the AccentColor used by the other views, sets the circle's
			// fill.
			circle.SetDynamicResource(BackgroundColorProperty, "ComplementColor");
			Content = circle;
		}
	}

	/// <summary>
	/// The brand: company and product line, as on a menu header.
	/// </summary>
	public class BrandBlock : ContentView
	{
		public BrandBlock()
		{
			Padding = new Thickness(20);
			// Both texts are read once from AssemblyGlobal: the company in bold size 22 above the
			// product line, white on whatever background the parent gives.
			Content = new StackLayout
			{
				Children =
				{
					new Label { Text = AssemblyGlobal.Company, TextColor = Color.White, FontSize = 22, FontAttributes = FontAttributes.Bold },
					new Label { Text = AssemblyGlobal.ProductLine, TextColor = Color.White },
				}
			};
		}
	}

	/// <summary>
	/// A section header with an icon, as on a profile page.
	/// </summary>
	public class SocialHeaderStyleTemplate : ContentView
	{
		/// <summary>
		/// Text and IconText start as null; both inner labels bind to them with this header as the
		/// source.
		/// </summary>
		public static readonly BindableProperty TextProperty =
			BindableProperty.Create(nameof(Text), typeof(string), typeof(SocialHeaderStyleTemplate));

		public static readonly BindableProperty IconTextProperty =
			BindableProperty.Create(nameof(IconText), typeof(string), typeof(SocialHeaderStyleTemplate));

		public SocialHeaderStyleTemplate()
		{
			var icon = new Label { VerticalTextAlignment = TextAlignment.Center };
			// The icon label takes its font family from the IconsFontFamily resource, which makes
			// IconText draw as an icon while the title keeps the default font.
			icon.SetDynamicResource(Label.FontFamilyProperty, "IconsFontFamily");
			icon.SetBinding(Label.TextProperty, new Binding(nameof(IconText), source: this));
			// The icon and the title take their colors from two different resources, AccentColor
			// and BaseTextColor, so they can be themed apart.
			icon.SetDynamicResource(Label.TextColorProperty, "AccentColor");
			var text = new Label { FontAttributes = FontAttributes.Bold, VerticalTextAlignment = TextAlignment.Center };
			text.SetBinding(Label.TextProperty, new Binding(nameof(Text), source: this));
			text.SetDynamicResource(Label.TextColorProperty, "BaseTextColor");
			Padding = new Thickness(20, 10);
			Content = new StackLayout { Orientation = StackOrientation.Horizontal, Children = { icon, text } };
		}

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		public string IconText
		{
			get { return (string)GetValue(IconTextProperty); }
			set { SetValue(IconTextProperty, value); }
		}
	}

	/// <summary>
	/// One photo of a gallery grid.
	/// </summary>
	public class SocialGalleryImage : ContentView
	{
		public static readonly BindableProperty ImageProperty =
			BindableProperty.Create(nameof(Image), typeof(ImageSource), typeof(SocialGalleryImage));

		public SocialGalleryImage()
		{
			// AspectFill scales the photo to cover its whole cell and crops the overflow, so tiles
			// stay filled whatever the picture's ratio.
			var image = new Image { Aspect = Aspect.AspectFill };
			// The name is written out as Xamarin.Forms.Image because, inside this class, Image
			// resolves to the class's own Image property, not to the control type.
			image.SetBinding(Xamarin.Forms.Image.SourceProperty, new Binding(nameof(Image), source: this));
			Content = image;
		}

		public ImageSource Image
		{
			get { return (ImageSource)GetValue(ImageProperty); }
			set { SetValue(ImageProperty, value); }
		}
	}
}
