// Stands in for the game's server (kupaoserver): answers HttpService's calls from its own in-memory state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

public class GameServer : IDisposable
{
	static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
	static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
	static readonly string[] RecordKeys = { "coin", "peach", "highScore", "highScoreRole", "currentStage", "fastestDistance" };
	static readonly string[] FriendKeys = { "playerId", "userName", "highScore", "highScoreRole", "fastestDistance" };

	readonly object gate = new object();
	readonly Dictionary<string, JsonObject> players = new Dictionary<string, JsonObject>();
	readonly Dictionary<string, JsonObject> sessions = new Dictionary<string, JsonObject>();
	readonly JsonArray activities;
	readonly JsonArray mails;
	HttpListener listener;
	int nextPlayerId = 1001;

	public int Port { get; private set; }
	public string Url { get { return "http://127.0.0.1:" + Port + "/kupaoserver"; } }
	public string UpdateFile { get; set; }
	public DateTime? Today { get; set; }
	public bool Log { get; set; }

	public static void Main(string[] args)
	{
		string port = Environment.GetEnvironmentVariable("GAME_SERVER_PORT");
		GameServer server = new GameServer(string.IsNullOrEmpty(port) ? 8765 : int.Parse(port), null, Environment.GetEnvironmentVariable("GAME_SERVER_UPDATE_FILE"));
		server.Log = args.Contains("--log");
		server.Start();
		Console.WriteLine("Game server stand-in listening on " + server.Url);
		Thread.Sleep(Timeout.Infinite);
	}

	// port 0 picks a free port; dataFile defaults to data.json beside the program.
	public GameServer(int port, string dataFile = null, string updateFile = null)
	{
		Port = port != 0 ? port : FreePort();
		UpdateFile = updateFile;
		dataFile = dataFile ?? Path.Combine(AppContext.BaseDirectory, "data.json");
		JsonNode data = File.Exists(dataFile) ? JsonNode.Parse(File.ReadAllText(dataFile)) : new JsonObject();
		activities = data["activities"] as JsonArray ?? new JsonArray();
		mails = data["mails"] as JsonArray ?? new JsonArray();
	}

	public void Start()
	{
		listener = new HttpListener();
		listener.Prefixes.Add(Url + "/");
		listener.Start();
		HttpListener running = listener;
		Task.Run(() => Serve(running));
	}

	public void Stop()
	{
		if (listener != null)
			listener.Close();
		listener = null;
	}

	public void Dispose()
	{
		Stop();
	}

	// The stored state of the player registered with that device id (a copy), or null.
	public JsonObject GetPlayer(string deviceId)
	{
		lock (gate)
		{
			JsonObject player;
			return players.TryGetValue(deviceId, out player) ? (JsonObject)player.DeepClone() : null;
		}
	}

	public static int FreePort()
	{
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	async Task Serve(HttpListener running)
	{
		while (running.IsListening)
		{
			HttpListenerContext context;
			try
			{
				context = await running.GetContextAsync();
			}
			catch (Exception)
			{
				return;
			}
			try
			{
				Answer(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				context.Response.Abort();
			}
		}
	}

	void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		HttpListenerResponse response = context.Response;
		string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
		string path = Uri.UnescapeDataString(request.Url.AbsolutePath).Substring("/kupaoserver".Length).Trim('/');
		JsonObject reply = null;
		int status = 200;
		lock (gate)
		{
			if (path.StartsWith("images/"))
			{
				Send(response, 200, "image/png", Png);
				return;
			}
			if (path == "downloadservlet")
			{
				string file = request.QueryString["filename"];
				if (!string.IsNullOrEmpty(UpdateFile) && file == UpdateFile)
					reply = Reply(200, file);
			}
			else if (path.StartsWith("services/game/"))
			{
				string[] parts = path.Substring("services/game/".Length).Split(new char[] { '/' }, 2);
				JsonObject player;
				Match cookie = Regex.Match(request.Headers["Cookie"] ?? "", "JSESSIONID=([^;,\\s]+)");
				sessions.TryGetValue(cookie.Groups[1].Value, out player);
				reply = Service(parts[0], parts.Length > 1 ? parts[1] : null, ParseLenient(body), player, response);
			}
		}
		if (reply == null)
		{
			status = 404;
			reply = Error(404, "not found");
		}
		if (Log)
			Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery + " " + body + " -> " + status + " " + reply.ToJsonString(Options));
		Send(response, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(reply.ToJsonString(Options)));
	}

	JsonObject Service(string op, string arg, JsonNode body, JsonObject player, HttpListenerResponse response)
	{
		JsonObject sent = body as JsonObject ?? new JsonObject();
		switch (op)
		{
			case "login":
				return Login(arg, response);
			case "register":
				return Register(Text(sent["machineCode"]), sent["platformId"]);
			case "checkupdate":
				return string.IsNullOrEmpty(UpdateFile) ? Reply(200) : Reply(200, UpdateFile);
			case "activities":
				JsonArray list = (JsonArray)activities.DeepClone();
				foreach (JsonNode activity in list)
				{
					string pic = Text(activity["picPath"]);
					if (pic != null && !pic.Contains("://"))
						activity["picPath"] = Url + "/" + pic;
				}
				return Reply(200, list);
		}
		if (player == null)
			return Error(401, "not logged in");
		switch (op)
		{
			case "syncinfo":
				JsonObject owner;
				if (arg == null || !players.TryGetValue(arg, out owner))
					return Reply(404);
				JsonObject record = (JsonObject)owner.DeepClone();
				record.Remove("mails");
				record.Remove("purchases");
				return Reply(200, record);
			case "friends":
				JsonArray friends = new JsonArray();
				foreach (JsonObject other in players.Values.Where(p => p != player).OrderByDescending(p => Num(p["highScore"])))
				{
					JsonObject friend = new JsonObject();
					foreach (string key in FriendKeys)
						friend[key] = other[key].DeepClone();
					friends.Add(friend);
				}
				return Reply(200, friends);
			case "allemails":
				return Reply(200, player["mails"].DeepClone());
			case "processmail":
				player["mails"] = new JsonArray();
				return Reply(200);
			case "updateplayer":
				foreach (string key in RecordKeys)
					if (sent[key] != null)
						player[key] = Num(sent[key]);
				return Reply(200);
			case "activerole":
				Keep(player, "roles", sent, "roleId")["active"] = 1;
				return Reply(200);
			case "upgraderole":
				Keep(player, "roles", sent, "roleId");
				return Reply(200);
			case "activeproperty":
				Keep(player, "properties", sent, "propertyId")["active"] = 1;
				return Reply(200);
			case "upgradeproperty":
				Keep(player, "properties", sent, "propertyId");
				return Reply(200);
			case "taskclearing":
				foreach (JsonNode task in body as JsonArray ?? new JsonArray())
					Keep(player, "tasks", task as JsonObject ?? new JsonObject(), "taskId");
				return Reply(200);
			case "purchaselog":
				((JsonArray)player["purchases"]).Add(sent.DeepClone());
				return Reply(200);
		}
		return null;
	}

	JsonObject Login(string device, HttpListenerResponse response)
	{
		JsonObject player;
		if (device == null || !players.TryGetValue(device, out player))
			return Reply(404);
		string token = Guid.NewGuid().ToString("N");
		sessions[token] = player;
		response.AppendHeader("Set-Cookie", "JSESSIONID=" + token + "; Path=/kupaoserver");
		JsonObject login = new JsonObject();
		login["playerId"] = player["playerId"].DeepClone();
		login["userName"] = player["userName"].DeepClone();
		login["serverDate"] = (Today ?? DateTime.Now).ToString("yyyyMMdd", CultureInfo.InvariantCulture);
		login["ranking"] = 1 + players.Values.Count(p => Num(p["highScore"]) > Num(player["highScore"]));
		return Reply(200, login);
	}

	JsonObject Register(string device, JsonNode platformId)
	{
		if (string.IsNullOrEmpty(device))
			return Error(400, "machineCode missing");
		if (!players.ContainsKey(device))
		{
			int id = nextPlayerId++;
			JsonObject player = new JsonObject();
			player["playerId"] = id;
			player["userName"] = "player" + id;
			player["machineCode"] = device;
			player["platformId"] = platformId == null ? null : platformId.DeepClone();
			player["coin"] = 0;
			player["peach"] = 0;
			player["highScore"] = 0;
			player["highScoreRole"] = -1;
			player["currentStage"] = 1;
			player["fastestDistance"] = 0;
			player["roles"] = new JsonObject();
			player["properties"] = new JsonObject();
			player["tasks"] = new JsonObject();
			player["purchases"] = new JsonArray();
			player["mails"] = mails.DeepClone();
			players[device] = player;
		}
		return Reply(200, new JsonObject { ["playerId"] = players[device]["playerId"].DeepClone() });
	}

	// Merges what was sent into the player's entry of that list (roles, properties, tasks), keyed by idKey.
	static JsonObject Keep(JsonObject player, string list, JsonObject sent, string idKey)
	{
		JsonObject all = (JsonObject)player[list];
		string id = Text(sent[idKey]) ?? "";
		if (all[id] == null)
			all[id] = new JsonObject();
		JsonObject entry = (JsonObject)all[id];
		foreach (KeyValuePair<string, JsonNode> pair in sent)
			if (pair.Key != "playerId")
				entry[pair.Key] = pair.Value == null ? null : pair.Value.DeepClone();
		return entry;
	}

	static JsonObject Reply(int code, JsonNode playLoad = null)
	{
		JsonObject reply = new JsonObject { ["responseCode"] = code };
		if (playLoad != null)
			reply["playLoad"] = playLoad;
		return reply;
	}

	static JsonObject Error(int code, string message)
	{
		JsonObject reply = Reply(code);
		reply["errors"] = new JsonArray(JsonValue.Create(message));
		return reply;
	}

	static void Send(HttpListenerResponse response, int status, string type, byte[] data)
	{
		response.StatusCode = status;
		response.ContentType = type;
		response.ContentLength64 = data.Length;
		response.OutputStream.Write(data, 0, data.Length);
		response.Close();
	}

	static string Text(JsonNode node)
	{
		string s;
		if (node is JsonValue && ((JsonValue)node).TryGetValue(out s))
			return s;
		return node == null ? null : node.ToJsonString();
	}

	static long Num(JsonNode node)
	{
		long l;
		double d;
		JsonValue value = node as JsonValue;
		if (value == null)
			return 0;
		if (value.TryGetValue(out l))
			return l;
		if (value.TryGetValue(out d))
			return (long)d;
		return long.TryParse(Text(node), NumberStyles.Integer, CultureInfo.InvariantCulture, out l) ? l : 0;
	}

	// Reads the client's JSON-ish bodies: values may be unquoted (strings), empty (null), or missing.
	public static JsonNode ParseLenient(string text)
	{
		int i = 0;
		return ReadValue(text ?? "", ref i);
	}

	static JsonNode ReadValue(string s, ref int i)
	{
		SkipSpace(s, ref i);
		if (i >= s.Length)
			return null;
		if (s[i] == '"')
			return JsonValue.Create(ReadQuoted(s, ref i));
		if (s[i] != '{' && s[i] != '[')
		{
			string bare = ReadBare(s, ref i, ",}]");
			long l;
			double d;
			if (bare.Length == 0 || bare == "null")
				return null;
			if (bare == "true" || bare == "false")
				return JsonValue.Create(bare == "true");
			if (long.TryParse(bare, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
				return JsonValue.Create(l);
			if (double.TryParse(bare, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return JsonValue.Create(d);
			return JsonValue.Create(bare);
		}
		bool isObject = s[i++] == '{';
		JsonNode node = isObject ? new JsonObject() : new JsonArray();
		while (true)
		{
			while (i < s.Length && (char.IsWhiteSpace(s[i]) || s[i] == ','))
				i++;
			if (i >= s.Length)
				return node;
			if (s[i] == '}' || s[i] == ']')
			{
				i++;
				return node;
			}
			if (isObject)
			{
				string key = s[i] == '"' ? ReadQuoted(s, ref i) : ReadBare(s, ref i, ":,}]");
				SkipSpace(s, ref i);
				if (i < s.Length && s[i] == ':')
					i++;
				node[key] = ReadValue(s, ref i);
			}
			else
				((JsonArray)node).Add(ReadValue(s, ref i));
		}
	}

	static void SkipSpace(string s, ref int i)
	{
		while (i < s.Length && char.IsWhiteSpace(s[i]))
			i++;
	}

	static string ReadBare(string s, ref int i, string stops)
	{
		int start = i;
		while (i < s.Length && stops.IndexOf(s[i]) < 0)
			i++;
		return s.Substring(start, i - start).Trim();
	}

	static string ReadQuoted(string s, ref int i)
	{
		StringBuilder text = new StringBuilder();
		int code;
		for (i++; i < s.Length && s[i] != '"'; i++)
		{
			char c = s[i];
			if (c == '\\' && i + 1 < s.Length)
			{
				c = s[++i];
				if (c == 'u' && i + 4 < s.Length && int.TryParse(s.Substring(i + 1, 4), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out code))
				{
					c = (char)code;
					i += 4;
				}
				else
					c = c == 'n' ? '\n' : c == 't' ? '\t' : c == 'r' ? '\r' : c == 'b' ? '\b' : c == 'f' ? '\f' : c;
			}
			text.Append(c);
		}
		i++;
		return text.ToString();
	}
}
