/*
 * Builds each walkthrough step page in code. The step's own bindable properties feed its image,
 * labels and button through bindings whose source is the page itself, while the Skip tap and the
 * button command bind by path to whatever BindingContext the page inherits. AnimateIn puts the
 * text block back to hidden and shifted before animating, so every call replays the entrance from
 * the start. The subclasses at the end add no members and only give each walkthrough style its own
 * type.
 */
using System.Threading.Tasks;
using Xamarin.Forms;

namespace qrcode
{
	/// <summary>
	/// One step of a walkthrough carousel: background image, icon, header, text and the step's button.
	/// The carousel's WalkthroughViewModel, inherited as BindingContext, gives the button and the skip label their commands.
	/// </summary>
	public class WalkthroughStepPage : ContentPage
	{
		/// <summary>
		/// Create&lt;T&gt; registers each property on WalkthroughStepPage with default(T) as its
		/// default: null for the strings and the image, and default(Color) for the two colors.
		/// </summary>
		public static readonly BindableProperty HeaderProperty = Create<string>(nameof(Header));
		public static readonly BindableProperty TextProperty = Create<string>(nameof(Text));
		public static readonly BindableProperty IconTextProperty = Create<string>(nameof(IconText));
		public static readonly BindableProperty IconColorProperty = Create<Color>(nameof(IconColor));
		public static readonly BindableProperty ButtonTextProperty = Create<string>(nameof(ButtonText));
		public static readonly BindableProperty ButtonBackgroundColorProperty = Create<Color>(nameof(ButtonBackgroundColor));
		public static readonly BindableProperty StepBackgroundImageProperty = Create<ImageSource>(nameof(StepBackgroundImage));

		/// <summary>
		/// Kept as a field so AnimateIn can move the icon, texts and button without touching the
		/// background or the Skip label.
		/// </summary>
		readonly StackLayout body;

		public WalkthroughStepPage()
		{
			var background = new Image { Aspect = Aspect.AspectFill };
			background.SetBinding(Image.SourceProperty, Bind(nameof(StepBackgroundImage)));
			var skip = new Label { Text = "Skip", HorizontalOptions = LayoutOptions.End, TextColor = Color.White };
			var tap = new TapGestureRecognizer();
			// With no source, this path is resolved against the inherited BindingContext. Skip
			// only works when that context has a CloseCommand; otherwise the binding finds nothing
			// and the tap does nothing.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, nameof(WalkthroughViewModel.CloseCommand));
			skip.GestureRecognizers.Add(tap);
			var icon = new Label { FontSize = 72, HorizontalTextAlignment = TextAlignment.Center };
			icon.SetDynamicResource(StyleProperty, "FontIcon");
			icon.SetBinding(Label.TextProperty, Bind(nameof(IconText)));
			icon.SetBinding(Label.TextColorProperty, Bind(nameof(IconColor)));
			var header = new Label { FontSize = 28, FontAttributes = FontAttributes.Bold, HorizontalTextAlignment = TextAlignment.Center };
			header.SetBinding(Label.TextProperty, Bind(nameof(Header)));
			var text = new Label { HorizontalTextAlignment = TextAlignment.Center };
			text.SetBinding(Label.TextProperty, Bind(nameof(Text)));
			var button = new Button { TextColor = Color.White };
			button.SetBinding(Button.TextProperty, Bind(nameof(ButtonText)));
			// BackgroundColorProperty is the one inherited from VisualElement; here it is set on
			// the button, not on the page.
			button.SetBinding(BackgroundColorProperty, Bind(nameof(ButtonBackgroundColor)));
			// As with Skip, the command comes from the BindingContext, while the button's text and
			// color come from the page's own properties.
			button.SetBinding(Button.CommandProperty, nameof(WalkthroughViewModel.NextStepCommand));
			// Center keeps the block in the vertical middle of the screen, with 30 units of
			// padding around it and 20 between items.
			body = new StackLayout { Padding = new Thickness(30), Spacing = 20, VerticalOptions = LayoutOptions.Center, Children = { icon, header, text, button } };
			// A Grid with no rows or columns puts every child in the same cell in order, so the
			// image is drawn underneath, the body over it and Skip on top, where it stays
			// tappable.
			Content = new Grid { Children = { background, body, skip } };
		}

		public string Header { get { return (string)GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
		public string Text { get { return (string)GetValue(TextProperty); } set { SetValue(TextProperty, value); } }
		public string IconText { get { return (string)GetValue(IconTextProperty); } set { SetValue(IconTextProperty, value); } }
		public Color IconColor { get { return (Color)GetValue(IconColorProperty); } set { SetValue(IconColorProperty, value); } }
		public string ButtonText { get { return (string)GetValue(ButtonTextProperty); } set { SetValue(ButtonTextProperty, value); } }
		public Color ButtonBackgroundColor { get { return (Color)GetValue(ButtonBackgroundColorProperty); } set { SetValue(ButtonBackgroundColorProperty, value); } }
		public ImageSource StepBackgroundImage { get { return (ImageSource)GetValue(StepBackgroundImageProperty); } set { SetValue(StepBackgroundImageProperty, value); } }

		/// <summary>
		/// Plays the step's entrance: its texts and button fade in while sliding up.
		/// </summary>
		public async Task AnimateIn()
		{
			// The start values are set before animating, so a repeated call begins again from
			// invisible and 40 units lower instead of from where the last run ended.
			body.Opacity = 0;
			body.TranslationY = 40;
			// The fade and the slide both take 400 ms and run together; the returned task ends
			// only when both have finished.
			await Task.WhenAll(body.FadeTo(1, 400, Easing.CubicOut), body.TranslateTo(0, 0, 400, Easing.CubicOut));
		}

		static BindableProperty Create<T>(string name)
		{
			return BindableProperty.Create(name, typeof(T), typeof(WalkthroughStepPage), default(T));
		}

		/// <summary>
		/// Binds to one of this page's own properties; it is used for the step's look, never for
		/// the commands.
		/// </summary>
		Binding Bind(string property)
		{
			return new Binding(property, source: this);
		}
	}

	/// <summary>
	/// Has no members; only the type tells these steps apart from the other walkthrough styles.
	/// </summary>
	public class WalkthroughStepItemTemplate : WalkthroughStepPage
	{
	}

	public class WalkthroughFlatStepItemTemplate : WalkthroughStepPage
	{
	}

	public class WalkthroughGradientItemTemplate : WalkthroughStepPage
	{
	}

	public class WalkthroughVariantStepItemTemplate : WalkthroughStepPage
	{
	}
}
