// Stand-in for the game's web servers (leaderboard.example, bonus.example, appstats.example and
// rewards.example). Plain, state in memory, every answer computed from what was sent. It listens on
// 127.0.0.1 only; the game reaches it through the http_proxy setting, so the paths are the real ones.
using System.Text.Json;
using System.Text.Json.Nodes;

public class ServerProgram
{
	public static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		WebApplication app = Build(port);
		Console.WriteLine("Stand-in server on http://127.0.0.1:" + port);
		app.Run();
	}

	public static WebApplication Build(int port, GameServers servers = null)
	{
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		WebApplication app = builder.Build();
		servers ??= new GameServers();

		app.MapPost("/gamingtools/postscore.jsp", async (HttpRequest r) => servers.PostScore(await Field(r, "json")));
		app.MapPost("/gamingtools/globalleaderboard.jsp", async (HttpRequest r) => servers.Leaderboard(await Field(r, "json"), false));
		app.MapPost("/gamingtools/localleaderboard.jsp", async (HttpRequest r) => servers.Leaderboard(await Field(r, "json"), true));
		app.MapPost("/gamingtools/getBonusAvailable.jsp", async (HttpRequest r) => servers.BonusAvailable(await Field(r, "deviceID")));
		app.MapPost("/gamingtools/collectBonus.jsp", async (HttpRequest r) =>
			servers.CollectBonus(await Field(r, "deviceID"), await Field(r, "coinsToCollect")));
		app.MapPost("/gamingtools/applaunched.jsp", async (HttpRequest r) =>
			servers.AppLaunched((await r.ReadFormAsync()).ToDictionary(f => f.Key, f => f.Value.ToString())));
		app.MapPost("/rest/appAPI/facebookSignUp", async (HttpRequest r) => servers.SignUp(await Body(r)));
		app.MapPost("/rest/appAPI/gamePerformance", async (HttpRequest r) => servers.GamePerformance(await Body(r)));
		return app;
	}

	static async Task<string> Field(HttpRequest r, string name) { return (await r.ReadFormAsync())[name].ToString(); }
	static async Task<JsonObject> Body(HttpRequest r) { return JsonNode.Parse(await new StreamReader(r.Body).ReadToEndAsync()).AsObject(); }
}

/// <summary>The servers' state and rules.</summary>
public class GameServers
{
	public const int CoinsPerDay = 50;
	public const int LastDay = 6;
	record Score(string id, string name, long score);
	class Bonus { public DateTime day; public int dayNumber; }
	class RewardsUser { public int id; public string nick, first; public long points; }

	readonly Dictionary<string, Score> scores = new();
	readonly Dictionary<string, Bonus> bonuses = new();
	readonly Dictionary<string, Dictionary<string, string>> registrations = new();
	readonly Dictionary<string, RewardsUser> users = new();
	readonly object gate = new();
	public Func<DateTime> Today = () => DateTime.UtcNow.Date;
	public IReadOnlyDictionary<string, Dictionary<string, string>> Registrations { get { return registrations; } }

	static IResult Json(JsonObject o) { return Results.Content(o.ToJsonString(), "application/json"); }
	static void Log(string line) { Console.WriteLine(line); }

	public IResult PostScore(string json)
	{
		JsonNode player = JsonNode.Parse(json)["playerInfo"];
		string id = (string)player["playerID"], name = (string)player["playerName"];
		long score = (long)player["playerScore"];
		lock (gate)
		{
			if (!scores.TryGetValue(id, out Score old) || old.score < score) scores[id] = new Score(id, name, score);
			else scores[id] = old with { name = name };
			Log("postscore: " + name + " (" + id + ") best " + scores[id].score);
		}
		return Json(new JsonObject { ["status"] = "success" });
	}

	public IResult Leaderboard(string json, bool friendsOnly)
	{
		JsonNode request = JsonNode.Parse(json);
		string me = (string)request["playerInfo"]?["playerID"];
		int limit = (int?)request["limit"] ?? 20;
		HashSet<string> allowed = new() { me };
		foreach (JsonNode f in request["friendsList"]?.AsArray() ?? new JsonArray()) allowed.Add((string)f["friendID"]);
		List<Score> ranked;
		lock (gate) ranked = scores.Values.Where(s => !friendsOnly || allowed.Contains(s.id)).OrderByDescending(s => s.score).ThenBy(s => s.id).ToList();
		int at = ranked.FindIndex(s => s.id == me);
		JsonArray Around(int i) => i >= 0 && i < ranked.Count && at >= 0
			? new JsonArray(new JsonObject { ["playerID"] = ranked[i].id, ["playerName"] = ranked[i].name, ["playerRank"] = (i + 1).ToString(), ["playerScore"] = ranked[i].score.ToString() })
			: new JsonArray();
		JsonArray players = new(ranked.Take(limit).Select(s => (JsonNode)new JsonObject
			{ ["playerID"] = s.id, ["playerName"] = s.name, ["playerScore"] = s.score.ToString() }).ToArray());
		Log((friendsOnly ? "localleaderboard" : "globalleaderboard") + ": " + ranked.Count + " players for " + me);
		return Json(new JsonObject
		{
			["status"] = "success", ["players"] = players,
			["prePlayerInfo"] = Around(at - 1), ["currPlayerInfo"] = Around(at), ["nxtPlayerInfo"] = Around(at + 1),
		});
	}

	/// <summary>The next collection: available from the day after the last, 50 coins a day in a row up to day 6.</summary>
	(long timeRemaining, int dayNumber) Next(string device)
	{
		DateTime today = Today();
		if (!bonuses.TryGetValue(device, out Bonus b)) return (0, 1);
		if (b.day >= today) return ((long)(today.AddDays(1) - DateTime.UtcNow).TotalSeconds + 1, b.dayNumber);
		return (0, b.day == today.AddDays(-1) ? Math.Min(b.dayNumber + 1, LastDay) : 1);
	}

	public IResult BonusAvailable(string device)
	{
		lock (gate)
		{
			var (remaining, day) = Next(device);
			Log("getBonusAvailable: " + device + " day " + day + ", " + remaining + " s to wait");
			return Json(new JsonObject { ["timeRemaining"] = remaining, ["coins"] = day * CoinsPerDay, ["dayNumber"] = day });
		}
	}

	public IResult CollectBonus(string device, string coins)
	{
		lock (gate)
		{
			var (remaining, day) = Next(device);
			if (remaining > 0 || coins != (day * CoinsPerDay).ToString())
			{
				Log("collectBonus: refused for " + device);
				return Results.Json(new { status = "fail", message = "bonus not available" }, statusCode: 409);
			}
			bonuses[device] = new Bonus { day = Today(), dayNumber = day };
			Log("collectBonus: " + device + " collected " + coins + " on day " + day);
			return Json(new JsonObject { ["status"] = "success", ["coins"] = day * CoinsPerDay, ["dayNumber"] = day });
		}
	}

	public IResult AppLaunched(Dictionary<string, string> form)
	{
		lock (gate)
		{
			string device = form.GetValueOrDefault("deviceId", "");
			registrations[device] = form;
			Log("applaunched: " + string.Join(", ", form.Select(f => f.Key + "=" + f.Value)));
			return Json(new JsonObject { ["status"] = "success", ["registrations"] = registrations.Count });
		}
	}

	public IResult SignUp(JsonObject body)
	{
		lock (gate)
		{
			string fb = (string)body["fb_account_id"];
			if (!users.TryGetValue(fb, out RewardsUser u))
				users[fb] = u = new RewardsUser { id = users.Count + 1, nick = (string)body["nick_name"], first = (string)body["first_name"] };
			Log("facebookSignUp: " + (string)body["email_id"] + " as user " + u.id);
			return Json(new JsonObject { ["status"] = "success", ["user_id"] = u.id, ["nick_name"] = u.nick, ["first_name"] = u.first, ["quamenex_points"] = u.points });
		}
	}

	public IResult GamePerformance(JsonObject body)
	{
		lock (gate)
		{
			RewardsUser u = users.Values.FirstOrDefault(x => x.id.ToString() == (string)body["user_id"]);
			if (u == null) return Json(new JsonObject { ["status"] = "fail", ["message"] = "unknown user" });
			u.points += long.Parse((string)body["quamenex_points"] ?? "0");
			Log("gamePerformance: user " + u.id + " now has " + u.points + " points");
			return Json(new JsonObject { ["status"] = "success", ["quamenex_points"] = u.points });
		}
	}
}
