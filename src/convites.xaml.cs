/*
 * Invitation form: SendInvite checks the guest name, copies the name and start and end date-times
 * into the static ConviteV properties, builds the encoded invite token, then opens ConviteReview
 * modally. GeraQRConvite must run before that page opens, since it fills the shared token.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class convites : ContentPage
    {
        /// <summary>
        /// Static properties mean every instance shares one invite, and each send overwrites the
        /// last.
        /// </summary>
        public class ConviteV{
            public static string Nome { get; set; }
            public static string Inicio { get; set; }
            public static string Validade { get; set; }
             public static string FinalTokenConvite { get; set; }           
             
        }
        private chave _chave = new chave();
        private string token;

        public convites()
        {
            InitializeComponent();

            BindingContext = new ThemeViewModel();
        }

        public void SendInvite(object sender, EventArgs e)
        {

            if (string.IsNullOrEmpty(GuestName.Text))
            {
                NameError.IsVisible = true;
                return;
            }

            ConviteV.Nome = GuestName.Text;
            // Date as dd/MM/yyyy, then a space and the TimeSpan text.
            ConviteV.Inicio = StartDate.Date.ToString("dd/MM/yyyy")+" "+StartTime.Time.ToString();
            ConviteV.Validade = EndDate.Date.ToString("dd/MM/yyyy")+" "+EndTime.Time.ToString();           

            NameError.IsVisible = false;

            GeraQRConvite();
            Navigation.PushModalAsync(new ConviteReview());
        }

        public void ClearInvite(object sender, EventArgs e)
        {
            GuestName.Text = "";
            StartDate.Date = DateTime.Now;
            StartTime.Time = DateTime.Now.TimeOfDay;
            EndDate.Date = DateTime.Now;
            EndTime.Time = DateTime.Now.TimeOfDay;
        }
        private void GeraQRConvite()
        {
            // Needs a "token2" entry in Application.Current.Properties, or the indexer throws.
            token = _chave.ConvertToken(Application.Current.Properties["token2"].ToString());
            token = token + "?" + ConviteV.Inicio + "?" + ConviteV.Validade;
            ConviteV.FinalTokenConvite = chave.Base64Encode(token);
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press, so the page stays open.
            return true;
        }
    }
}
