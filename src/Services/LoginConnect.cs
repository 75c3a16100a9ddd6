/*
 * Signs a resident in against an OAuth-style server and keeps the results in
 * Application.Current.Properties, the state shared by the three methods. Log_in posts a password
 * grant to /oauth/token and stores the id, access and refresh tokens. It then passes the stored id
 * token to GetUserInfo, copies the resident's three QR tokens and condominio into the same
 * dictionary, and saves it. RefrehToken posts a refresh grant to the same endpoint. Its caller
 * supplies the refresh token, which Log_in stored earlier under "refresh_token".
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using qrcode.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using Xamarin.Forms;

namespace qrcode.Services
{
	public class LoginConnect
	{
		string clientId = "YOUR_CLIENT_ID";
		/// <summary>
		/// The AUTH_URL environment variable is read once per instance, and each endpoint path is
		/// appended to it.
		/// </summary>
		string baseUrl = Environment.GetEnvironmentVariable("AUTH_URL") ?? "https://auth.example";

		public class LoginToken
		{
			public string Id_token { get; set; }
			public string Access_token { get; set; }
			public string Refresh_token { get; set; }
			public string Token_type { get; set; }
		}

		public async Task<bool> Log_in(string username, string passwd)
		{
			HttpClient cliente = new HttpClient();

			var post_data = new List<KeyValuePair<string, string>>();

			post_data.Add(new KeyValuePair<string, string>("client_id", clientId));
			// Both credentials are trimmed, so surrounding whitespace is never sent.
			post_data.Add(new KeyValuePair<string, string>("username", username.Trim()));
			post_data.Add(new KeyValuePair<string, string>("password", passwd.Trim()));
			post_data.Add(new KeyValuePair<string, string>("grant_type", "password"));
			// offline_access is the scope that asks the server for the refresh_token read below.
			post_data.Add(new KeyValuePair<string, string>("scope", "openid offline_access"));

			HttpContent content = new FormUrlEncodedContent(post_data);

			HttpResponseMessage response = await cliente.PostAsync(baseUrl + "/oauth/token", content);
			if (response.IsSuccessStatusCode)
			{
				JObject tokens = JObject.Parse(response.Content.ReadAsStringAsync().Result);

				Application.Current.Properties["id_token"] = tokens["id_token"].Value<string>();
				Application.Current.Properties["access_token"] = tokens["access_token"].Value<string>();
				Application.Current.Properties["refresh_token"] = tokens["refresh_token"].Value<string>();

                // The id token just stored is read back from the dictionary and sent to the
                // token-info endpoint.
                Morador morador = await this.GetUserInfo(Application.Current.Properties["id_token"].ToString());
                // GetUserInfo returns null on an error status, and user_metadata may be absent; either
                // case fails the login.
                if (morador?.user_metadata == null)
                    return false;
                // The property keys repeat the JSON names that MetaData maps, so "token" holds Qr.
                Application.Current.Properties["token"]  = morador.user_metadata.Qr;
                Application.Current.Properties["token1"] = morador.user_metadata.QrPanic;
                Application.Current.Properties["token2"] = morador.user_metadata.QrExtra;
                Application.Current.Properties["condominio"] = morador.user_metadata.Condominio;
                
				// The tokens stay in memory until this save, and the early false return above
				// skips it.
				await Application.Current.SavePropertiesAsync();

				return true;
			}

			// An error status returns false and leaves every stored property untouched.
			return false;
		}

		public async Task<Morador> GetUserInfo(string token)
		{
			HttpClient cliente = new HttpClient();

			var post_data = new List<KeyValuePair<string, string>>();

			post_data.Add(new KeyValuePair<string, string>("id_token", token));

			var content = new FormUrlEncodedContent(post_data);

			HttpResponseMessage response = await cliente.PostAsync(baseUrl + "/tokeninfo", content);
			// Any error status maps to null; only a success is parsed as a Morador.
			if (!response.IsSuccessStatusCode)
			{
				return null;
			}

			// Fields missing from the JSON stay null in the returned Morador.
			return JsonConvert.DeserializeObject<Morador>(response.Content.ReadAsStringAsync().Result);
		}

		public async Task<bool> RefrehToken(string refresh_token)
		{
			HttpClient cliente = new HttpClient();

			var post_data = new List<KeyValuePair<string, string>>();

			post_data.Add(new KeyValuePair<string, string>("grant_type", "refresh_token"));
			post_data.Add(new KeyValuePair<string, string>("client_id", clientId));
			post_data.Add(new KeyValuePair<string, string>("refresh_token", refresh_token));

			HttpContent content = new FormUrlEncodedContent(post_data);

			HttpResponseMessage response = await cliente.PostAsync(baseUrl + "/oauth/token", content);
			if (response.IsSuccessStatusCode)
			{
				JObject tokens = JObject.Parse(response.Content.ReadAsStringAsync().Result);

				// Only the id and access tokens are replaced, so "refresh_token" keeps the value
				// stored by Log_in.
				Application.Current.Properties["id_token"] = tokens["id_token"].Value<string>();
				Application.Current.Properties["access_token"] = tokens["access_token"].Value<string>();

				await Application.Current.SavePropertiesAsync();

				return true;
			}

			// A failed refresh changes nothing, so the caller can fall back to a full Log_in.
			return false;
		}
	}
}
