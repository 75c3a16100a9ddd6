/*
 * A Xamarin.Forms page whose layout comes entirely from its compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GenericAboutPage : ContentPage
    {
        public GenericAboutPage()
        {
            // Builds the XAML-declared controls; they are unset until this runs.
            InitializeComponent();
        }
    }
}
