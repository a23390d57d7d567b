/*
 * Sizes the attached GUIText font from screen width: a screen 300 pixels wide gives (300/6)/50 =
 * 1, so 18.
 */
using UnityEngine;

public class GUITextSize : MonoBehaviour 
{
	float scale;
	// Use this for initialization
	void Start () 
	{
		scale = (Screen.width/6f)/50f;
		GetComponent<GUIText>().fontSize =(int)( 18 * scale);
	}
}
