// Stand-in for Coin Party's game server (the PHP service the game calls index.php/...): a small HTTP server
// on 127.0.0.1 that keeps the players' states, XP and levels, the in-app purchase records and the error
// reports the game sends, in a JSON file, and answers in the format that cServerController parses. It serves
// eEconomyUpdate's version file and economy bundle from its data folder; an unknown path gets a 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
	// the key the game signs its state with (gConstants.SECRET_KEY_JSON)
	const string SecretKey = "CP_JUNGLE_STATE_KEY";

	public class User { public string data = ""; public int xp; public int level = 1; public string username = ""; public string email = ""; }
	public class Store
	{
		public Dictionary<string, User> users = new Dictionary<string, User>();
		public List<string> purchases = new List<string>();
		public List<string> receipts = new List<string>();
		public Dictionary<string, string> deviceTokens = new Dictionary<string, string>();
		public List<string> errorReports = new List<string>();
	}

	static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
	readonly HttpListener listener = new HttpListener();
	readonly string folder, file;
	public readonly Store store;

	public GameServer(string prefix, string folder)
	{
		Directory.CreateDirectory(folder);
		this.folder = folder;
		file = Path.Combine(folder, "server.json");
		store = File.Exists(file) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(file), options) : new Store();
		listener.Prefixes.Add(prefix);
	}

	public static int Main(string[] args)
	{
		string address = Environment.GetEnvironmentVariable("COINPARTY_SERVER") ?? "http://127.0.0.1:8085";
		string folder = Environment.GetEnvironmentVariable("COINPARTY_SERVER_DATA") ?? Path.Combine(Path.GetTempPath(), "CoinPartyServer");
		GameServer server = new GameServer(address.TrimEnd('/') + "/", folder);
		server.Start();
		Console.WriteLine("Coin Party game server stand-in on " + address + ", data in " + folder);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}

	public void Start()
	{
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; }
				try { Answer(context); }
				catch (Exception e) { Console.Error.WriteLine("request " + context.Request.Url + " failed: " + e.Message); context.Response.Abort(); }
			}
		}) { IsBackground = true }.Start();
	}

	public void Stop() { listener.Close(); }

	void Answer(HttpListenerContext context)
	{
		string body;
		lock (store)
		{
			Dictionary<string, string> form = ReadForm(context.Request);
			string[] path = context.Request.Url.AbsolutePath.Trim('/').Split('/');
			body = Handle(path, form);
			File.WriteAllText(file, JsonSerializer.Serialize(store, options));
		}
		if (body == null) context.Response.StatusCode = 404;
		byte[] bytes = Encoding.UTF8.GetBytes(body ?? "");
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	static Dictionary<string, string> ReadForm(HttpListenerRequest request)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		if (!request.HasEntityBody) return form;
		string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
		{
			int eq = pair.IndexOf('=');
			string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
			form[key] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
		}
		return form;
	}

	/// <summary>path: index.php/us/get_xp/{id}/..., index.php/us/get_u/{id}/..., index.php/us/ins_u/{id}/{queryType},
	/// index.php/iap/ins_iap, index.php/iap/credit_transaction, index.php/notificationsetting/save_device_token, log,
	/// and the economy's version file and bundle; null for an unknown path or a file the data folder lacks.</summary>
	string Handle(string[] path, Dictionary<string, string> form)
	{
		string route = path.Length >= 3 ? path[1] + "/" + path[2] : path[0];
		string id = path.Length > 3 ? path[3] : "";
		User user;
		switch (route)
		{
			case "us/get_xp":
				if (!store.users.TryGetValue(id, out user)) return Reply("E10", "S0");
				return Reply("", "S1", new Dictionary<string, object> { { "u_xp", user.xp.ToString() }, { "u_level", user.level.ToString() } });
			case "us/get_u":
				if (!store.users.TryGetValue(id, out user)) return Reply("E10", "S0");
				return Reply("", "S1", new Dictionary<string, object> { { "user_data", user.data }, { "user_gifts", "" } });
			case "us/ins_u":
				string data = Field(form, "data");
				if (Md5(SecretKey + data) != Field(form, "key")) return Reply("E2", path.Length > 4 && path[4] == "0" ? "S3" : "S2");
				if (!store.users.TryGetValue(id, out user)) store.users[id] = user = new User();
				user.data = data;
				int.TryParse(Field(form, "xp"), out user.xp);
				int.TryParse(Field(form, "level"), out user.level);
				user.username = Field(form, "username");
				user.email = Field(form, "email");
				return Reply("", "S1");
			case "iap/ins_iap":
			case "iap/credit_transaction":
				string receipt = Field(form, "receipt");
				if (form.ContainsKey("receipt"))
				{
					if (receipt == "") return Reply("E3", "S0");
					if (store.receipts.Contains(receipt)) return Reply("E13", "S0");
					store.receipts.Add(receipt);
				}
				store.purchases.Add(Field(form, "fb_id") + " " + Field(form, "pid") + " " + Field(form, "platform"));
				return Reply("", "S1");
			case "notificationsetting/save_device_token":
				store.deviceTokens[Field(form, "fb_id")] = Field(form, "device_token");
				return Reply("", "S1");
			case "log":
				store.errorReports.Add(Field(form, "type") + ": " + Field(form, "data"));
				return Reply("", "S1");
			case "live_coinparty_android_4_1_5_version.txt":
			case "live_coinparty_android_4_1_5.unity3d":
				return File.Exists(Path.Combine(folder, route)) ? File.ReadAllText(Path.Combine(folder, route)) : null;
			default:
				return null;
		}
	}

	static string Field(Dictionary<string, string> form, string key) { return form.TryGetValue(key, out string v) ? v : ""; }

	static string Reply(string error, string status, object data = null)
	{
		return JsonSerializer.Serialize(new Dictionary<string, object> { { "error", error }, { "status", status }, { "data", data ?? "" } });
	}

	static string Md5(string text)
	{
		StringBuilder sb = new StringBuilder();
		foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(text))) sb.Append(b.ToString("x2"));
		return sb.ToString();
	}
}
