/*
 * Submits the player's name and total score to the scene's dreamloLeaderBoard, and fetches a page
 * of scores to rebuild the scroll panel rows. The public methods only start coroutines, so callers
 * poll isBusy and searchFinished to learn when a request has completed. Start must run first,
 * because every coroutine uses the leaderboard reference it caches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardControl : MonoBehaviour {

	public dfScrollPanel m_scrollPanel;
	public GameObject m_scoreEntryPrefab;

	public string m_playerName = string.Empty;
	public int m_totalScore;
	public int startRow;
	public int numberOfRows;
	public bool doRefreshList = true;
	public bool stopWhenScorefound;
	public bool findRelegation;
	public int relegationScore;
	public int scoreEntries;
	public bool searchFinished;
	public bool isBusy;
	public float scrollPosY;

	public Color relegateColor = new Color (0.2f, 0.1f, 0.4f, 1f);
	public Color playerColor = new Color (0.2f, 0.8f, 0.4f, 0.5f);

	private dreamloLeaderBoard m_dreamloLeaderBoard;


	void Start () {
		
		m_dreamloLeaderBoard = dreamloLeaderBoard.GetSceneDreamloLeaderboard ();

	}


	public void AddScore(){

		StartCoroutine (AddScore (m_playerName, m_totalScore));

	}

	/// <summary>
	/// isBusy stays true until the leaderboard's upload coroutine has fully completed.
	/// </summary>
	IEnumerator AddScore (string p_playerName, int p_totalScore) { 
		isBusy = true;

		Debug.Log ("LeaderBoardControl AddScore " + p_playerName );
		yield return StartCoroutine (m_dreamloLeaderBoard.AddScoreWithPipe (p_playerName, p_totalScore));
		isBusy = false;
		Debug.Log ("LeaderBoardControl AddScore " + p_playerName + " done");

	}

	public void CombinedGetScore(){
		
		StartCoroutine (DoCombinedShowScore ());

	}


	IEnumerator DoCombinedShowScore () 
	{ 
		searchFinished = false;
		m_dreamloLeaderBoard.numberOfRows = numberOfRows.ToString ();
		m_dreamloLeaderBoard.startRow = startRow.ToString ();
		Debug.LogWarning ("FindScores initialized");
		yield return StartCoroutine (m_dreamloLeaderBoard.GetScores ());
		List <dreamloLeaderBoard.Score> scoreList = m_dreamloLeaderBoard.ToListHighToLow ();
		if (scoreList == null) {
			Debug.LogWarning ("List empty!");
		}
		scoreEntries = scoreList.Count;
		Debug.LogWarning ("LeaderBoardControl FindMe (" + scoreList.Count + " entries)");
		// The loop breaks after the first entry, so relegationScore becomes the first, highest
		// score of the fetched page.
		if (findRelegation) {
			Debug.LogWarning ("relegation check started");
			foreach (dreamloLeaderBoard.Score scoreEntry in scoreList) {
				relegationScore = scoreEntry.score;
				Debug.LogWarning ("Relegation Score:" + relegationScore);
				break;
			}
		}
		searchFinished = true;
		findRelegation = false;
		Debug.LogWarning ("FindScores ended.");
		// doRefreshList is reset to true after every fetch, so setting it to false skips the
		// rebuild for one call only.
		if (doRefreshList) {
			RefreshList();
		}
		doRefreshList = true;
	}




	void RefreshList () {

		Debug.LogWarning ("LeaderBoardControl RefreshList");

		if (m_scrollPanel.Controls != null) {
			// Walks backwards because each removal shrinks Controls. Every old row is destroyed
			// before new rows are added.
			for (int ii = m_scrollPanel.Controls.Count - 1; ii >= 0; ii--)
			{
				var panel = m_scrollPanel.Controls[ii] as dfPanel;
				m_scrollPanel.RemoveControl( panel );

				GameObject.DestroyImmediate( panel.gameObject );
			}
		}

		List <dreamloLeaderBoard.Score> scoreList = m_dreamloLeaderBoard.ToListHighToLow ();
		Debug.LogWarning ("LeaderBoardControl RefreshList (" + scoreList.Count + " entries)");

		int i = 0;
		int rowOfPlayer = -1;
		// Ranks count from startRow + 1, so with startRow 20 the first row shows "21.".
		int rowCounter = startRow + 1;

		foreach (dreamloLeaderBoard.Score scoreEntry in scoreList){
			
			var panelItem = m_scrollPanel.AddPrefab (m_scoreEntryPrefab);
			// Labels are found by child index: 0 is the score, 1 is the rank, 2 is the name. The
			// prefab must keep that order.
			var nameLabel = panelItem.Controls [2] as dfLabel;
			var scoreLabel = panelItem.Controls [0] as dfLabel;
			var rankLabel = panelItem.Controls [1] as dfLabel;

			nameLabel.Text = "" + scoreEntry.playerName;
			scoreLabel.Text = scoreEntry.score + "";
			rankLabel.Text = rowCounter + ".";

			if (scoreEntry.playerName == m_playerName) {
				rowOfPlayer = i;
				nameLabel.Color = playerColor;
				scoreLabel.Color = playerColor;
				rankLabel.Color = playerColor;
				nameLabel.Outline = true;
				scoreLabel.Outline = true;
				rankLabel.Outline = true;

				Debug.LogWarning ("found player in scrollpanel, decorated");
			}

			i = i + 1;
			rowCounter = rowCounter + 1;
		}

		Vector2 scrollPosition = m_scrollPanel.ScrollPosition;
		// Rows are taken as 40 units tall. A player at row 5 gives 5*40-80 = 120. With no match,
		// rowOfPlayer stays -1, which gives -120.
		scrollPosition.y = rowOfPlayer*40-80;
		scrollPosY = scrollPosition.y;
		Debug.LogWarning ("Scroll position" + scrollPosition);

	}





	/// <summary>
	/// Holds the data for one row as TilePrefab reads it. Every field except the player flag is
	/// display text.
	/// </summary>
	public class ListingEntry
	{
		public string name;
		public string score;
		public string rank;
		public bool player;

	}
}
