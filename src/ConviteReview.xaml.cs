/*
 * Shows the invite held in convites.ConviteV (guest name, start, validity) and renders its
 * FinalTokenConvite as a QR image through IQrCodeService; confirming hides the buttons, scrolls,
 * calls SaveQrCode, alerts the outcome and closes the modal.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace qrcode
{
	public partial class ConviteReview : ContentPage
	{
		public ConviteReview()
		{
			InitializeComponent();
			this.BindingContext = new ThemeViewModel();

			NomeConvidado.Text = convites.ConviteV.Nome;
			Inicio.Text = convites.ConviteV.Inicio;
			Validade.Text = convites.ConviteV.Validade;

			// Registration must come before the Get calls here and in CriaConvite, which resolve
			// the same service.
			DependencyService.Register<Services.IQrCodeService>();
			var stream =  DependencyService.Get<Services.IQrCodeService>().ConvertImageStream(convites.ConviteV.FinalTokenConvite);
			// The lambda hands back the one stream from the line above on every call.
			imagem.Source = ImageSource.FromStream(() => {return stream;});
		}

		// Cria o convite com base nas informaçoes
		async void CriaConvite(object sender, EventArgs e)
		{
			criarConvite.IsVisible = false;
			corrigir.IsVisible = false;
			// Yielding briefly lets the hidden buttons leave the layout before scrolling to the
			// grid's end.
			await Task.Delay(1);
			await scrollReview.ScrollToAsync(gridReview, ScrollToPosition.End, false);
			var erro = DependencyService.Get<Services.IQrCodeService>().SaveQrCode();

			// Only a result of 1 counts as failure; any other value shows the success alert.
			if(erro == 1)
			{
				Device.BeginInvokeOnMainThread(async () =>{
					await Application.Current.MainPage.DisplayAlert("Erro ao criar convite", "Verifique se o aplicativo tem permissão para acessar sua galeria de fotos.", "Ok");
				});
			}
			else
			{
				Device.BeginInvokeOnMainThread(async () =>{
					await Application.Current.MainPage.DisplayAlert("Convite Criado", "O Convite foi salvo na sua galeria de fotos! Compartilhe com quem deja dar acesso a seu condomínio.", "Ok");
				});
			}
			// The pop is not awaited and runs right after the alert is queued on the main thread.
			Navigation.PopModalAsync();
		}

		void Corrigir(object sender, EventArgs e)
		{
			Navigation.PopModalAsync();
		}
	}
}
