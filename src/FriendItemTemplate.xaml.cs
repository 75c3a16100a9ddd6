/*
 * Loads the markup for a friend row; holds no logic.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class FriendItemTemplate : ContentView
	{
		public FriendItemTemplate()
		{
			InitializeComponent();
		}
	}
}
