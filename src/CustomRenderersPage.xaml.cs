using Xamarin.Forms;

namespace qrcode
{
	/// <summary>
	/// Showcase of the themed custom renderers
	/// </summary>
	public partial class CustomRenderersPage
	{

		/// <summary>
		/// Page constructor, intitalizes the view and components
		/// </summary>
		public CustomRenderersPage()
		{
			// Builds the controls from the XAML; without it the page stays empty.
			InitializeComponent();
		}
	}
}
