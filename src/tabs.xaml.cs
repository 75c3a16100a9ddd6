/*
 * Tabbed page whose tabs come from its XAML, loaded by InitializeComponent.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    public partial class tabs : TabbedPage
    {
        public tabs()
        {
            InitializeComponent();
        }
    }
}
