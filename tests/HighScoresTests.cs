/*
 * Sends the high scores screen's web requests through HttpClient.DefaultProxy, set to a loopback
 * port that is bound once to find it free and then released. Because the stub WWW builds a plain
 * HttpClient, every request goes to that port whatever its URL. The test then posts three times.
 * The first time nothing listens, so no board rows come back. The second time a one-shot socket
 * thread answers with a line of plain text. The third time the Leaderboard assembly is started on
 * the port, and the board lists the posted score with this machine's name.
 */
using System.Net;
using System.Net.Sockets;
using System.Reflection;

// The high scores screen against the leaderboard stand-in, started here on a free loopback port.
public class HighScoresTests
{
	static void PostScore()
	{
		// The saved score 412.6 shows rounded as 413.
		Assert.Contains("Post Score   413", Host.texts);
		Host.Click(50, 20);
		Host.Run(0.2f);
	}

	[Fact]
	public void HighScoresPostTheBestScoreAndListTheBoard()
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		Game.Reset();
		Manager1.VideoCounter = 4;
		PlayerPrefs.SetFloat("bestScore", 300);
		PlayerPrefs.SetFloat("score", 412.6f);
		PlayerPrefs.SetInt("highscore", -1);
		Game.Open(3);
		Host.Frame();
		Assert.Equal(" Score         : 413", Game.Find<GUIText>("CurrentScore").text);
		Assert.Equal(" Best Score : 413", Game.Find<GUIText>("BestScore").text);
		PostScore();
		Assert.Contains("Getting Data....plz wait", Host.texts);
		// 412.6 beats the stored 300, so it becomes the best score.
		Assert.Equal(412.6f, PlayerPrefs.GetFloat("bestScore"));
		Assert.Equal(1, Game.Count("AdColony: video"));
		Assert.Equal(1, Game.Count("Chartboost: interstitial"));
		Assert.Contains("AdMob: SmartBanner banner at BottomLeft", Game.Log);
		Assert.DoesNotContain("413", Host.texts);

		// An error text, a line with no pipe, is listed as it is.
		Game.Open(3);
		Host.Frame();
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		new Thread(() =>
		{
			using var client = listener.AcceptTcpClient();
			var stream = client.GetStream();
			for (var reader = new StreamReader(stream); !string.IsNullOrEmpty(reader.ReadLine());) { }
			// Content-Length counts the 60 bytes of the body, newline included.
			stream.Write("HTTP/1.1 200 OK\r\nContent-Length: 60\r\nConnection: close\r\n\r\nThe leaderboard is down for upkeep, please come back later.\n"u8);
			listener.Stop();
		}) { IsBackground = true }.Start();
		PostScore();
		Assert.Contains("The leaderboard is down for upkeep, please come back later.", Host.texts);
		Assert.DoesNotContain("Exception", Game.Log);

		new Thread(() => Assembly.Load("Leaderboard").EntryPoint.Invoke(null, new object[] { new[] { "--urls", "http://127.0.0.1:" + port } })) { IsBackground = true }.Start();
		// Polls the captured log for the server's start line, for up to 10 seconds (100 waits of
		// 100 ms).
		for (int i = 0; i < 100 && Game.Count("Now listening") == 0; i++) Thread.Sleep(100);
		Game.Open(3);
		Host.Frame();
		PostScore();
		Assert.Contains("413", Host.texts);
		Assert.Contains(Environment.MachineName, Host.texts);
		// These counts cover the whole test, since the log is cleared only in Game.Reset, which
		// runs once here.
		Assert.Equal(1, Game.Count("AdColony: video"));
		Assert.Equal(3, Game.Count("Chartboost: interstitial"));
		Game.Hold(KeyCode.Escape, 1 / 60f);
		Assert.True(Host.quit);
	}
}
