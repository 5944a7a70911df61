/*
 * Tests the leaderboard screens: the dreamlo-backed board and its player lookup, the Game Center
 * board, and a single virtual scroll tile. The fixture makes a dreamlo component, a row prefab
 * whose dfPanel holds three labels in the order Score, Rank and Name, and a scroll panel that
 * receives copies of the row. Scores are put on the in-memory board, the control under test is
 * built and given one frame, and its methods are then called. Row(i) reads back the texts of the
 * i-th row, in label order. The player's own row is expected to carry the player colour and an
 * outline.
 */
using System;
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

namespace Scripts.Tests
{
	public class LeaderboardTests : Scene
	{
		private readonly dreamloLeaderBoard board;
		private readonly GameObject rowPrefab;
		private readonly dfScrollPanel panel;

		public LeaderboardTests()
		{
			board = new GameObject("dreamlo").AddComponent<dreamloLeaderBoard>();
			rowPrefab = new GameObject("Row");
			var row = rowPrefab.AddComponent<dfPanel>();
			foreach (string label in new[] { "Score", "Rank", "Name" })
			{
				row.AddControl(new GameObject(label).AddComponent<dfLabel>());
			}
			panel = new GameObject("Scores").AddComponent<dfScrollPanel>();
		}

		private void Put(string name, int score)
		{
			// The stub's coroutine has nothing to wait on. Tests read the board right after, so
			// they rely on StartCoroutine running it to its end at once.
			board.StartCoroutine(board.AddScoreWithPipe(name, score));
		}

		private string[] Row(int index)
		{
			return panel.Controls[index].Controls.Select(c => ((dfLabel)c).Text).ToArray();
		}

		private LeaderBoardControl OnlineBoard(string player)
		{
			var control = new GameObject("LeaderBoard").AddComponent<LeaderBoardControl>();
			control.m_scrollPanel = panel;
			control.m_scoreEntryPrefab = rowPrefab;
			control.m_playerName = player;
			control.numberOfRows = 10;
			// A frame passes before the control is returned, so its first-frame work is done
			// before a test calls it.
			EngineLoop.Frame();
			return control;
		}

		[Fact]
		public void TheOnlineBoardTakesTheScoreAndShowsARangeWithThePlayerDecorated()
		{
			Put("Bob", 900);
			Put("Cy", 100);
			var control = OnlineBoard("Ann");
			control.m_totalScore = 500;
			control.AddScore();
			control.m_totalScore = 300;
			// The board keeps the better of a player's scores, so Ann stays at 500 and not 300.
			control.AddScore();
			Assert.False(control.isBusy);

			control.CombinedGetScore();
			// Two fetches still leave three rows, so each refreshing fetch replaces the rows
			// instead of adding to them.
			control.CombinedGetScore();

			Assert.True(control.searchFinished);
			Assert.Equal(3, control.scoreEntries);
			Assert.Equal(3, panel.Controls.Count);
			Assert.Equal(new[] { "900", "1.", "Bob" }, Row(0));
			Assert.Equal(new[] { "500", "2.", "Ann" }, Row(1));
			Assert.Equal(new[] { "100", "3.", "Cy" }, Row(2));
			var annName = (dfLabel)panel.Controls[1].Controls[2];
			// The player's Name label gets the player colour and an outline. Other rows' name
			// labels get no outline.
			Assert.Equal((Color32)control.playerColor, annName.Color);
			Assert.True(annName.Outline);
			Assert.False(((dfLabel)panel.Controls[0].Controls[2]).Outline);
			Assert.Equal(-40f, control.scrollPosY);
		}

		[Fact]
		public void ARangeFurtherDownIsNumberedFromItsStartAndGivesTheRelegationScore()
		{
			for (int i = 1; i <= 6; i++)
			{
				// P1 to P6 with 100 to 600 rank P6 first. Skipping three rows leaves P3 (300, rank
				// 4), P2 and P1.
				Put("P" + i, i * 100);
			}
			var control = OnlineBoard("P1");
			control.startRow = 3;
			control.findRelegation = true;

			control.CombinedGetScore();

			// 300 is the score of P3, the first row of the range. findRelegation is expected to be
			// cleared once that score is taken.
			Assert.Equal(300, control.relegationScore);
			Assert.False(control.findRelegation);
			Assert.Equal(new[] { "300", "4.", "P3" }, Row(0));
			Assert.Equal(3, panel.Controls.Count);
			// P1 is the last of the three rows, and it is the one decorated.
			Assert.True(((dfLabel)panel.Controls[2].Controls[2]).Outline);
			Assert.Equal(0f, control.scrollPosY);
		}

		[Fact]
		public void APlayerWhoIsNotOnTheBoardDecoratesNoRowAndAFetchWithoutRefreshKeepsTheRows()
		{
			Put("Bob", 900);
			var control = OnlineBoard("Nobody");
			control.CombinedGetScore();
			Assert.Equal(-120f, control.scrollPosY);
			Assert.False(((dfLabel)panel.Controls[0].Controls[2]).Outline);

			Put("Cy", 800);
			control.doRefreshList = false;
			control.CombinedGetScore();
			// With doRefreshList off, the fetch counts both entries but leaves the single old row.
			// The flag is then expected to be back on.
			Assert.Single(panel.Controls);
			Assert.Equal(2, control.scoreEntries);
			Assert.True(control.doRefreshList);
		}

		private LeaderBoardInitialize Lookup(string player)
		{
			var lookup = new GameObject("Lookup").AddComponent<LeaderBoardInitialize>();
			lookup.m_playerName = player;
			EngineLoop.Frame();
			return lookup;
		}

		[Fact]
		public void ThePlayerLookupFindsTheOnlineScoreAndRank()
		{
			Put("Bob", 900);
			Put("Ann", 500);
			var lookup = Lookup("Ann");

			lookup.GetScoreFromName();

			Assert.Equal(500, lookup.onlineScore);
			Assert.Equal(2, lookup.rank);
			Assert.False(lookup.noName);
			Assert.False(lookup.nameDeleted);
			Assert.False(lookup.isBusy);
		}

		[Fact]
		public void AnEmptyNameIsNoNameAndANameOffTheBoardIsDeleted()
		{
			Put("Bob", 900);
			var lookup = Lookup("");
			// An empty name is reported as noName and is not yet marked deleted.
			lookup.GetScoreFromName();
			Assert.True(lookup.noName);
			Assert.False(lookup.nameDeleted);

			// CheckName marks the empty name as deleted.
			lookup.CheckName();
			Assert.True(lookup.nameDeleted);

			lookup.m_playerName = "Gone";
			lookup.GetScoreFromName();
			Assert.False(lookup.noName);
			Assert.True(lookup.nameDeleted);
			// A name that is not on the board is marked deleted with a score of 0.
			Assert.Equal(0, lookup.onlineScore);
		}

		/// <summary>
		/// The listener moves between Success and Error on the two global WWW events, so its state
		/// shows which one was sent last. A repeat of the event it already showed has no
		/// transition, so tests build a fresh listener before each check.
		/// </summary>
		private static PlayMakerFSM GlobalListener()
		{
			var fsm = new GameObject("Listener").AddComponent<PlayMakerFSM>();
			fsm.Fsm.AddState("Idle");
			fsm.Fsm.AddState("Success");
			fsm.Fsm.AddState("Error");
			fsm.Fsm.AddTransition("Idle", "Global_WWW_success", "Success");
			fsm.Fsm.AddTransition("Idle", "Global_WWW_error", "Error");
			fsm.Fsm.AddTransition("Success", "Global_WWW_error", "Error");
			fsm.Fsm.AddTransition("Error", "Global_WWW_success", "Success");
			EngineLoop.Frame();
			return fsm;
		}

		private LbDfGuiControl GameCenterBoard()
		{
			var control = new GameObject("GameCenter").AddComponent<LbDfGuiControl>();
			control.m_scrollPanel = panel;
			control.m_scoreEntryPrefab = rowPrefab;
			EngineLoop.Frame();
			return control;
		}

		[Fact]
		public void GameCenterSignsInLoadsThePlayerAndShowsTheGlobalList()
		{
			const string id = "grp.SingleGame01";
			GameCenterService.AddPlayer("p1", "Ann");
			GameCenterService.AddPlayer("p2", "Bob");
			// The local player is p1, shown as Ann.
			GameCenterService.localPlayerId = "p1";
			GameCenterService.AddScore(id, "p2", 900);
			GameCenterService.AddScore(id, "p1", 500);
			var listener = GlobalListener();

			var control = GameCenterBoard();
			Assert.False(FsmVariables.GlobalVariables.GetFsmBool("gc_AuthFailed").Value);
			Assert.False(control.AuthFailed);
			// Ann's 500 is behind Bob's 900, so she is rank 2.
			Assert.Equal(2, control.userRank);
			Assert.Equal(500L, control.userScore);
			Assert.Equal(500, control.userScoreConverted);
			Assert.Equal("Success", listener.Fsm.ActiveStateName);

			control.Invoke("LoadGlobalScore", 0f);
			EngineLoop.Run(30);
			// Thirty frames after the first request the panel is still empty.
			Assert.Empty(panel.Controls);
			EngineLoop.Run(40);
			control.Invoke("LoadGlobalScore", 0f);
			EngineLoop.Run(70);

			// Exactly two rows are expected after both requests have had their frames.
			Assert.Equal(2, panel.Controls.Count);
			Assert.Equal(new[] { "900", "1.", "Bob" }, Row(0));
			Assert.Equal(new[] { "500", "2.", "Ann" }, Row(1));
			// This board decorates the Score label, the first in the row, where the dreamlo board
			// decorates the Name label.
			var annScore = (dfLabel)panel.Controls[1].Controls[0];
			Assert.Equal((Color32)control.playerColor, annScore.Color);
			Assert.True(annScore.Outline);
			Assert.False(((dfLabel)panel.Controls[0].Controls[0]).Outline);

			listener = GlobalListener();
			// 1000 beats Bob's 900, so reloading the user score should put Ann at rank 1.
			GameCenterManager.reportScore(1000, id);
			Assert.Equal("Success", listener.Fsm.ActiveStateName);
			listener = GlobalListener();
			control.Invoke("LoadUserScore", 0f);
			EngineLoop.Frame();
			Assert.Equal(1, control.userRank);
			Assert.Equal("Success", listener.Fsm.ActiveStateName);
		}

		[Fact]
		public void AFailedSignInSetsTheGlobalFlagAndLaterRequestsReportErrors()
		{
			GameCenterService.AddPlayer("p1", "Ann");
			GameCenterService.localPlayerId = "p1";
			GameCenterService.signInFails = true;
			var listener = GlobalListener();

			var control = GameCenterBoard();
			Assert.True(FsmVariables.GlobalVariables.GetFsmBool("gc_AuthFailed").Value);
			Assert.True(control.AuthFailed);
			// A failed sign-in raises neither global event, so the listener stays Idle. The next
			// request is what reports an error.
			Assert.Equal("Idle", listener.Fsm.ActiveStateName);

			GameCenterManager.reportScore(10, "grp.SingleGame01");
			Assert.Equal("Error", listener.Fsm.ActiveStateName);
		}

		[Fact]
		public void AGlobalListThatEndsBeforeNumberOfRanksShowsTheRowsThereAre()
		{
			const string id = "grp.SingleGame01";
			GameCenterService.localPlayerId = "p1";
			GameCenterService.AddPlayer("p1", "Ann");
			for (int i = 1; i <= 4; i++)
			{
				// p1 to p4 score 10 to 40, and only p1 has a player name. Ranks run p4, p3, p2,
				// p1.
				GameCenterService.AddScore(id, "p" + i, i * 10);
			}
			var control = GameCenterBoard();
			control.startRank = 2;
			control.numberOfRanks = 5;

			control.Invoke("LoadGlobalScore", 0f);
			EngineLoop.Run(70);

			// Five ranks asked for from rank 2 reach only ranks 2 to 4, giving three rows.
			Assert.Equal(3, panel.Controls.Count);
			// p3 has no registered player, so its name label is empty.
			Assert.Equal(new[] { "30", "2.", "" }, Row(0));
			Assert.Equal(new[] { "10", "4.", "Ann" }, Row(2));
		}

		[Fact]
		public void ATileBindsItsEntryToItsLabelsAndColours()
		{
			var go = new GameObject("Tile");
			// The GameObject is kept inactive while the tile's fields are set and is activated
			// afterwards, so anything the tile does on activation already sees them.
			go.SetActive(false);
			var tile = go.AddComponent<TilePrefab>();
			tile.tilePrefab = rowPrefab;
			var labels = rowPrefab.GetComponent<dfPanel>().Controls.Cast<dfLabel>().ToArray();
			tile.entryScore = labels[0];
			tile.entryRank = labels[1];
			tile.entryName = labels[2];
			go.SetActive(true);
			IDFVirtualScrollingTile virtualTile = tile;

			// Called through IDFVirtualScrollingTile, as the scroll panel would call it. A player
			// entry colours all three labels with playerColor.
			virtualTile.OnScrollPanelItemVirtualize(new LeaderBoardControl.ListingEntry { name = "Ann", score = "500", rank = "2.", player = true });
			Assert.Same(rowPrefab.GetComponent<dfPanel>(), virtualTile.GetDfPanel());
			Assert.Equal(new[] { "500", "2.", "Ann" }, labels.Select(l => l.Text).ToArray());
			Assert.All(labels, l => Assert.Equal((Color32)tile.playerColor, l.Color));

			virtualTile.OnScrollPanelItemVirtualize(new LeaderBoardControl.ListingEntry { name = "Bob", score = "900", rank = "1." });
			Assert.Equal("Bob", labels[2].Text);
			// A non-player entry turns the same labels back to defaultColor.
			Assert.All(labels, l => Assert.Equal((Color32)tile.defaultColor, l.Color));
			// The tile casts its item to a listing entry, so a string throws InvalidCastException.
			Assert.Throws<InvalidCastException>(() => virtualTile.OnScrollPanelItemVirtualize("Ann"));
		}
	}
}
