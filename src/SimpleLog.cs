using UnityEngine;
using HutongGames.PlayMaker;

public class SimpleLog : MonoBehaviour {

	public int logInt;
	public string logMessage = "PM:";

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Writes a warning of logMessage followed by logInt, such as "PM:5" when logInt is 5.
	/// </summary>
	public void SendLogWarning(){	
		Debug.LogWarning(logMessage+logInt);

	}

}
