/*
 * Content page whose compiled XAML binds to a view model built from sample recent-chat messages.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RecentChatListPage : ContentPage
    {
        public RecentChatListPage()
        {
            InitializeComponent();
            // Every XAML binding on the page inherits this view model as its source.
            BindingContext = new RecentChatViewModel(SampleData.RecentChatMessagesList);
        }
    }
}
