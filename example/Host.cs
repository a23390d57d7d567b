// The console host: it does the Unity player's part for the scripts in src/ on the stand-in engine in
// stubs/. It makes the objects that the scenes would hold, sets their public fields as the Inspector
// would, and runs frames and the player's commands read from standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public class Host
{
	/// <summary>
	/// Seconds each simulated frame advances, before Time.timeScale applies; wait 1 therefore runs
	/// about twenty frames, and a click, which takes two frames, moves the clock on by 0.1 s.
	/// </summary>
	public const float FrameTime = 0.05f;
	/// <summary>
	/// Every object the host makes, keyed by name, for commands and tests to look up; a later
	/// object of the same name replaces the earlier entry here, though Player.objects still holds
	/// both.
	/// </summary>
	public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
	/// <summary>
	/// One texture shared by every button as its ClickTexture; a swapped button is told apart by
	/// this texture's name, Click.
	/// </summary>
	readonly Texture click = new Texture { name = "Click" };
	/// <summary>
	/// Assigned in the constructor before the first Menu call, because Menu copies them into each
	/// MenuButtons; a Menu call made any earlier would copy nulls.
	/// </summary>
	readonly GameObject loading, pauseMenu, hud;

	public static void Main()
	{
		Host host = new Host();
		string line;
		// Quitting is checked before each read, so once a command ends in Application.Quit no
		// further line is read; end of input also ends the loop.
		while (!Player.quitting && (line = Console.ReadLine()) != null)
		{
			host.Command(line);
		}
	}

	public Host()
	{
		// This call has to come first: NewRun clears Player.objects and the other static lists,
		// and each GameObject registers itself there when it is created, so objects made before it
		// would be dropped from the frames.
		Player.NewRun();
		GameObject music = Add("Music", null);
		music.AddComponent<AudioSource>();
		Add("Loading Screen", null).AddComponent<LoadingScript>();
		Add("Loading Ads", null).AddComponent<LoadingAdds>();
		Add("Splash Ad", null).AddComponent<StartAppAds>();
		// These three are made before the first Menu call, for the reason given on the fields.
		loading = Add("Loading", null);
		hud = Add("HUD", null);
		pauseMenu = Add("Pause Menu", null);
		Menu("Play", null).PlayButton = true;
		Menu("Close", null).CloseButton = true;
		Menu("Retry", null).RetryButton = true;
		Menu("Restart", null).RestartButton = true;
		Menu("BackToMenu", null).BackToMenuButton = true;
		Menu("MenuSetting", null).MenuSettingButton = true;
		Menu("RateUs", null).RateUsButton = true;
		Menu("MoreGames", null).MoreGamesButton = true;
		Menu("Tank Assassin", null).GameLinkButton = true;
		Menu("Tank Game", null).GameLinkButton = true;
		Menu("MenuMusic", null).MenuMusicOnOffButton = true;
		Menu("Sound", null).SoundOnOfButton = true;
		Menu("Steering", null).SteeringAndButtonButton = true;
		Menu("AutoTarget", null).AutoTargetButton = true;
		Menu("NextLevel", null).NextLevelButton = true;
		// Resume and PauseBackToMenu are children of the pause menu, so they are shown, and get
		// messages, only while it is shown; Resume is linked to the pause button's object.
		MenuButtons pause = Menu("Pause", null);
		pause.PauseUnpauseButton = true;
		MenuButtons resume = Menu("Resume", pauseMenu);
		resume.ResumeButton = true;
		resume.Resume_Pause_Button = pause.gameObject;
		Menu("PauseBackToMenu", pauseMenu).PauseBackToMenu = true;
		// Rain and snow start hidden and the camera starts at y -0.92; the ride buttons toggle
		// these, and the tests expect the camera to move to 1.16 and back.
		GameObject rain = Add("Rainfall", null), snow = Add("Snowfall", null), light = Add("Directional Light", null), camera = Add("Main Camera", null);
		rain.SetActive(false);
		snow.SetActive(false);
		camera.transform.localPosition = new Vector3(0, -0.92f, 0);
		// Each of the five names makes one RollerCoasterFuntion with only the flag that matches
		// its name set, and all five share the same scene objects.
		foreach (string name in new[] { "Rain", "DayAndNight", "Snow", "RideMusic", "Camera" })
		{
			RollerCoasterFuntion button = Button<RollerCoasterFuntion>(name, null);
			button.RainButton = name == "Rain";
			button.DayAndNeightButton = name == "DayAndNight";
			button.SnowButton = name == "Snow";
			button.MusicButton = name == "RideMusic";
			button.CameraButton = name == "Camera";
			button.ClickTexture = click;
			button.Rain = rain;
			button.Snow = snow;
			button.DirectionLight = light;
			button.Music = music;
			button.CameraObj = camera;
		}
		GameObject ride = Add("Ride", null);
		foreach (string train in new[] { "achterbahn_zug1", "achterbahn_zug2" })
		{
			// Each train gets both clips; a clip's length sets how long IsPlaying stays true after
			// Play, 3 s for init1 and 4 s for fahren_loop.
			Animation animation = Add(train, ride).AddComponent<Animation>();
			animation.AddClip(new AnimationClip { length = 3 }, "init1");
			animation.AddClip(new AnimationClip { length = 4 }, "fahren_loop");
		}
		ride.AddComponent<RideAchterbahn>();
		GameObject boy = Add("Boy", null);
		boy.AddComponent<Animator>();
		boy.AddComponent<BoyAnimPlay>();
		GameObject text = Add("Text", null);
		text.AddComponent<GUIText>();
		text.AddComponent<GUITextSize>();
	}

	/// <summary>
	/// Registers the object by name, replacing any entry of the same name, and parents it; with a
	/// null parent it sits at the root, where only its own active flag decides whether it is shown.
	/// </summary>
	GameObject Add(string name, GameObject parent)
	{
		GameObject gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		objects[name] = gameObject;
		return gameObject;
	}

	// A button: a blank texture of its own name in a screen rectangle of its own, in a row.
	T Button<T>(string name, GameObject parent) where T : Component, new()
	{
		GUITexture texture = Add(name, parent).AddComponent<GUITexture>();
		texture.texture = new Texture { name = name };
		// The x comes from the object count after this Add, so each button sits 50 pixels right of
		// the previous one, 40 wide with a 10-pixel gap; Play is the eighth object, so it spans x
		// 400 to 440 and a click lands at (420, 20).
		texture.pixelInset = new Rect(objects.Count * 50, 0, 40, 40);
		// The script is added after the GUITexture, so its GetComponent<GUITexture> finds this
		// one.
		return texture.gameObject.AddComponent<T>();
	}

	MenuButtons Menu(string name, GameObject parent)
	{
		MenuButtons button = Button<MenuButtons>(name, parent);
		button.ClickTexture = click;
		button.Loading = loading;
		button.PauseMenu = pauseMenu;
		button.GameObject_Pause_Resume = new[] { hud };
		return button;
	}

	public void Command(string line)
	{
		// Splits at the first space only, so names with spaces such as Tank Assassin stay whole; a
		// line with no space gives a single word.
		string[] words = line.Trim().Split(' ', 2);
		// Null when there is no second word, when no object has that name, or when the object has
		// no GUITexture.
		GUITexture button = words.Length > 1 && objects.ContainsKey(words[1]) ? objects[words[1]].GetComponent<GUITexture>() : null;
		float seconds;
		// Parsed with the invariant culture so 0.3 reads the same in any locale; a wait whose
		// number fails to parse falls through to the unknown-command message.
		if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
		{
			// Runs frames until the accumulated time reaches the request, so wait 0.3 runs about
			// six frames, and a wait of zero or less runs none.
			for (float waited = 0; waited < seconds; waited += FrameTime)
			{
				Player.Frame(FrameTime);
			}
		}
		else if (words[0] == "show")
		{
			Show();
		}
		else if ((words[0] == "click" || words[0] == "touch") && button == null)
		{
			Console.WriteLine("no button named " + (words.Length > 1 ? words[1] : ""));
		}
		else if (words[0] == "click")
		{
			// A click is a press frame followed by a release frame, so scripts see
			// GetMouseButtonDown on the first and GetMouseButtonUp on the second; the pointer
			// stays at the button's centre afterwards.
			Input.mousePosition = button.pixelInset.center;
			Player.mouseButton = true;
			Player.Frame(FrameTime);
			Player.mouseButton = false;
			Player.Frame(FrameTime);
		}
		else if (words[0] == "touch")
		{
			// A touch is one frame with a single Began touch at the button's centre, and the
			// touches are cleared again after that frame.
			Input.touches = new[] { new Touch { position = button.pixelInset.center, phase = TouchPhase.Began } };
			Player.Frame(FrameTime);
			Input.touches = new Touch[0];
		}
		else
		{
			Console.WriteLine("unknown command: " + line + " (click NAME, touch NAME, wait SECONDS, show)");
		}
	}

	void Show()
	{
		Console.WriteLine("level " + Application.loadedLevelName + ", time scale " + Time.timeScale);
		// Walks Player.objects, so the listing has every object made in this run, in creation
		// order, including same-named ones that the dictionary replaced.
		foreach (GameObject gameObject in Player.objects)
		{
			string line = gameObject.name + ": " + (gameObject.activeInHierarchy ? "shown" : "hidden");
			GUITexture texture = gameObject.GetComponent<GUITexture>();
			if (texture != null)
			{
				line += ", texture " + texture.texture.name + ", alpha " + texture.color.a;
			}
			// A position is printed only when it differs from zero.
			if (!gameObject.transform.localPosition.Equals(new Vector3()))
			{
				line += ", position " + gameObject.transform.localPosition;
			}
			foreach (string clip in new[] { "init1", "fahren_loop" })
			{
				// The null-conditional comparison skips objects that have no Animation.
				if (gameObject.GetComponent<Animation>()?.IsPlaying(clip) == true)
				{
					line += ", playing " + clip;
				}
			}
			if (gameObject.GetComponent<Animator>() != null)
			{
				line += ", state " + gameObject.GetComponent<Animator>().state;
			}
			if (gameObject.GetComponent<GUIText>() != null)
			{
				line += ", font size " + gameObject.GetComponent<GUIText>().fontSize;
			}
			if (gameObject.GetComponent<AudioSource>() != null)
			{
				line += gameObject.GetComponent<AudioSource>().isPlaying ? ", playing music" : ", music stopped";
			}
			Console.WriteLine(line);
		}
	}
}
