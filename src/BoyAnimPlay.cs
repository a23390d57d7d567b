using UnityEngine;

public class BoyAnimPlay : MonoBehaviour {
	// Use this for initialization
	void Start () {
		print ("YAHOO");
	}
	
	// Update is called once per frame
	void Update () {
		// Needs an Animator on this GameObject, or this throws every frame.
		GetComponent<Animator> ().Play ("Take 001");
	}
}
