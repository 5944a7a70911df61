/*
 * Public methods that each open a fixed store or web page through Application.OpenURL, plus one
 * that asks Unity to unload assets no longer referenced.
 */
using UnityEngine;

public class MyRateCall : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	}
	
	public void PlaystoreFreeRate () {
		Application.OpenURL("market://details?id=com.QuateVia.CarromDeluxeFree");

	}

	public void PlaystoreProUpgrade () {
		Application.OpenURL("market://details?id=com.QuateVia.CarromDeluxePro");	
	}

	public void TunesFreeRate (){
		Application.OpenURL("http://itunes.apple.com/app/idFREE_APP_ID");		
	}
	public void TunesProRate (){
		Application.OpenURL("http://itunes.apple.com/app/idPRO_APP_ID");
	}
	
	/// <summary>
	/// TunesProUgrade opens the same address as TunesProRate.
	/// </summary>
	public void TunesProUgrade (){
		Application.OpenURL("http://itunes.apple.com/app/idPRO_APP_ID");
	}

	public void Impressum () {
		Application.OpenURL("http://www.studio.example/");			
	}

	public void UnloadAssets () {
		// The unload runs asynchronously, so memory may be freed after this call returns.
		Resources.UnloadUnusedAssets();
	}

}
