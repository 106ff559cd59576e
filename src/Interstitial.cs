/*
 * Requests a Google Mobile Ads interstitial on Awake, shows it after a short real-time delay when
 * mostra is called, and destroys it along with the object.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class Interstitial : MonoBehaviour {

	public InterstitialAd interstitial;

	private void Awake(){
		RequestInterstitial ();
	}

	void Update () {
	}

	private void OnDestroy(){
		interstitial.Destroy ();
	}

	private void RequestInterstitial(){
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

		// Awake loads the first ad, and each show loads the next one.
		interstitial = new InterstitialAd ( adUnitId );
		AdRequest request = new AdRequest.Builder ().Build ();
		interstitial.LoadAd (request);
	}

	public void mostra(){
		StartCoroutine ("ADS");
	}
		
	IEnumerator ADS(){
		
		// Counts unscaled time, so the 0.3 second wait still runs while the game is paused.
		for(float t=0; t<=0.3f; t+= Time.unscaledDeltaTime) {yield return null;}

		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			RequestInterstitial ();
		}
	}
}
