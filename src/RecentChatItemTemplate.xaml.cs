/*
 * Loads a recent-chat row from its markup and nothing more.
 */
using Xamarin.Forms;

namespace qrcode
{
	public partial class RecentChatItemTemplate : ContentView
	{
		public RecentChatItemTemplate()
		{
			InitializeComponent();
		}
	}
}
