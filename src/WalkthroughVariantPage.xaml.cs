/*
 * Runs a swipeable walkthrough shown modally, with no navigation bar. Its view model gets two
 * callbacks: one advances a page and one pops the modal. Advancing from the last page closes the
 * walkthrough instead.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace qrcode
{
    public partial class WalkthroughVariantPage : CarouselPage
    {
        public WalkthroughVariantPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);

            BindingContext = new WalkthroughViewModel(
                Close,
                GoToStep);
        }

        async Task GoToStep()
        {
            // With three pages, indexes 0 and 1 advance and index 2 closes.
            if (Children.IndexOf(CurrentPage) < Children.Count - 1)
            {
                var nextPageIndex = Children.IndexOf(CurrentPage) + 1;

                SelectedItem = Children[nextPageIndex];
            }
            else
            {
                await Close();
            }
        }

        async Task Close()
        {
           await this.Navigation.PopModalAsync();
        }

        protected override async void OnCurrentPageChanged()
        {
            base.OnCurrentPageChanged();

            // Every child must be a WalkthroughVariantStepItemTemplate, or this cast throws.
            await ((WalkthroughVariantStepItemTemplate)this.CurrentPage).AnimateIn();
        }
    }
}
