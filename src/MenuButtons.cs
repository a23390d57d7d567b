/*
 * One script drives many GUITexture menu and HUD buttons, and the public booleans set in the
 * inspector pick which blocks of Update run for each instance. Each button polls the mouse against
 * its own GUITexture and responds by loading a scene, opening a store page, toggling a setting or
 * pausing. Toggle state is shown by swapping between DefaultTexture, captured in Awake, and
 * ClickTexture, so Awake must run before Start and Update compare against it. The static fields
 * persist across scene loads and are shared by every instance, so a toggle pressed in one scene
 * changes what Awake and Start do in the next. Progress and routing pass between scenes through
 * the PlayerPrefs keys "Menu", "RestartLevelName", "WhichLevel" and "LevelSelected", and pausing
 * works through Time.timeScale and PauseMenu.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class MenuButtons : MonoBehaviour 
{
	/// <summary>
	/// Hidden in Awake whenever it is assigned.
	/// </summary>
	public GameObject ForTesting;
	public bool PlayButton;
	public bool RetryButton;
	public bool CloseButton;
	public bool PauseUnpauseButton;
	public bool MusicOnOffButton;
	public bool MenuMusicOnOffButton;
	public bool SoundOnOfButton;
	public bool BackToMenuButton;
	public bool MenuSettingButton;
	public bool AutoTargetButton;
	public bool NextLevelButton;
	public bool ResumeButton;
	public bool PauseBackToMenu;
	public bool RateUsButton;
	public bool RestartButton;
	public bool MoreGamesButton;
	public bool GameLinkButton;
	public bool SteeringAndButtonButton;
	public bool GoatGame_AD;
	public bool DogGame_AD;
	/// <summary>
	/// Alternate look for a toggled button; toggles compare the current texture with DefaultTexture
	/// by reference, so the two must be different assets.
	/// </summary>
	public Texture ClickTexture;
	Texture DefaultTexture;
	/// <summary>
	/// Written only from togglePause's return value in the restart and pause-back-to-menu blocks;
	/// the pause and resume blocks read it, and it starts false.
	/// </summary>
	bool paused;
	bool Music = false;
	/// <summary>
	/// Found by name in Awake and null when the scene has no object called "Music", which is why
	/// each use is null-checked.
	/// </summary>
	GameObject MusicObj;

	/// <summary>
	/// Set to the instance whose Awake saw PauseUnpauseButton with a PauseMenu assigned; if several
	/// qualify, the last to wake wins.
	/// </summary>
	public static GameObject PauseChangeTextureResumeButtonPressed;

	public GameObject PauseMenu;
	public GameObject Loading;
	/// <summary>
	/// HUD objects hidden while paused (outside the "Tutorial" scene) and shown again by the resume
	/// block.
	/// </summary>
	public GameObject[] GameObject_Pause_Resume;
	public GameObject Resume_Pause_Button;

	/// <summary>
	/// Read by every instance's Awake to start or stop the music, and by the menu music button's
	/// Start to choose its texture; only the menu music toggle writes it.
	/// </summary>
	public static bool Music1 = true;
	public static bool Sound = true;
	/// <summary>
	/// Shown with inverted textures: true shows ClickTexture, false shows DefaultTexture.
	/// </summary>
	public static bool AutoFireFunctionality = true;
	public static Texture PauseTexture;
	/// <summary>
	/// DefaultTexture is captured before the menu music button may switch to ClickTexture further
	/// down, so the capture has to stay first.
	/// </summary>
	void Awake () 
	{
		if(ForTesting != null)
		{
			ForTesting.gameObject.SetActive (false);
		}
		if(Loading != null)
		{
			Loading.SetActive (false);
		}
		MusicObj = GameObject.Find ("Music");
		DefaultTexture = gameObject.GetComponent<GUITexture>().texture;
		if(MusicObj != null)
		{
			// This runs in every instance's Awake, so the music object receives one Play or Stop
			// call per button in the scene.
			if(Music1)
			{
				MusicObj.GetComponent<AudioSource>().Play ();
			}
			else
			{
				if(MenuMusicOnOffButton)
				{
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;
				}

				MusicObj.GetComponent<AudioSource>().Stop ();
			}
		}
		// Only the pause button hides the pause menu at load and records itself and its starting
		// texture in the statics.
		if(PauseUnpauseButton && PauseMenu != null)
		{
			PauseMenu.gameObject.SetActive (false);
			PauseChangeTextureResumeButtonPressed = this.gameObject;
			PauseTexture = gameObject.GetComponent<GUITexture>().texture;
		}
	}


	/// <summary>
	/// Runs in each instance's Start, so every button in the scene repeats the ad SDK
	/// initialization and fetch calls before setting its texture from the shared flags.
	/// </summary>
	void Start () 
	{	
		// Call before showing an advertisement to ensure it is fully loaded
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
			Heyzap.HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
			Heyzap.HZVideoAd.fetch();
			Heyzap.HZInterstitialAd.fetch();
		// Reasserts the texture from Music1 after Awake, so the icon matches the setting carried
		// over from the previous scene.
		if(MenuMusicOnOffButton)
		{
				if(Music1)
				{
					gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
				}
				else
				{
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;

				}

		}
		if(SoundOnOfButton)
		{
			if(Sound)
			{
				gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
			}
			else
			{
				gameObject.GetComponent<GUITexture>().texture = ClickTexture;
				
			}
			
		}
		if(AutoTargetButton)
		{
			if(!AutoFireFunctionality)
			{
				gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
			}
			else
			{
				gameObject.GetComponent<GUITexture>().texture = ClickTexture;
				
			}
			
		}		
	}
	
	/// <summary>
	/// The flag blocks are independent, so an object with several flags set runs each of them;
	/// GetMouseButton fires every frame the button is held, GetMouseButtonUp on release and
	/// GetMouseButtonDown on press.
	/// </summary>
	void Update () 
	{
		if(RetryButton)
		{
			if(Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				// Time.timeScale is global and survives the scene load, so without this a retry
				// from a paused state would start the scene frozen.
				Time.timeScale = 1;
				if(Loading !=null)
				{
					Loading.SetActive(true);
				}		
				ChangeOpacity (gameObject.GetComponent<GUITexture>());
				Application.LoadLevel (PlayerPrefs.GetString("RestartLevelName"));
			}
		}
		if(SteeringAndButtonButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				// Flips between the two textures with no other state; the texture itself is the
				// setting.
				if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
				{
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;

				}
				else
				{
					gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
				}
			}
		}
		if(GameLinkButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				// The object's name chooses which store page opens.
				if(gameObject.name == "Tank Assassin")
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tankassassin");

				}
				else
				{
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.tankgame.free");

				}
			}
		}
		if(RestartButton)
		{
			if(Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				print("INS");
				if(Loading != null)
				{
					Loading.SetActive(true);
				}		
				ChangeOpacity(gameObject.GetComponent<GUITexture>());
					// togglePause flips the scale and starts or stops the music, and the next line
					// forces 1 regardless; from a paused 0, togglePause sets 1, plays music and
					// stores false in paused.
					paused = togglePause();
					Time.timeScale = 1;
				if(MusicObj != null)
				{
					GetComponent<AudioSource>();
				}
				// Reloads the scene that is running now, by name.
				Application.LoadLevel (Application.loadedLevelName);
			}
		}

		if(PlayButton)
		{
			if(Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				PlayerPrefs.SetInt("Menu",1);
				print("PlayerPrefsValue: " + PlayerPrefs.GetInt("Menu"));
				if(Loading !=null)
				{
					Loading.SetActive(true);
				}
				ChangeOpacity (gameObject.GetComponent<GUITexture>());
				
				PlayerPrefs.SetInt("Menu",1);
				Application.LoadLevel ("Loading2");
			}

		}
		if(CloseButton)
		{
			if(Input.GetMouseButton(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				ChangeOpacity (gameObject.GetComponent<GUITexture>());
				// "Menu" goes back to 0 before quitting, matching what the back-to-menu buttons
				// write.
				PlayerPrefs.SetInt("Menu",0);
				Application.Quit ();
			}
		}


		if(RateUsButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				ChangeOpacity (gameObject.GetComponent<GUITexture>());
				
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.coasterride.free");
			}
		}
		if(ResumeButton)
		{
			// The scale is set to 1 before the check; on an object that only has ResumeButton set,
			// paused is never written and stays false, so the restore steps always run.
			if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				Time.timeScale = 1;
				if(!paused)
				{
				print("RESUME");	
					Time.timeScale = 1;		
					PauseMenu.SetActive(false);
					for(int i=0; i < GameObject_Pause_Resume.Length; i++)
					{
						GameObject_Pause_Resume[i].SetActive(true);
					}
					// Brings back the pause button, which deactivates itself when pausing.
					Resume_Pause_Button.SetActive(true);
				}
					
			}
		}

		// Only the shared flag and icon change here; the music object is not touched, and the next
		// scene's Awake applies Music1 by playing or stopping it.
		if(MenuMusicOnOffButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
				{
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;
					Music1 = false;
				}
				else
				{
					gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
					Music1 = true;
				}
			}
		}

		// Only the shared Sound flag and the icon change.
		if(SoundOnOfButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				if(gameObject.GetComponent<GUITexture>().texture == DefaultTexture)
				{
					gameObject.GetComponent<GUITexture>().texture = ClickTexture;
					Sound = false;
				}
				else
				{
					gameObject.GetComponent<GUITexture>().texture = DefaultTexture;
					Sound = true;
				}
			}
		}

		if(BackToMenuButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				if(Loading != null)
				{
					Loading.SetActive(true);
				}		
				ChangeOpacity(gameObject.GetComponent<GUITexture>());
				// "Menu" is 0 on the way back to the menu and 1 from the play button, so the
				// loading scenes can tell the two apart.
				PlayerPrefs.SetInt("Menu",0);
				Application.LoadLevel("Loading");
			}
		}


		if(PauseBackToMenu)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				ChangeOpacity(gameObject.GetComponent<GUITexture>());
				// The menu is shown with the scale at 0, so this usually sets it back to 1 and
				// restarts the music before the "Loading" scene loads.
				paused = togglePause();
				Application.LoadLevel("Loading");
			}
		}

		if(MenuSettingButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				ChangeOpacity (gameObject.GetComponent<GUITexture>());
				Application.LoadLevel("MenuSetting");
			}
		}

		if(MoreGamesButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				ChangeOpacity(gameObject.GetComponent<GUITexture>());

				Application.OpenURL("https://play.google.com/store/search?q=evraria&hl=en");
				       
			}
		}

	
		// Both branches pause the same way; only the not-paused branch first shows at most one ad,
		// trying each ad source in order and stopping at the first that is ready.
		if(PauseUnpauseButton)
		{
			if(Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{

				if(!paused)
				{
					#region Advertisementing
					if (Advertisement.IsReady())
			   		{
			   		 Advertisement.Show(); 
					}
					else if(Heyzap.HZVideoAd.IsAvailable())
					{
						Heyzap.HZVideoAd.Show();
					}
					else if(Heyzap.HZInterstitialAd.IsAvailable())
					{
						Heyzap.HZInterstitialAd.Show();
					}
					#endregion
					// Only an exact scale of 1 is set to 0; any other scale is left as it is.
					if(Time.timeScale == 1)
					{
						Time.timeScale = 0;


					}
					PauseMenu.SetActive(true);
					// In the "Tutorial" scene the HUD and this button stay visible under the pause
					// menu.
					if(Application.loadedLevelName != "Tutorial")
					{
						for(int i=0; i < GameObject_Pause_Resume.Length; i++)
						{
							GameObject_Pause_Resume[i].SetActive(false);
							
						}
						// Deactivating itself stops this script's Update until something
						// reactivates the object, as the resume block does for
						// Resume_Pause_Button.
						gameObject.SetActive(false);
					}
					
				}
				else
				{
					if(Time.timeScale == 1)
					{
						Time.timeScale = 0;
						
						
					}
					PauseMenu.SetActive(true);

					if(Application.loadedLevelName != "Tutorial")
					{
						for(int i=0; i < GameObject_Pause_Resume.Length; i++)
						{
							GameObject_Pause_Resume[i].SetActive(false);
							
						}
						gameObject.SetActive(false);
					}
				}
			}
		}

		// Progress moves up by one only when the chosen level is the next one: WhichLevel 3 with
		// LevelSelected 4 becomes 4, while 3 with LevelSelected 2 stays 3; the chain tops out at
		// 15, and a missing key reads as 0.
		if(NextLevelButton)
		{
			if(Input.GetMouseButtonUp(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
			{
				if(Loading != null)
				{
					Loading.SetActive(true);
				}		
				ChangeOpacity(gameObject.GetComponent<GUITexture>());
				print("Which_Level: " + PlayerPrefs.GetInt("WhichLevel"));
				print("Level_Selected: " + PlayerPrefs.GetInt("LevelSelected"));
				if(PlayerPrefs.GetInt("WhichLevel") == 0 && PlayerPrefs.GetInt("LevelSelected") == 1)
				{
					print("YAHHHHHHHHHHHHHHHHHHOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOOO");
					PlayerPrefs.SetInt("WhichLevel", 1);
				}
				
				else if(PlayerPrefs.GetInt("WhichLevel") == 1 && PlayerPrefs.GetInt("LevelSelected") == 2)
				{
					PlayerPrefs.SetInt("WhichLevel", 2);
				}
				
				else if(PlayerPrefs.GetInt("WhichLevel") == 2 && PlayerPrefs.GetInt("LevelSelected") == 3)
				{
					PlayerPrefs.SetInt("WhichLevel", 3);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 3 && PlayerPrefs.GetInt("LevelSelected") == 4)
				{
					PlayerPrefs.SetInt("WhichLevel", 4);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 4 && PlayerPrefs.GetInt("LevelSelected") == 5)
				{
					PlayerPrefs.SetInt("WhichLevel", 5);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 5 && PlayerPrefs.GetInt("LevelSelected") == 6)
				{
					PlayerPrefs.SetInt("WhichLevel", 6);
				}
				
				else if(PlayerPrefs.GetInt("WhichLevel") == 6 && PlayerPrefs.GetInt("LevelSelected") == 7)
				{
					PlayerPrefs.SetInt("WhichLevel", 7);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 7 && PlayerPrefs.GetInt("LevelSelected") == 8)
				{
					PlayerPrefs.SetInt("WhichLevel", 8);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 8 && PlayerPrefs.GetInt("LevelSelected") == 9)
				{
					PlayerPrefs.SetInt("WhichLevel", 9);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 9 && PlayerPrefs.GetInt("LevelSelected") == 10)
				{
					PlayerPrefs.SetInt("WhichLevel", 10);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 10 && PlayerPrefs.GetInt("LevelSelected") == 11)
				{
					PlayerPrefs.SetInt("WhichLevel", 11);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 11 && PlayerPrefs.GetInt("LevelSelected") == 12)
				{
					PlayerPrefs.SetInt("WhichLevel", 12);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 12 && PlayerPrefs.GetInt("LevelSelected") == 13)
				{
					PlayerPrefs.SetInt("WhichLevel", 13);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 13 && PlayerPrefs.GetInt("LevelSelected") == 14)
				{
					PlayerPrefs.SetInt("WhichLevel", 14);
				}
				else if(PlayerPrefs.GetInt("WhichLevel") == 14 && PlayerPrefs.GetInt("LevelSelected") == 15)
				{
					PlayerPrefs.SetInt("WhichLevel", 15);
				}
				Application.LoadLevel("SelectLevel");
				if(Loading !=null)
				{
					Loading.SetActive(true);
				}
			}
		
		}
	
	
	
	
	}//Update Closing Bracket
	/// <summary>
	/// Any positive scale counts as running, so 0.5 pauses to 0 and stops the music, while 0
	/// resumes to 1 and plays it; the return value is the new paused state.
	/// </summary>
	bool togglePause() 
	{
		if (Time.timeScale > 0.0F) 
		{
			print ("Pause");
			Time.timeScale = 0.0F;
			if(MusicObj != null)
			{
				MusicObj.GetComponent<AudioSource>().Stop();
				
			}
			return true;
		}
		else 
		{
			print ("UnPause");
			Time.timeScale = 1.0F;
			if(MusicObj != null)
			{
				MusicObj.GetComponent<AudioSource>().Play();
				
			}
			return false;
		}
	}

	/// <summary>
	/// Dims this object's own GUITexture to alpha 0.2 as press feedback, keeping its RGB.
	/// </summary>
	void ChangeOpacity(GUITexture Obj)
	{
		Color color = GetComponent<GUITexture>().color;
		color.a = 0.2f;
		GetComponent<GUITexture>().color = color;
	}
	




}
