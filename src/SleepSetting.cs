using UnityEngine;

public class SleepSetting : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	public void NeverSleep () {
		// -1 equals SleepTimeout.NeverSleep.
		Screen.sleepTimeout = -1;
	}

	public void SystemSleep() {
		// -2 equals SleepTimeout.SystemSetting, restoring the device default.
		Screen.sleepTimeout = -2;
	}
}
