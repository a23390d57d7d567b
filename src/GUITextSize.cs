using UnityEngine;

public class GUITextSize : MonoBehaviour 
{
	float difference;
	// Use this for initialization
	void Start () 
	{
		difference = (Screen.width/6f)/50f;
		GetComponent<GUIText>().fontSize =(int)( 18 * difference);
	}
}
