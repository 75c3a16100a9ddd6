/*
 * Login page that shows a logo, checks for a network connection, sends the email and password to
 * LoginConnect.Log_in, and pushes the tabs page on success or shows an alert otherwise. Tapping
 * signup pops back when the page below is SimpleSignUpPage rather than pushing a second copy.
 */
using Plugin.Connectivity;
using qrcode.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace qrcode
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class login : ContentPage
	{
		LoginConnect _login = new LoginConnect();

		public login()
		{
			InitializeComponent();
			NavigationPage.SetHasNavigationBar(this, false);
			this.cyrerio.Source = ImageSource.FromResource("qrcode.Images.cyrerio.png");
		}

		public async void OnSignupStackTapped(object sender, EventArgs e)
		{
			if (IsPageInNavigationStack<SimpleSignUpPage>(Navigation))
			{
				await Navigation.PopAsync();
			}
			else
			{
				await Navigation.PushAsync(new SimpleSignUpPage());
			}
		}

		async void OnCloseButtonClicked(object sender, EventArgs args)
		{
			await Navigation.PopModalAsync();
		}

		public static bool IsPageInNavigationStack<TPage>(INavigation navigation)
		where TPage : Page
		{
			// Inspects the page just below the top one. Count > 1 guards the index: a stack [A,
			// SimpleSignUpPage, login] has Count 3 and checks index 1.
			if (navigation.NavigationStack.Count > 1 && navigation.NavigationStack[navigation.NavigationStack.Count - 2] is TPage)
			{
				return true;
			}
			return false;
		}

		async void login_clicked(object sender, EventArgs e)
		{
			// When offline, no login request is made and only an alert is shown.
			if (CrossConnectivity.Current.IsConnected)
			{
				var result = await _login.Log_in(Email.Text, password.Text);
				
				if (result)
					await Navigation.PushAsync(new tabs());
				else
					await DisplayAlert("Erro", "Usuário ou senha inválidos!", "Ok");
			}
			else
				await DisplayAlert("Alerta", "Sem conexão de internet!", "Ok");
		}
	}
}
