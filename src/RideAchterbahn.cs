/*
 * Keeps two coaster trains moving with legacy Animation clips: the first loops "fahren_loop"
 * without a break, while the second plays "init1" once and then switches to "fahren_loop". Update
 * restarts any clip that has stopped, and Awake must find both child objects before Start plays
 * them.
 */
using UnityEngine;

public class RideAchterbahn : MonoBehaviour {

	private GameObject zug_01;
	private GameObject zug_02;
	private GameObject zug_03;

	private Animation zug_01_anim;
	private Animation zug_02_anim;
	private Animation zug_03_anim;

	void Awake () {
		zug_01 = transform.Find("achterbahn_zug1").gameObject;
		zug_02 = transform.Find("achterbahn_zug2").gameObject;

		zug_01_anim = zug_01.GetComponent<Animation>();
		zug_02_anim = zug_02.GetComponent<Animation>();
	}

	void Start () {
		zug_01_anim.Play("fahren_loop");
		zug_02_anim.Play("init1");
	}
	
	void Update () {
		if (!zug_01_anim.IsPlaying("fahren_loop")) {
			zug_01_anim.Play("fahren_loop");
		}
		if (!zug_02_anim.IsPlaying("init1") && !zug_02_anim.IsPlaying("fahren_loop")) {
			zug_02_anim.Play("fahren_loop");
		}
	}
}
