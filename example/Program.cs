// The start: does the engine's part and no more. It builds a scene from the real classes on the
// stand-ins, runs a few frames of the engine loop and prints what came back.
using System;
using HutongGames.PlayMaker;
using HutongGames.PlayMaker.Actions;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		// An FSM that stores an encrypted score, then reads it back in its next state.
		var game = new GameObject("Game");
		var save = new PlayerPrefsSetIntEncrypted();
		save.Reset();
		save.keys = new FsmString[] { "score" };
		save.values = new FsmInt[] { 1250 };
		var load = new PlayerPrefsGetIntCrypted();
		load.Reset();
		load.keys = new FsmString[] { "score" };
		load.variables = new FsmInt[] { 0 };
		var quality = new SetQualityLevel();
		quality.Reset();
		quality.levelIndex = 2;
		var fsm = game.AddComponent<PlayMakerFSM>();
		fsm.Fsm.AddState("Save", save, quality);
		fsm.Fsm.AddState("Load", load);
		fsm.Fsm.AddTransition("Save", Fsm.Finished, "Load");

		// Behaviours the scene's buttons and FSMs call.
		var trial = game.AddComponent<SystemTimeEncrypt>();
		var filter = game.AddComponent<RestrictTextInput>();
		filter.textInput = "Jo-Ann 7!";
		var camera = new GameObject("Camera").AddComponent<SmoothDamp>();
		camera.target = game.transform;

		// A menu FSM that waits for its button's click, then writes the title label.
		var menu = new GameObject("Menu");
		var button = menu.AddComponent<dfButton>();
		var title = new GameObject("Title").AddComponent<dfLabel>();
		var click = new DFGUIControlClickEvent();
		click.Reset();
		click.sendEvent = new FsmEvent("CLICKED");
		var setTitle = new DFGUILabelSetText();
		setTitle.Reset();
		setTitle.targetComponent = title;
		setTitle.storeText = "Let's play";
		var menuFsm = menu.AddComponent<PlayMakerFSM>();
		menuFsm.Fsm.AddState("Wait", click);
		menuFsm.Fsm.AddState("Title", setTitle);
		menuFsm.Fsm.AddTransition("Wait", "CLICKED", "Title");

		// The online leaderboard: the service holds two other players; the player's score goes up and
		// the board is shown in a scroll panel of rows made from a prefab (score, rank, name labels).
		var board = new GameObject("dreamlo").AddComponent<dreamloLeaderBoard>();
		board.StartCoroutine(board.AddScoreWithPipe("Bob", 1500));
		board.StartCoroutine(board.AddScoreWithPipe("Cy", 900));
		var rowPrefab = new GameObject("Row");
		rowPrefab.SetActive(false);
		var row = rowPrefab.AddComponent<dfPanel>();
		row.AddControl(new GameObject("Score").AddComponent<dfLabel>());
		row.AddControl(new GameObject("Rank").AddComponent<dfLabel>());
		row.AddControl(new GameObject("Name").AddComponent<dfLabel>());
		var leaderBoard = new GameObject("LeaderBoard").AddComponent<LeaderBoardControl>();
		leaderBoard.m_scrollPanel = new GameObject("Scores").AddComponent<dfScrollPanel>();
		leaderBoard.m_scoreEntryPrefab = rowPrefab;
		leaderBoard.m_playerName = "Ann";
		leaderBoard.m_totalScore = 1250;
		leaderBoard.numberOfRows = 10;

		trial.Invoke("TrialGameStart", 0f);
		trial.Invoke("CompareDates", 0f);
		EngineLoop.Run(30);
		filter.ConvertInput();
		button.OnMouseDown(new dfMouseEventArgs(button));
		button.OnMouseUp(new dfMouseEventArgs(button));
		button.DoClick();
		leaderBoard.AddScore();
		leaderBoard.CombinedGetScore();

		Console.WriteLine("stored score: " + PlayerPrefs.GetString("score"));
		Console.WriteLine("score read back: " + load.variables[0].Value);
		Console.WriteLine("quality level: " + QualitySettings.GetQualityLevel());
		Console.WriteLine("trial compare: " + trial.trialCompare);
		Console.WriteLine("filtered name: " + filter.correctedOutput);
		Console.WriteLine("camera at: " + camera.transform.position);
		foreach (dfControl entry in leaderBoard.m_scrollPanel.Controls)
		{
			var labels = entry.Controls;
			Console.WriteLine("board: " + ((dfLabel)labels[1]).Text + " " + ((dfLabel)labels[2]).Text + " " + ((dfLabel)labels[0]).Text
				+ (((dfLabel)labels[2]).Outline ? "  <- you" : ""));
		}
		Console.WriteLine("menu state after the click: " + menuFsm.Fsm.ActiveStateName + ", title: " + title.Text);
	}
}
