/*
 * Runs the game's online features against an in-process ASP.NET Core app. ServerFixture finds a
 * free loopback port and starts ServerProgram on it with a shared GameServers state. It points
 * HttpClient.DefaultProxy at that app, so requests to any host name reach it. Tests read or change
 * servers (Today, Registrations) and dispose the fixture to stop the app. The tests cover
 * leaderboard sign-in and posting, the daily bonus, the rewards account, push registration and the
 * entity JSON helpers.
 */
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

/// <summary>The stand-in servers on a free loopback port, reached through the proxy setting.</summary>
public sealed class ServerFixture : IDisposable
{
	public readonly GameServers servers = new GameServers();
	public readonly int port;
	readonly WebApplication app;

	public ServerFixture()
	{
		// Binding port 0 lets the OS choose a free port; the listener stops at once so that the
		// app can bind the same port.
		TcpListener l = new TcpListener(IPAddress.Loopback, 0);
		l.Start();
		port = ((IPEndPoint)l.LocalEndpoint).Port;
		l.Stop();
		app = ServerProgram.Build(port, servers);
		app.StartAsync().Wait();
		// Every HttpClient created without its own proxy now sends its requests to the local app,
		// including Post below.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
	}

	public void Post(string url, string field, string value)
	{
		// Sends one form field; EnsureSuccessStatusCode throws on a non-success status, which
		// fails the test.
		using (HttpClient c = new HttpClient())
			c.PostAsync(url, new FormUrlEncodedContent(new Dictionary<string, string> { [field] = value })).Result.EnsureSuccessStatusCode();
	}

	public void Dispose() { app.StopAsync().Wait(); }
}

public class OnlineTests
{
	static string Text(Transform row, string child) { return row.FindChild(child).GetComponent<TextMesh>().text; }

	static void PostScore(ServerFixture s, string id, string name, long score)
	{
		// The name and id are pasted into the JSON unescaped, so they must not contain quotes or
		// backslashes.
		s.Post("http://leaderboard.example/gamingtools/postscore.jsp", "json",
			"{\"playerInfo\":{\"playerName\":\"" + name + "\",\"playerID\":\"" + id + "\",\"playerScore\":" + score + "},\"gameID\":1}");
	}

	[Fact]
	public void SignInPostsTheHighScoreAndFillsBothLeaderboards()
	{
		using ServerFixture server = new ServerFixture();
		// Scores of 500, 400 and 100 plus twelve players from 99 down to 88 put the signed-in
		// player's 300 third of 16.
		PostScore(server, "100002", "Ann Friend", 500);
		PostScore(server, "900", "Stranger", 400);
		PostScore(server, "100003", "Bob Friend", 100);
		for (int i = 1; i <= 12; i++) PostScore(server, "9" + i, "Player " + i, 100 - i);
		World.Load("MainMenu");
		StaticValue.highscore = 300;
		Commands.Tap("LeaderboardButton");
		Assert.True(World.Obj("facebookLoginPopup").activeSelf);
		// Confirming the login popup signs in as Test Player and shows the leaderboard within a
		// second.
		Commands.Tap("facebookLoginPopupOkButton");
		EngineHost.Run(1);
		Assert.Equal("Test Player", DemoFaceBook.user_Name);
		Assert.True(World.Obj("leaderboardScreen").activeInHierarchy);
		LeaderBoardController lb = World.Get<LeaderBoardController>();
		Assert.Equal(new[] { "Ann Friend", "Stranger", "Test Player", "Bob Friend" }.Concat(Enumerable.Range(1, 12).Select(i => "Player " + i)), lb.globalNameList);
		Assert.Equal("Player 12", Text(lb.globalListObj[15], "name"));
		// Rank 3 sits at index 2 with the red plate; prevPlayerLBData and nxtPlayerLBData hold
		// ranks 2 and 4 as rank, name and score.
		Assert.Equal("300", Text(lb.globalListObj[2], "score"));
		Assert.Equal("3", Text(lb.globalListObj[2], "no"));
		Assert.Equal("redPlate", lb.globalListObj[2].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(new[] { "2", "Stranger", "400" }, StaticValue.prevPlayerLBData);
		Assert.Equal(new[] { "4", "Bob Friend", "100" }, StaticValue.nxtPlayerLBData);

		Commands.Tap("localButt");
		Assert.True(World.Obj("localLBList").activeInHierarchy);
		// The friends list keeps only the two friend ids and the player, still in score order.
		Assert.Equal(new[] { "Ann Friend", "Test Player", "Bob Friend" }, lb.friendNameList);
		Assert.Equal("Bob Friend", Text(lb.friendListObj[2], "name"));

		// Leaving for GamePlay and coming back must keep the same friends list on the new
		// LeaderBoardController.
		EngineHost.LoadScene("GamePlay");
		EngineHost.Step();
		EngineHost.LoadScene("MainMenu");
		EngineHost.Run(1);
		Commands.Tap("LeaderboardButton");
		Commands.Tap("localButt");
		EngineHost.Step();
		lb = World.Get<LeaderBoardController>();
		Assert.Equal(new[] { "Ann Friend", "Test Player", "Bob Friend" }, lb.friendNameList);

		// With the server stopped, a new global request must still leave the earlier 16 rows in
		// place.
		server.Dispose();
		Commands.Tap("globalButt");
		lb.GetLeaderBoardData(DemoFaceBook.user_Name, 300, LEADERBOARDTYPE.GLOBAL);
		EngineHost.Step();
		Assert.Equal("Stranger", Text(lb.globalListObj[1], "name"));
		Assert.Equal(16, lb.globalNameList.Count);
	}

	[Fact]
	public void ASignInKeepsTheServersHigherBest()
	{
		using ServerFixture server = new ServerFixture();
		// The server already holds 700 for this player id, above the local 300, so signing in
		// raises the local best to 700.
		PostScore(server, "100001", "Test Player", 700);
		World.Load("MainMenu");
		StaticValue.setHighScore(300);
		Commands.Tap("LeaderboardButton");
		Commands.Tap("facebookLoginPopupOkButton");
		EngineHost.Run(1);
		Assert.Equal(700, StaticValue.highscore);
	}

	[Fact]
	public void ASignInWithoutTheLeaderboardStillPostsTheScore()
	{
		// No fixture runs here, yet the sign-in still prints its score post.
		World.Load("MainMenu");
		Commands.Tap("LeaderboardButton");
		Commands.Tap("facebookLoginPopupOkButton");
		EngineHost.Run(1);
		Assert.Equal("Test Player", DemoFaceBook.user_Name);
		Assert.True(World.Printed("postscore.jsp >>"));
	}

	[Fact]
	public void TheDailyBonusPaysOnceADayAndMoreForADayInARow()
	{
		using ServerFixture server = new ServerFixture();
		// The server's date is set a day back, so the first visit is day 1: 100 + 50 = 150
		// diamonds. A reload on the same day shows no bonus. Moving the date forward makes the
		// next visit day 2, which adds 100 for 250.
		server.servers.Today = () => System.DateTime.UtcNow.Date.AddDays(-1);
		World.Load("MainMenu");
		EngineHost.Run(0.2f);
		Assert.True(World.Obj("dailyBonusScreen").activeSelf);
		Assert.Equal("day1", World.Obj("daySprite").GetComponent<SpriteRenderer>().sprite.name);
		Commands.Tap("DailyBonusCollect");
		Assert.Equal(150, PlayerPrefs.GetInt("diamonds"));
		Assert.False(World.Obj("dailyBonusScreen").activeSelf);
		EngineHost.LoadScene("MainMenu");
		EngineHost.Run(0.2f);
		Assert.False(World.Obj("dailyBonusScreen").activeSelf);

		server.servers.Today = () => System.DateTime.UtcNow.Date;
		EngineHost.LoadScene("MainMenu");
		EngineHost.Run(0.2f);
		Assert.Equal("day2", World.Obj("daySprite").GetComponent<SpriteRenderer>().sprite.name);
		Commands.Tap("DailyBonusCollect");
		Assert.Equal(250, PlayerPrefs.GetInt("diamonds"));
	}

	[Fact]
	public void TheRewardsAccountSignsUpAndCountsTheGames()
	{
		using ServerFixture server = new ServerFixture();
		World.Load("MainMenu");
		// Signs in with the email permission, then fetches the user. One step later the account
		// status, nickname and user id are stored. Two score updates raise the games count to 2,
		// as seen in the drawn label.
		FB.Login("email");
		QuamenexManager.instance.getUserInfo();
		EngineHost.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("QuamenexStatus"));
		Assert.Equal("Test", PlayerPrefs.GetString("NickName"));
		Assert.Equal("1", PlayerPrefs.GetString("QuamenexUserId"));
		QuamenexManager.instance.UpdateQuamenexScore();
		EngineHost.Step();
		QuamenexManager.instance.UpdateQuamenexScore();
		EngineHost.Step();
		Assert.Contains(GUI.labels, l => l.StartsWith("Facebook Test Player\nTest\ntest.player@example.com\n100001"));
		Assert.Contains(GUI.labels, l => l == "Quamenex Test\n2\n1");
	}

	[Fact]
	public void TheFirstStartRegistersForPushAndEveryStartRegistersTheApp()
	{
		using ServerFixture server = new ServerFixture();
		World.Load("MainMenu");
		EngineHost.Run(0.2f);
		// The first start stores a token starting with gcm-, and the server records it with isFree
		// True under this device's id.
		string token = PlayerPrefs.GetString(PushNotification.clientTokenKey);
		Assert.StartsWith("gcm-", token);
		Dictionary<string, string> record = server.servers.Registrations[SystemInfo.deviceUniqueIdentifier];
		Assert.Equal(token, record[PushNotification.clientTokenKey]);
		Assert.Equal("True", record["isFree"]);
		// Clears the record and stores a token full of URL-special characters. The next start must
		// register the app again with that exact token, while the push registration line still
		// appears only once.
		record.Clear();
		token = "cX9:APA91b/k+q=";
		PlayerPrefs.SetString(PushNotification.clientTokenKey, token);
		EngineHost.LoadScene("MainMenu");
		EngineHost.Run(0.2f);
		Assert.Equal(1, World.Output.Count(l => l.StartsWith("GCM: registered")));
		Assert.Equal(token, server.servers.Registrations.Values.Single()[PushNotification.clientTokenKey]);
	}

	[Fact]
	public void EntitiesWriteOnlyTheirSetMembersAndReadBack()
	{
		// Serialize writes only the members that were set; members missing from the JSON come back
		// null.
		Brarano.GameEntity.PlayerData p = new Brarano.GameEntity.PlayerData { name = "Ann", highScore = 7 };
		Assert.Equal("{\"name\":\"Ann\",\"highScore\":7}", p.Serialize());
		Brarano.GameEntity.FriendsInfo friends = new Brarano.GameEntity.FriendsInfo();
		friends.Populate("{\"data\":[{\"name\":\"Bob\",\"id\":\"2\"}]}");
		Assert.Equal("Bob", friends.data[0].name);
		LeaderDataResponseEntity r = (LeaderDataResponseEntity)new LeaderDataResponseEntity().Deserialize("{\"status\":\"success\",\"players\":[{\"playerID\":\"1\",\"playerScore\":\"12\"}]}");
		Assert.Equal("12", r.players[0].playerScore);
		Assert.Null(r.players[0].playerName);
	}
}
