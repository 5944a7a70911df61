using UnityEngine;


public class ChartboostPauseControl : MonoBehaviour {

	public bool AddVisible;

    // Update is called once per frame
    public void Update()
    {
        // Refreshed every frame so other scripts can poll ad visibility.
        AddVisible = ChartboostSDK.Chartboost.isImpressionVisible();
    }
}
