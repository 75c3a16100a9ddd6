// Stand-in for the OAuth password-grant sign-in service that LoginConnect calls.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;

namespace AuthServer
{
	public class User
	{
		[JsonPropertyName("email")] public string Email { get; set; }
		[JsonPropertyName("password")] public string Password { get; set; }
		[JsonPropertyName("condominio")] public string Condominio { get; set; }
		[JsonPropertyName("token")] public string Token { get; set; }
		[JsonPropertyName("token1")] public string Token1 { get; set; }
		[JsonPropertyName("token2")] public string Token2 { get; set; }
	}

	public class Server : IDisposable
	{
		readonly HttpListener listener = new HttpListener();
		readonly List<User> users;
		readonly ConcurrentDictionary<string, User> idTokens = new ConcurrentDictionary<string, User>();
		readonly ConcurrentDictionary<string, User> refreshTokens = new ConcurrentDictionary<string, User>();

		public Server(string prefix, string usersFile)
		{
			users = JsonSerializer.Deserialize<List<User>>(File.ReadAllText(usersFile));
			listener.Prefixes.Add(prefix.EndsWith("/") ? prefix : prefix + "/");
		}

		public void Start()
		{
			listener.Start();
			Task.Run(async () =>
			{
				while (listener.IsListening)
				{
					HttpListenerContext context;
					try { context = await listener.GetContextAsync(); }
					catch (Exception) { return; }
					_ = Task.Run(() => Handle(context));
				}
			});
		}

		public void Dispose() => listener.Close();

		void Handle(HttpListenerContext context)
		{
			var form = ReadForm(context.Request);
			var (status, body) = context.Request.HttpMethod != "POST" ? (405, (object)new { error = "method_not_allowed" })
				: context.Request.Url.AbsolutePath switch
				{
					"/oauth/token" => Token(form),
					"/tokeninfo" => TokenInfo(form),
					_ => (404, new { error = "not_found" })
				};
			var bytes = JsonSerializer.SerializeToUtf8Bytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = "application/json";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}

		(int, object) Token(Dictionary<string, string> form)
		{
			if (Get(form, "grant_type") == "password")
			{
				var user = users.FirstOrDefault(u => u.Email == Get(form, "username") && u.Password == Get(form, "password"));
				if (user == null)
					return (403, new { error = "invalid_grant" });
				var refresh = NewToken();
				refreshTokens[refresh] = user;
				return (200, new { id_token = NewIdToken(user), access_token = NewToken(), refresh_token = refresh, token_type = "Bearer" });
			}
			if (Get(form, "grant_type") == "refresh_token" && refreshTokens.TryGetValue(Get(form, "refresh_token") ?? "", out var owner))
				return (200, new { id_token = NewIdToken(owner), access_token = NewToken() });
			return (403, new { error = "invalid_grant" });
		}

		(int, object) TokenInfo(Dictionary<string, string> form)
		{
			if (!idTokens.TryGetValue(Get(form, "id_token") ?? "", out var user))
				return (404, new { error = "not_found" });
			return (200, new { email = user.Email, user_metadata = new { condominio = user.Condominio, token = user.Token, token1 = user.Token1, token2 = user.Token2 } });
		}

		string NewIdToken(User user)
		{
			var token = NewToken();
			idTokens[token] = user;
			return token;
		}

		static string NewToken() => Convert.ToHexString(RandomNumberGenerator.GetBytes(24)).ToLowerInvariant();

		static string Get(Dictionary<string, string> form, string key) => form.TryGetValue(key, out var value) ? value : null;

		static Dictionary<string, string> ReadForm(HttpListenerRequest request)
		{
			using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
			return reader.ReadToEnd().Split('&', StringSplitOptions.RemoveEmptyEntries)
				.Select(pair => pair.Split('=', 2))
				.ToDictionary(p => WebUtility.UrlDecode(p[0]), p => p.Length > 1 ? WebUtility.UrlDecode(p[1]) : "");
		}
	}
}
