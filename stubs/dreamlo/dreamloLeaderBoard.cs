// Stand-in for the dreamlo online leaderboard service and its scene component. No network: the board
// is kept in memory for the process, holding only what AddScoreWithPipe put in. Each call is a
// coroutine, as the service's requests are, and ends at once.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class dreamloLeaderBoard : MonoBehaviour
{
	public class Score
	{
		public string playerName;
		public int score;
		public int rank;
	}

	private static readonly List<Score> board = new List<Score>();

	private List<Score> fetched = new List<Score>();

	/// <summary>Zero-based offset of the first row GetScores fetches.</summary>
	public string startRow = "0";

	/// <summary>How many rows GetScores fetches.</summary>
	public string numberOfRows = "10";

	/// <summary>The dreamloLeaderBoard among the scene's live GameObjects, or null.</summary>
	public static dreamloLeaderBoard GetSceneDreamloLeaderboard()
	{
		return EngineLoop.FindAll<dreamloLeaderBoard>().FirstOrDefault();
	}

	/// <summary>Empties the service's board, as a new service would start.</summary>
	public static void ClearBoard()
	{
		board.Clear();
	}

	/// <summary>Adds the player's entry, or keeps the better of the old and the new score.</summary>
	public IEnumerator AddScoreWithPipe(string playerName, int totalScore)
	{
		Score entry = board.FirstOrDefault(s => s.playerName == playerName);
		if (entry == null)
		{
			board.Add(new Score { playerName = playerName, score = totalScore });
		}
		else if (totalScore > entry.score)
		{
			entry.score = totalScore;
		}
		yield break;
	}

	/// <summary>Fetches numberOfRows rows from startRow, best first.</summary>
	public IEnumerator GetScores()
	{
		fetched = Ranked().Skip(int.Parse(startRow)).Take(int.Parse(numberOfRows)).ToList();
		yield break;
	}

	/// <summary>Fetches that player's entry alone, or nothing when there is none.</summary>
	public IEnumerator GetSingleScore(string playerName)
	{
		fetched = Ranked().Where(s => s.playerName == playerName).ToList();
		yield break;
	}

	/// <summary>What the last fetch brought, best first.</summary>
	public List<Score> ToListHighToLow()
	{
		return fetched.OrderByDescending(s => s.score).ToList();
	}

	private static IEnumerable<Score> Ranked()
	{
		return board.OrderByDescending(s => s.score)
			.Select((s, i) => new Score { playerName = s.playerName, score = s.score, rank = i + 1 });
	}
}
