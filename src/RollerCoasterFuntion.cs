/*
 * Turns touchscreen GUITexture buttons into scene toggles for rain, daylight, snow, music and
 * camera height, and the public booleans choose which one each instance controls. The toggle state
 * is simply which texture is showing: each touch that begins on the button swaps between
 * DefaultTexture and ClickTexture and flips the linked object. Awake has to capture DefaultTexture
 * before Update compares against it.
 */
using UnityEngine;

public class RollerCoasterFuntion : MonoBehaviour 
{
	public bool RainButton;
	public bool DayAndNeightButton;
	public bool SnowButton;
	public bool MusicButton;
	public bool CameraButton;
	public Texture ClickTexture;
	Texture DefaultTexture;
	public GameObject Rain;
	public GameObject DirectionLight;
	public GameObject Snow;
	public GameObject Music;
	public GameObject CameraObj;
	/// <summary>
	/// The starting texture is the "off" reference; toggles compare textures by reference, so
	/// ClickTexture must be a different asset.
	/// </summary>
	void Awake () 
	{
		
		DefaultTexture = gameObject.GetComponent<GUITexture>().texture;

	}
	/// <summary>
	/// Only logs the camera's starting local position.
	/// </summary>
	void Start () 
	{
		if(CameraButton)
		{
			Vector3 position = CameraObj.transform.localPosition;
			print("x: " + position.x);
			print("y: " + position.y);
			print("z: " + position.z);
		}
	}
	
	void Update ()
	{
		// Every touch is checked, so two fingers that begin on the same button in one frame flip
		// it twice and it ends where it started.
		foreach(Touch t in Input.touches)
		{
			if(RainButton)
			{

				// Only the Began phase counts, so holding a finger on the button does not toggle
				// it again.
				if(GetComponent<GUITexture>().HitTest(t.position) && t.phase == TouchPhase.Began)
				{

				
					if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
					{
						gameObject.GetComponent<GUITexture>().texture = ClickTexture;
						Rain.SetActive(true);
					}
					else
					{
						gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
						Rain.SetActive(false);
					}
				}
			}
			if(DayAndNeightButton)
			{
				
				if(GetComponent<GUITexture>().HitTest(t.position) && t.phase == TouchPhase.Began)
				{
					// Inverted mapping: ClickTexture means the light is turned off.
					if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
					{
						gameObject.GetComponent<GUITexture>().texture = ClickTexture;
						DirectionLight.SetActive(false);
					}
					else
					{
						gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
						DirectionLight.SetActive(true);
					}
				}
			}
			if(SnowButton)
			{
				
				if(GetComponent<GUITexture>().HitTest(t.position) && t.phase == TouchPhase.Began)
				{
					if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
					{
						gameObject.GetComponent<GUITexture>().texture = ClickTexture;
						Snow.SetActive(true);
					}
					else
					{
						gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
						Snow.SetActive(false);
					}
				}
			}
			
			if(MusicButton)
			{
				
				if(GetComponent<GUITexture>().HitTest(t.position) && t.phase == TouchPhase.Began)
				{
					// Inverted mapping: ClickTexture means the music object is deactivated.
					if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
					{
						gameObject.GetComponent<GUITexture>().texture = ClickTexture;
						Music.SetActive(false);
					}
					else
					{
						gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
						Music.SetActive(true);
					}
				}
			}

			if(CameraButton)
			{
				if(GetComponent<GUITexture>().HitTest(t.position) && t.phase == TouchPhase.Began)
				{
					if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
					{
						gameObject.GetComponent<GUITexture>().texture = ClickTexture;
						
						Vector3 position = CameraObj.transform.localPosition;
						print("x: " + position.x);
						print("y: " + position.y);
						print("z: " + position.z);
						
						
						// The camera's local y switches between 1.16 and -0.92, and x and z are
						// kept.
						position.y = 1.16f;
						CameraObj.transform.localPosition = position;
					}
					else
					{
						gameObject.GetComponent<GUITexture>().texture = DefaultTexture;

						Vector3 position = CameraObj.transform.localPosition;
						position.y = -0.92f;
						CameraObj.transform.localPosition = position;
					}
				}
			}
		}

	}
}
