/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled ahead of time.
 */
namespace qrcode
{
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;



    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductOrder : ContentPage
    {
        public ProductOrder()
        {
            // Builds the XAML-declared controls; named elements are unset until this runs.
            InitializeComponent();
        }
    }
}
