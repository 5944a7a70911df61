/*
 * Thin wrapper that passes Start and four public parameterless methods to static Chartboost SDK
 * calls. These cache and show an interstitial at the Startup location and a more-apps page at the
 * Default location, logging each request.
 */
using UnityEngine;
using ChartboostSDK;


public class Chartboost33ShowInt2 : MonoBehaviour {

	public bool preFetchVideo = false;

	// Use this for initialization
	public void Start () {
        // preFetchVideo is read only here, so later changes reach the SDK only if the public Start
        // is called again.
        Chartboost.setShouldPrefetchVideoContent( preFetchVideo);
	}
	
	// Update is called once per frame
	public void Update () {
	
	}

    public void CacheInterst()
    {
        Chartboost.cacheInterstitial(CBLocation.Startup);
        Debug.Log("Carrom ask to cache INt");
    }

    public void ShowInterst()
    {
        Chartboost.showInterstitial(CBLocation.Startup);
        Debug.Log("Carrom ask to schow INt");
    }

    public void CacheMoreGames()
    {
        Chartboost.cacheMoreApps(CBLocation.Default);
        Debug.Log("Carrom ask to cache More");
    }

    public void ShowMoreGames()
    {
        Chartboost.showMoreApps(CBLocation.Default);
        Debug.Log("Carrom ask to schow More");
    }

}
