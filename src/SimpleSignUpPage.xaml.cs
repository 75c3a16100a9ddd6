/*
 * Sign-up page built from its XAML and shown without a navigation bar; its close button dismisses
 * it from the modal stack.
 */
#pragma warning disable 1591

namespace qrcode {
    
    
    public partial class SimpleSignUpPage : global::Xamarin.Forms.ContentPage {
        public SimpleSignUpPage() {
            this.InitializeComponent();
    		 global::Xamarin.Forms.NavigationPage.SetHasNavigationBar(this, false);
    	}
        private async void OnCloseButtonClicked(object sender, global::System.EventArgs args){
            // Removes the topmost modal page, so this closes this page only when it was presented
            // modally.
            await Navigation.PopModalAsync();
        }
    }
}
#pragma warning restore 1591
