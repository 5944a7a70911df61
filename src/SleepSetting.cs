using UnityEngine;

public class SleepSetting : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	public void NeverSleep () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void SystemSleep() {
		// Restores the device default.
		Screen.sleepTimeout = SleepTimeout.SystemSetting;
	}
}
