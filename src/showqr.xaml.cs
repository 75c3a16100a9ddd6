/*
 * Shows a QR code page: the constructor loads the XAML, then BarcodePage encodes a fixed sample
 * string as a 200 by 200 QR image.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace qrcode
{
    public partial class showqr : ContentPage
    {
        ZXing.Net.Mobile.Forms.ZXingBarcodeImageView barcode;

        public showqr()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because BarcodePage's Content assignment
            // replaces any content the XAML set.
            BarcodePage("teste");
        }

        public void BarcodePage(string code)
        {
            barcode = new ZXing.Net.Mobile.Forms.ZXingBarcodeImageView
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
            };
            barcode.BarcodeFormat = ZXing.BarcodeFormat.QR_CODE;
            barcode.BarcodeOptions.Width = 200;
            barcode.BarcodeOptions.Height = 200;
            barcode.BarcodeOptions.Margin = 1;
             
             
            barcode.BarcodeValue = code;
            // Each call builds a new view and swaps it in as the page's whole content.
            Content = barcode;
        }
    }
}
