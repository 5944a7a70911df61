// Stand-in for the Game Center plugin (sign-in and leaderboards). No Apple service is reached: the
// players and scores are those that the example or a test put into GameCenterService, as the service
// would hold them. Each call answers at once through the plugin's events.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum GCBoardTimeSpan
{
	TODAY,
	WEEK,
	ALL_TIME
}

public enum GCCollectionType
{
	GLOBAL,
	FRIENDS
}

public class ISN_Result
{
	public ISN_Result(bool succeeded)
	{
		IsSucceeded = succeeded;
	}

	public bool IsSucceeded { get; }
}

public class ISN_PlayerScoreLoadedResult : ISN_Result
{
	public ISN_PlayerScoreLoadedResult(GCScore loadedScore) : base(loadedScore != null)
	{
		this.loadedScore = loadedScore;
	}

	public GCScore loadedScore { get; }
}

public class GameCenterPlayerTemplate
{
	public string playerId;
	public string alias;
}

public class GCScore
{
	private readonly long score;

	public GCScore(string playerId, long score, int rank)
	{
		this.playerId = playerId;
		this.score = score;
		this.rank = rank;
	}

	public string playerId { get; }

	public int rank { get; }

	public long GetLongScore()
	{
		return score;
	}
}

public class GCLeaderBoard
{
	private readonly Dictionary<(GCBoardTimeSpan, GCCollectionType, int), GCScore> loaded =
		new Dictionary<(GCBoardTimeSpan, GCCollectionType, int), GCScore>();

	/// <summary>The loaded score at that rank, or null past the last one loaded.</summary>
	public GCScore GetScore(int rank, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		return loaded.TryGetValue((timeSpan, collection, rank), out GCScore score) ? score : null;
	}

	/// <summary>Replaces what was loaded for that time span and collection.</summary>
	internal void Load(IEnumerable<GCScore> scores, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		foreach (var key in loaded.Keys.Where(k => k.Item1 == timeSpan && k.Item2 == collection).ToArray())
		{
			loaded.Remove(key);
		}
		foreach (GCScore score in scores)
		{
			loaded[(timeSpan, collection, score.rank)] = score;
		}
	}
}

/// <summary>What the Game Center service holds here: its players, its boards and whether sign-in works.</summary>
public static class GameCenterService
{
	internal static readonly Dictionary<string, GameCenterPlayerTemplate> players = new Dictionary<string, GameCenterPlayerTemplate>();
	internal static readonly Dictionary<string, Dictionary<string, long>> boards = new Dictionary<string, Dictionary<string, long>>();

	/// <summary>The player that signs in on this device.</summary>
	public static string localPlayerId;

	/// <summary>When set, signing in fails.</summary>
	public static bool signInFails;

	public static void AddPlayer(string playerId, string alias)
	{
		players[playerId] = new GameCenterPlayerTemplate { playerId = playerId, alias = alias };
	}

	/// <summary>Records the player's score on the board, keeping the best one.</summary>
	public static void AddScore(string leaderboardId, string playerId, long score)
	{
		if (!boards.TryGetValue(leaderboardId, out Dictionary<string, long> board))
		{
			board = boards[leaderboardId] = new Dictionary<string, long>();
		}
		board[playerId] = board.TryGetValue(playerId, out long old) ? Math.Max(old, score) : score;
	}

	/// <summary>Forgets everything, as a fresh run of the game would find it, listeners included.</summary>
	public static void Clear()
	{
		players.Clear();
		boards.Clear();
		localPlayerId = null;
		signInFails = false;
		GameCenterManager.Clear();
	}

	internal static IEnumerable<GCScore> Ranked(string leaderboardId)
	{
		return boards.TryGetValue(leaderboardId, out Dictionary<string, long> board)
			? board.OrderByDescending(e => e.Value).Select((e, i) => new GCScore(e.Key, e.Value, i + 1))
			: Enumerable.Empty<GCScore>();
	}
}

public static class GameCenterManager
{
	private static readonly Dictionary<string, GCLeaderBoard> leaderBoards = new Dictionary<string, GCLeaderBoard>();

	public static event Action<ISN_Result> OnAuthFinished;
	public static event Action<ISN_Result> OnScoreSubmited;
	public static event Action<ISN_Result> OnScoresListLoaded;
	public static event Action<ISN_PlayerScoreLoadedResult> OnPlayerScoreLoaded;

	/// <summary>The signed-in player, or null.</summary>
	public static GameCenterPlayerTemplate player { get; private set; }

	/// <summary>Signs in the local player.</summary>
	public static void init()
	{
		player = GameCenterService.signInFails ? null : GetPlayerById(GameCenterService.localPlayerId);
		OnAuthFinished?.Invoke(new ISN_Result(player != null));
	}

	public static GameCenterPlayerTemplate GetPlayerById(string playerId)
	{
		return playerId != null && GameCenterService.players.TryGetValue(playerId, out GameCenterPlayerTemplate p) ? p : null;
	}

	/// <summary>Submits the signed-in player's score; OnScoreSubmited tells whether it was recorded.</summary>
	public static void reportScore(long score, string leaderboardId)
	{
		if (player != null)
		{
			GameCenterService.AddScore(leaderboardId, player.playerId, score);
		}
		OnScoreSubmited?.Invoke(new ISN_Result(player != null));
	}

	/// <summary>Loads the signed-in player's score and rank; fails when there is none.</summary>
	public static void loadCurrentPlayerScore(string leaderboardId, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		GCScore score = GameCenterService.Ranked(leaderboardId).FirstOrDefault(s => s.playerId == player?.playerId);
		OnPlayerScoreLoaded?.Invoke(new ISN_PlayerScoreLoadedResult(score));
	}

	/// <summary>Loads length ranks from startRank into the board that GetLeaderBoard gives.</summary>
	public static void loadScore(string leaderboardId, int startRank, int length, GCBoardTimeSpan timeSpan, GCCollectionType collection)
	{
		GetLeaderBoard(leaderboardId).Load(GameCenterService.Ranked(leaderboardId).Skip(startRank - 1).Take(length), timeSpan, collection);
		OnScoresListLoaded?.Invoke(new ISN_Result(player != null));
	}

	public static GCLeaderBoard GetLeaderBoard(string leaderboardId)
	{
		if (!leaderBoards.TryGetValue(leaderboardId, out GCLeaderBoard board))
		{
			board = leaderBoards[leaderboardId] = new GCLeaderBoard();
		}
		return board;
	}

	internal static void Clear()
	{
		leaderBoards.Clear();
		player = null;
		OnAuthFinished = null;
		OnScoreSubmited = null;
		OnScoresListLoaded = null;
		OnPlayerScoreLoaded = null;
	}
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message)
	{
		Debug.Log(title + ": " + message);
	}
}
