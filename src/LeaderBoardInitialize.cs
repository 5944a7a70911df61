/*
 * Looks up one player's online score and rank from the scene's dreamloLeaderBoard. The results are
 * exposed in public fields that other code polls, while isBusy is true during the request.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardInitialize : MonoBehaviour {

	public string m_playerName = string.Empty;
	public int onlineScore;
	public bool isBusy;
	public bool nameDeleted;
	public bool noName;
	public int rank;

	private dreamloLeaderBoard m_dreamloLeaderBoard;


	void Start () {

		m_dreamloLeaderBoard = dreamloLeaderBoard.GetSceneDreamloLeaderboard ();

	}

	/// <summary>
	/// With an empty name no request is made and noName is set instead. CheckName sends the request
	/// regardless of the name.
	/// </summary>
	public void GetScoreFromName(){

		nameDeleted = false;
		noName = false;
		if (m_playerName != string.Empty) {
			StartCoroutine (GetSingleScore (m_playerName));
		} else {
			noName = true;
			Debug.LogWarning ("no name yet");
		}

	}

	public void CheckName(){

		StartCoroutine (GetSingleScore (m_playerName));
	

	}

	IEnumerator GetSingleScore (string p_Name) { 

		nameDeleted = false;
		onlineScore = 0;
		isBusy = true;
		Debug.Log ("LeaderBoardControl GetSingleScore " );
		yield return StartCoroutine (m_dreamloLeaderBoard.GetSingleScore (p_Name));
		isBusy = false;
		Debug.LogWarning ("LeaderBoardControl GetsingleScore  done" );
		List <dreamloLeaderBoard.Score> singleList = m_dreamloLeaderBoard.ToListHighToLow ();
		Debug.LogWarning ("single score list"+singleList.Count);
		// An empty result sets nameDeleted and leaves onlineScore at 0. If several entries come
		// back, the last one's score and rank remain.
		if (singleList.Count == 0) {
			Debug.LogWarning ("name is no longer online");
			nameDeleted = true;
		}


		foreach (dreamloLeaderBoard.Score scoreEntry in singleList){
			onlineScore = scoreEntry.score;
			rank = scoreEntry.rank;
			Debug.LogWarning ("SingleScore " + onlineScore);
		}
	}

}
