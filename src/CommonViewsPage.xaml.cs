/*
 * Code-behind for a Xamarin.Forms page whose constructor only builds the layout declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CommonViewsPage : ContentPage
    {
        public CommonViewsPage()
        {
            // Builds the XAML content; named elements are null until this runs.
            InitializeComponent();
        }
    }
}
