// Stand-in for the online leaderboard server that highScores calls: one board in memory, whatever
// the code in the path. Start it on this machine with --urls http://127.0.0.1:PORT and point the
// game at it with http_proxy=http://127.0.0.1:PORT.
var app = WebApplication.Create(args);
var board = new Dictionary<string, int>();

// One line a name, name|score, highest score first.
string Board()
{
	lock (board) return string.Concat(board.OrderByDescending(e => e.Value).Select(e => e.Key + "|" + e.Value + "\n"));
}

app.MapGet("/lb/{code}/add-pipe/{name}/{score:int}", (string name, int score) =>
{
	lock (board) board[name] = Math.Max(score, board.GetValueOrDefault(name, int.MinValue));
	return Board();
});
app.MapGet("/lb/{code}/pipe", Board);
app.Run();
