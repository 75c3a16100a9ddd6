/*
 * Drives the real App through the text platform's commands and checks what it draws, the
 * Application properties it stores and the files it writes. Most tests begin with Phone.LogIn,
 * which deletes and recreates the home folder, restarts the app and signs in against the auth
 * server that Phone starts once. One test points AUTH_URL at its own listener and restores it
 * afterwards. Screens are compared as text lines: brackets mark fields or the selected tab,
 * parentheses mark buttons and angle brackets mark pickers. A "qr: " line carries the code's
 * base64 value and, when the background has a colour, " on " and that colour. Phone.Qr decodes
 * that value, which the tests expect as two hyphen-joined parts followed by "?" and the start and
 * end times.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using qrcode.Services;
using TextPlatform;
using Xamarin.Forms;
using Xunit;

namespace qrcode.Tests
{
	public class ResidentAppTests
	{
		[Fact]
		public void StartShowsTheLoginPage()
		{
			var screen = Phone.Start();

			// The header is "== Title (page type name)", so this is the page class login. The logo
			// prints "image: stream" because its source is not a file, URI or font source.
			Assert.StartsWith("== Login (login)\nimage: stream\n", screen);
			Assert.Contains("[E-mail: ]\n[Senha: ]\n(Entrar)", screen);
		}

		[Fact]
		public void GoodCredentialsStoreTheTokensAndOpenTheTabs()
		{
			var screen = Phone.LogIn();

			// The brackets mark the current tab, so after sign-in the Chave tab is the one shown.
			Assert.Contains("tabs: [Chave] Convites", screen);
			Assert.Equal("1234567", Phone.Property("token"));
			Assert.Equal("7654321", Phone.Property("token1"));
			Assert.Equal("2345678", Phone.Property("token2"));
			Assert.Equal("Residencial Jardim das Flores", Phone.Property("condominio"));
			// The tokens must also be written to the properties file. Finding each stored value in
			// the file's text confirms that they were saved and not only held in memory.
			var saved = File.ReadAllText(Platform.PropertiesFile);
			foreach (var key in new[] { "id_token", "access_token", "refresh_token" })
				Assert.Contains((string)Phone.Property(key), saved);
		}

		[Fact]
		public void AWrongPasswordIsRefused()
		{
			var screen = Phone.LogIn(password: "wrong");

			// A refused sign-in shows the alert and leaves the login page on screen.
			Assert.Contains("alert: Erro | Usuário ou senha inválidos! | Ok", screen);
			Assert.Contains("== Login (login)", screen);
		}

		[Theory]
		[InlineData(404, "{\"error\":\"not_found\"}")]
		[InlineData(200, "{\"email\":\"ana@example.com\"}")]
		public void ALoginWithoutTheResidentsDataIsRefused(int status, string userInfo)
		{
			// The test's own server answers "/oauth/token" with 200 and dummy tokens, and every
			// other path with the given status and body. Sign-in therefore gets tokens, but the
			// user info is either a 404 or holds only an e-mail.
			var url = Phone.FreeUrl();
			var real = Environment.GetEnvironmentVariable("AUTH_URL");
			// Disposing at the end of the method stops the listener. The background loop's pending
			// GetContextAsync then fails and ends that task unobserved.
			using var server = new HttpListener();
			server.Prefixes.Add(url + "/");
			server.Start();
			_ = Task.Run(async () =>
			{
				while (server.IsListening)
				{
					var context = await server.GetContextAsync();
					var token = context.Request.Url.AbsolutePath == "/oauth/token";
					var body = Encoding.UTF8.GetBytes(token ? "{\"id_token\":\"i\",\"access_token\":\"a\",\"refresh_token\":\"r\"}" : userInfo);
					context.Response.StatusCode = token ? 200 : status;
					context.Response.OutputStream.Write(body, 0, body.Length);
					context.Response.Close();
				}
			});
			// The address is swapped only for this sign-in. The finally block puts the shared
			// server's address back, so later tests reach it even if LogIn throws.
			Environment.SetEnvironmentVariable("AUTH_URL", url);
			string screen;
			try { screen = Phone.LogIn(); }
			finally { Environment.SetEnvironmentVariable("AUTH_URL", real); }

			// Missing residents' data gets the same alert as a wrong password.
			Assert.Contains("alert: Erro | Usuário ou senha inválidos! | Ok", screen);
		}

		[Fact]
		public void TheKeyShowsTheResidentsCodeFirstAndRenewsItEverySevenSeconds()
		{
			var screen = Phone.LogIn();
			var first = Phone.Qr(screen);

			Assert.Contains("Residencial Jardim das Flores", screen);
			// Screen.On adds nothing for a default or transparent colour, so no " on " means the
			// normal code has no background colour.
			Assert.DoesNotContain(" on ", screen.Split('\n').Single(l => l.StartsWith("qr: ")));
			Assert.Matches(@"^12:54919-12:54919\?\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\?\d\d/\d\d/\d{4} \d\d:\d\d:\d\d$", first);
			// "wait 8" outlasts the seven-second renewal. The prefix stays the same while the
			// value changes, so only the times part is renewed.
			var renewed = Phone.Qr(Phone.Run("wait 8"));
			Assert.StartsWith("12:54919-12:54919?", renewed);
			Assert.NotEqual(first, renewed);
		}

		[Fact]
		public void ADoubleTapTogglesThePanicCode()
		{
			Phone.LogIn();

			// The tap command finds qr_layout by x:Name and calls SendTapped directly. The
			// recognizer therefore fires at once, whatever tap count it requires, and a second tap
			// toggles back.
			var panic = Phone.Run("tap qr_layout");
			Assert.Contains(" on Yellow", panic);
			Assert.StartsWith("74:52145-74:52145?", Phone.Qr(panic));

			var normal = Phone.Run("tap qr_layout");
			Assert.DoesNotContain(" on Yellow", normal);
			Assert.StartsWith("12:54919-12:54919?", Phone.Qr(normal));
		}

		[Fact]
		public void APanicTokenOfZeroShowsTheNormalCode()
		{
			// This user signs in with their own credentials. Panic mode still turns the background
			// yellow, and the code keeps renewing.
			Phone.LogIn("bruno@example.com", "bruno456");

			var panic = Phone.Run("tap qr_layout");

			Assert.Contains(" on Yellow", panic);
			Assert.StartsWith("45:45906-45:45906?", Phone.Qr(panic));
			var renewed = Phone.Run("wait 8");
			Assert.Contains(" on Yellow", renewed);
			Assert.NotEqual(Phone.Qr(panic), Phone.Qr(renewed));
		}

		[Fact]
		public void ATokenThatIsNoNumberIsReportedAndKeptAsItIs()
		{
			Phone.LogIn();

			// The last page on the main navigation stack is the TabbedPage, and its first child is
			// the chave page. ConvertToken runs through Invoke so that it executes where the app's
			// UI code runs.
			var kept = Phone.Invoke(() => ((chave)((TabbedPage)Application.Current.MainPage.Navigation.NavigationStack.Last()).Children[0]).ConvertToken("abc"));

			Assert.Equal("abc", kept);
			Assert.Contains("alert: Erro | Ocorrou um erro ao gerar a chave! Favor tentar novamente. | Ok", Platform.Screen());
		}

		[Fact]
		public void TheInviteFormChecksTheNameClearsAndOpensTheReview()
		{
			Phone.LogIn();
			var today = DateTime.Today.ToString("dd/MM/yyyy");

			// An empty guest name stops the form with a message instead of opening the review.
			Assert.Contains("Entre com um nome válido!", Phone.Run("tab Convites", "tap Criar Convite"));
			// A date ten days ahead is shown as seven days ahead, so the form limits the end date
			// to today plus seven.
			Assert.Contains($"<{DateTime.Today.AddDays(7):dd/MM/yyyy}>", Phone.Run("set EndDate " + DateTime.Today.AddDays(10).ToString("dd/MM/yyyy")));
			// Type tries the longest word prefix first. "Nome do Convidado Bia" matches no
			// placeholder, "Nome do Convidado" does, and the field gets "Bia". Limpar dados then
			// empties it.
			Assert.Contains("[Nome do Convidado: ]", Phone.Run("type Nome do Convidado Bia", "tap Limpar dados"));
			// Clearing also resets the dates to today.
			Assert.Contains($"<{today}>", Phone.Run("show"));

			var review = Phone.Run("type Nome do Convidado Ana", "set StartTime 10:00", "set EndTime 18:30", "tap Criar Convite");

			// The review page's class is ConviteReview, and its first lines are "Convite" and the
			// guest's name.
			Assert.Contains("(ConviteReview)\nConvite\nAna\n", review);
			Assert.Contains($"{today} 10:00:00", review);
			Assert.Contains($"{today} 18:30:00", review);
			Assert.Contains("image: stream", review);
		}

		[Fact]
		public void TheReviewSavesTheInviteCodeOrCloses()
		{
			Phone.LogIn();
			Phone.Run("tab Convites", "type Nome do Convidado Ana", "tap Criar Convite");
			Assert.Contains("(tabs)", Phone.Run("tap Sair"));

			// The name typed before Sair is still in the form, so Criar Convite opens the review
			// again without retyping it.
			var saved = Phone.Run("tap Criar Convite", "tap Salvar");

			Assert.Contains("alert: Convite Criado |", saved);
			Assert.Contains("(tabs)", saved);
			// ConviteV is static and holds the last invite. Its encoded value must equal the fixed
			// prefix, followed by "?" and its start and "?" and its validity.
			var code = convites.ConviteV.FinalTokenConvite;
			Assert.Equal("23:51918-23:51918?" + convites.ConviteV.Inicio + "?" + convites.ConviteV.Validade, System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(code)));
			// Exactly one PNG must exist under HOME/Pictures. Its bytes must match what
			// QrCodeService renders for the same code.
			var png = Directory.GetFiles(Path.Combine(Phone.Home, "Pictures"), "*.png").Single();
			var expected = new MemoryStream();
			new QrCodeService().ConvertImageStream(code).CopyTo(expected);
			Assert.Equal(expected.ToArray(), File.ReadAllBytes(png));
		}

		[Fact]
		public void AnInviteThatCannotBeWrittenIsReported()
		{
			Phone.LogIn();
			// A file named Pictures occupies the path the invite image is written under, so saving
			// cannot create the folder there.
			File.WriteAllText(Path.Combine(Phone.Home, "Pictures"), "not a folder");

			var screen = Phone.Run("tab Convites", "type Nome do Convidado Ana", "tap Criar Convite", "tap Salvar");

			Assert.Contains("alert: Erro ao criar convite | Verifique se o aplicativo tem permissão para acessar sua galeria de fotos. | Ok", screen);
			// With Pictures still a file, calling SaveQrCode directly returns 1.
			Assert.Equal(1, Phone.Invoke(() => DependencyService.Get<IQrCodeService>().SaveQrCode()));
		}

		[Fact]
		public void ShowQrShowsTheTestCode()
		{
			Phone.Start();

			// Open creates showqr by name. The header shows an empty title and the type showqr, so
			// showqr is a page with no title and a QR of "teste" on white.
			Assert.Contains("==  (showqr)\nqr: teste on White", Phone.Run("open showqr"));
		}

		[Fact]
		public async Task TokensAreRefreshedAndLookedUpAsACallerWould()
		{
			Phone.LogIn();
			var login = new LoginConnect();
			var refresh = (string)Phone.Property("refresh_token");
			var id = (string)Phone.Property("id_token");

			// Each LoginConnect call runs through Invoke. An unknown refresh token gives false,
			// and an unknown id token gives null user info.
			Assert.False(await Phone.Invoke(() => login.RefrehToken("unknown")));
			Assert.Null(await Phone.Invoke(() => login.GetUserInfo("unknown")));
			Assert.True(await Phone.Invoke(() => login.RefrehToken(refresh)));
			// A successful refresh replaces id_token but keeps the same refresh_token, and the new
			// id_token still resolves to the signed-in user.
			Assert.NotEqual(id, Phone.Property("id_token"));
			Assert.Equal(refresh, Phone.Property("refresh_token"));
			Assert.Equal("ana@example.com", (await Phone.Invoke(() => login.GetUserInfo((string)Phone.Property("id_token")))).email);
		}
	}
}
