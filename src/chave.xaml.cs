/*
 * Shows a QR code built from the numeric "token" stored in the application properties, or from the
 * "token1" value in panic mode. It converts the number, stamps it with the current time and an
 * expiry seven seconds later, and Base64-encodes it. The text goes into the "Qr_text" page
 * resource. A double tap toggles panic mode, which is marked by a yellow QR background. A
 * repeating timer regenerates the token every ExpirationTime seconds so the embedded timestamps
 * stay current.
 */
namespace qrcode
{
    using System;
    using System.Linq;
    using System.Text;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using ZXing.Net.Mobile.Forms;
    using UXDivers.Artina.Shared;
    using ZXing;
    using ZXing.Common;

    public partial class chave : ContentPage
    {

        /// <summary>
        /// Seconds between regenerations, and the validity window written into each token.
        /// </summary>
        public const int ExpirationTime = 7;
        /// <summary>
        /// Scratch fields reused by ConvertToken on every call.
        /// </summary>
        string binary;
        string highBits;
        string token;
        string FinalToken;
        string tokenPanic;
        string FinalTokenPanic;

        ZXingBarcodeImageView barcode;

        public chave()
        {
            InitializeComponent();
            GeraToken();
            GeraTokenPanico();
            // GeraTokenPanico may have just set the resource to the panic token, so this puts the
            // normal token back as the one shown first.
            Resources["Qr_text"] = FinalToken;

            nome_condominio.Text = Application.Current.Properties["condominio"].ToString();

            qr_layout.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    Resources["Qr_text"] = Resources["Qr_text"].Equals(tokenPanic) ? FinalToken : FinalTokenPanic;
                    // The background colour is the only mode flag: yellow means panic, and the
                    // timer and the next line both read it.
                    qr_draw.BackgroundColor = qr_draw.BackgroundColor == Color.Transparent ? Color.Yellow : Color.Transparent;
                    if (qr_draw.BackgroundColor == Color.Yellow)
                        GeraTokenPanico();
                    else
                        GeraToken();

                }),
                NumberOfTapsRequired = 2

            });

            // Returning true keeps the timer repeating for as long as the app runs.
            Device.StartTimer(TimeSpan.FromSeconds(ExpirationTime), () =>
            {
                if (qr_draw.BackgroundColor == Color.Yellow)
                    GeraTokenPanico();
                else
                    GeraToken();

                return true;
            });
        }

        private void GeraToken()
        {
            token = ConvertToken(Application.Current.Properties["token"].ToString());
            token = GetTokenExpiration(token);
            FinalToken = Base64Encode(token);
            Resources["Qr_text"] = FinalToken;
            // Resets to normal mode, which is why the panic fallback below saves and restores the
            // colour.
            qr_draw.BackgroundColor = Color.Transparent;
        }

        private void GeraTokenPanico()
        {
            // A stored "0" means there is no panic token, so the normal token is reused without
            // leaving panic mode.
            if (Application.Current.Properties["token1"].ToString().Equals("0"))
            {
                var cor = qr_draw.BackgroundColor;
                GeraToken();
                qr_draw.BackgroundColor = cor;
                tokenPanic = FinalToken;
                return;
            }

            tokenPanic = ConvertToken(Application.Current.Properties["token1"].ToString());
            tokenPanic = GetTokenExpiration(tokenPanic);
            FinalTokenPanic = Base64Encode(tokenPanic);
            Resources["Qr_text"] = FinalTokenPanic;
        }

        /// <summary>
        /// Splits a number into its top 8 bits as hex and its low 16 bits as five-digit decimal,
        /// then repeats the pair. For example, 1000000 pads to 000011110100001001000000, so high is
        /// "F" and low is 16960, giving "F:16960-F:16960".
        /// </summary>
        public string ConvertToken(string convert)
        {
            int number = 0;

            if (int.TryParse(convert, out number))
            {
                binary = Convert.ToString(number, 2);
                binary = binary.PadLeft(24, '0');
                highBits = binary.Substring(0, 8);
                binary = binary.Substring(8);
                string high = Convert.ToInt32(highBits, 2).ToString("X");
                string low = Convert.ToInt32(binary, 2).ToString("D5");
                convert = high + ":" + low;
                convert = convert + "-" + convert;
                return convert;
            }
            else
            {
                // On a non-numeric value it shows an error on the UI thread and returns the input
                // unchanged.
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.DisplayAlert("Erro", "Ocorrou um erro ao gerar a chave! Favor tentar novamente.", "Ok");
                });
                return convert;
            }

        }

        private string GetTokenExpiration(string exp)
        {
            // Drops any earlier timestamps so they do not pile up. The result has the form
            // "value?now?now+7s" in local time.
            if (exp.Contains("?"))
            {
                exp = exp.Split('?')[0];
            }
            var dateTimeNow = DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss");
            var expirationDateTime = DateTime.Now.AddSeconds(ExpirationTime).ToString("dd/MM/yyyy HH:mm:ss");
            
            return exp + "?" + dateTimeNow + "?" + expirationDateTime;
        }


        /// <summary>
        /// Encodes the string as UTF-8 bytes, then as Base64.
        /// </summary>
        public static string Base64Encode(string plainText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plainText));
        }


        /// <summary>
        /// Replaces the page content with a 300 by 300 QR view that holds a fixed value.
        /// </summary>
        public void BarcodePage()
        {
            barcode = new ZXingBarcodeImageView
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
            };

            barcode.BarcodeFormat = BarcodeFormat.QR_CODE;
            barcode.BarcodeOptions.Width = 300;
            barcode.BarcodeOptions.Height = 300;
            barcode.BarcodeOptions.Margin = 10;
            barcode.BarcodeValue = "ZXing.Net.Mobile";

            Content = barcode;

            Image image = new Image();
            var stream = new System.IO.MemoryStream();
            image.Source = ImageSource.FromStream(() => stream);

        }

        protected override bool OnBackButtonPressed()
        {
            // Returning true handles the back button, so pressing it does not leave this page.
            return true;
        }
    }
}
