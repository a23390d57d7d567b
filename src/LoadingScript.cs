using UnityEngine;

public class LoadingScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		//Set Time
		Time.timeScale = 1.0f;

		// Invoke counts scaled time; timeScale 1 makes this nine real seconds.
		Invoke ("LoadLevel", 9);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void LoadLevel()
	{
		Application.LoadLevelAsync ("Menu");
	}
}
