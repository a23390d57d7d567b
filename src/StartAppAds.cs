/*
 * Initializes the ad wrapper, loads and shows an ad as the scene starts, and loads the "Level"
 * scene two seconds later.
 */
using UnityEngine;

public class StartAppAds : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		Invoke("GoToGame", 2);

		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd ();
		StartApp.StartAppWrapper.loadAd ();

	}

	void Start()
	{
		StartApp.StartAppWrapper.showAd ();
		StartApp.StartAppWrapper.loadAd ();
	}
	void GoToGame()
	{
		Application.LoadLevel("Level");
		
	}
}
