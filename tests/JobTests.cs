// One short test a job of ../shared/jobs.md, played through the host's objects and commands, then the
// rules that the jobs rest on. The engine's state is static: each test starts a new run.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so every test gets a fresh Host, whose constructor
/// calls Player.NewRun; the tests run one at a time because that state is static.
/// </summary>
public class JobTests
{
	readonly Host host;

	public JobTests()
	{
		// NewRun does not clear these static flags, so each test sets them again before the first
		// frame lets the scripts read them.
		MenuButtons.Music1 = MenuButtons.Sound = MenuButtons.AutoFireFunctionality = true;
		host = new Host();
	}

	void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			host.Command(command);
		}
	}

	bool Shown(string name)
	{
		return host.objects[name].activeInHierarchy;
	}

	GUITexture Button(string name)
	{
		return host.objects[name].GetComponent<GUITexture>();
	}

	bool MusicPlays()
	{
		return host.objects["Music"].GetComponent<AudioSource>().isPlaying;
	}

	int Printed(string line)
	{
		// Counts exact matches among the lines printed since this test's NewRun.
		return Player.printed.Count(printed => printed == line);
	}

	[Fact]
	public void LoadingScreenSetsTimeScaleAndLoadsMenuAfterNineSeconds()
	{
		// Set after the Host is made, because NewRun resets the scale to 1. The clock reads the
		// scale before any script wakes, so the first frame adds nothing. Once the scale is back
		// to 1, wait 8.8 leaves the clock near 8.75 s, and 0.3 more brings it near 9.05 s, on
		// either side of nine.
		Time.timeScale = 0;
		Play("wait 8.8");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Printed("LoadLevel: Menu"));
		Play("wait 0.3");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void SplashAdShowsStartAppAdThenLoadsLevelAfterTwoSeconds()
	{
		// The two waits total 1.9 s and 2.1 s, so they fall on either side of the two-second level
		// load.
		Play("wait 1.9");
		Assert.Equal(1, Printed("StartApp: ad shown"));
		Assert.Equal("", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("Level", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingAdsShowTheTopBannerAndTheInterstitialOnce()
	{
		Play("wait 1");
		// These are exact counts: the banner stub prints only on its first Show, and the
		// interstitial prints only while it is loaded.
		Assert.Equal(1, Printed("Google Mobile Ads: banner shown at the Top"));
		Assert.Equal(1, Printed("Google Mobile Ads: interstitial shown"));
	}

	[Fact]
	public void PlayButtonSetsMenuShowsLoadingFadesAndLoadsLoading2()
	{
		Play("click Play");
		Assert.Equal(1, PlayerPrefs.GetInt("Menu"));
		Assert.True(Shown("Loading"));
		// The stub's GUITexture starts at alpha 0.5, so 0.2 shows that the pressed button was
		// faded.
		Assert.Equal(0.2f, Button("Play").color.a);
		Assert.Equal("Loading2", Application.loadedLevelName);
	}

	[Fact]
	public void CloseButtonFadesClearsMenuAndQuits()
	{
		// Set here because NewRun empties PlayerPrefs; the click must bring the value back to 0.
		PlayerPrefs.SetInt("Menu", 1);
		Play("click Close");
		Assert.Equal(0.2f, Button("Close").color.a);
		Assert.Equal(0, PlayerPrefs.GetInt("Menu"));
		Assert.True(Player.quitting);
	}

	[Fact]
	public void SceneButtonsLoadMenuSettingsAndTheRestartLevel()
	{
		PlayerPrefs.SetInt("Menu", 1);
		Play("click BackToMenu");
		Assert.Equal(0, PlayerPrefs.GetInt("Menu"));
		Assert.Equal("Loading", Application.loadedLevelName);
		Play("click MenuSetting");
		Assert.Equal("MenuSetting", Application.loadedLevelName);
		PlayerPrefs.SetString("RestartLevelName", "Level3");
		// The game is paused before Retry, so the test can see Retry restore the scale as well as
		// load the saved restart level.
		Time.timeScale = 0;
		Play("click Retry");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void StoreLinksOpenTheirPages()
	{
		// The host splits each command at its first space only, so the two names with spaces reach
		// their buttons whole.
		Play("click RateUs", "click MoreGames", "click Tank Assassin", "click Tank Game");
		Assert.Equal(new[]
		{
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.coasterride.free",
			"OpenURL: https://play.google.com/store/search?q=evraria&hl=en",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.tankassassin",
			"OpenURL: https://play.google.com/store/apps/details?id=com.example.tankgame.free"
		}, Player.printed.Where(line => line.StartsWith("OpenURL")));
	}

	[Fact]
	public void SettingsTogglesSwapTexturesAndFlags()
	{
		// Music1 and Sound start true from the constructor, so one click of each turns it off.
		Play("click MenuMusic", "click Sound", "click Steering");
		Assert.False(MenuButtons.Music1);
		Assert.False(MenuButtons.Sound);
		Assert.Equal("Click", Button("MenuMusic").texture.name);
		Assert.Equal("Click", Button("Sound").texture.name);
		Assert.Equal("Click", Button("Steering").texture.name);
		Assert.Equal("Click", Button("AutoTarget").texture.name);
		Assert.True(MusicPlays());
		// A second click turns Music1 back on and restores the button's own texture.
		Play("click MenuMusic");
		Assert.True(MenuButtons.Music1);
		Assert.Equal("MenuMusic", Button("MenuMusic").texture.name);
		// A press held over two frames swaps the steering button once, on release.
		Input.mousePosition = Button("Steering").pixelInset.center;
		Player.mouseButton = true;
		Player.Frame(Host.FrameTime);
		Player.Frame(Host.FrameTime);
		Player.mouseButton = false;
		Player.Frame(Host.FrameTime);
		Assert.Equal("Steering", Button("Steering").texture.name);
	}

	[Fact]
	public void PauseResumeRestartAndPauseBackToMenu()
	{
		// The three-second wait runs the scripts' first frames and gets past the splash ad's level
		// load at two seconds before the pause.
		Play("wait 3", "click Pause");
		Assert.Equal(1, Printed("Unity Ads: video ad shown"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("Pause Menu"));
		Assert.False(Shown("HUD") || Shown("Pause"));
		// Resume still works at time scale 0, because the stub's frames send Update whatever the
		// scale is; only the clock stops.
		Play("click Resume");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("Pause Menu"));
		Assert.True(Shown("HUD") && Shown("Pause"));
		Play("click Restart");
		Assert.False(MusicPlays());
		Assert.Equal(1, Time.timeScale);
		// There are two: one from the splash ad during the first wait and one from Restart.
		Assert.Equal(2, Printed("LoadLevel: Level"));
		Play("click Pause", "click PauseBackToMenu");
		Assert.True(MusicPlays());
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void NextLevelMovesWhichLevelUpToTheSelectedOne()
	{
		// The selected level is one above the current one, so WhichLevel moves up to it; compare
		// the later test that uses 3 and 6.
		PlayerPrefs.SetInt("WhichLevel", 14);
		PlayerPrefs.SetInt("LevelSelected", 15);
		Play("click NextLevel");
		Assert.Equal(15, PlayerPrefs.GetInt("WhichLevel"));
		Assert.Equal("SelectLevel", Application.loadedLevelName);
	}

	[Fact]
	public void RideControlsToggleOnTouch()
	{
		Play("touch Rain", "touch DayAndNight", "touch Snow", "touch RideMusic", "touch Camera");
		// Each toggle flips its object from where it started: rain and snow start hidden, and the
		// light and the music start shown.
		Assert.True(Shown("Rainfall") && Shown("Snowfall"));
		Assert.False(Shown("Directional Light") || Shown("Music"));
		// The camera button moves the camera from -0.92 to 1.16, and a second touch moves it back.
		Assert.Equal(1.16f, host.objects["Main Camera"].transform.localPosition.y);
		Play("touch Rain", "touch Camera");
		Assert.False(Shown("Rainfall"));
		Assert.Equal("Rain", Button("Rain").texture.name);
		Assert.Equal(-0.92f, host.objects["Main Camera"].transform.localPosition.y);
	}

	[Fact]
	public void CoasterTrainsPlayTheirClips()
	{
		Animation train1 = host.objects["achterbahn_zug1"].GetComponent<Animation>();
		Animation train2 = host.objects["achterbahn_zug2"].GetComponent<Animation>();
		Play("wait 0.1");
		// At 0.1 s both trains are within their clips' spans; by 4.6 s train2's 3-second init1 has
		// run out and train2 plays fahren_loop.
		Assert.True(train1.IsPlaying("fahren_loop") && train2.IsPlaying("init1"));
		Play("wait 4.5");
		Assert.True(train1.IsPlaying("fahren_loop") && train2.IsPlaying("fahren_loop"));
	}

	[Fact]
	public void RiderPlaysItsAnimatorState()
	{
		Play("wait 0.1");
		Assert.Equal("Take 001", host.objects["Boy"].GetComponent<Animator>().state);
	}

	[Fact]
	public void TextSizeFollowsScreenWidth()
	{
		Play("wait 0.1");
		// With the stub's width of 600 this is 18 * 600 / 300 = 36.
		Assert.Equal(18 * Screen.width / 300, host.objects["Text"].GetComponent<GUIText>().fontSize);
	}

	[Fact]
	public void PauseShowsUnityAdsThenHeyzapVideoThenHeyzapInterstitialThenNone()
	{
		// The pause menu's buttons start when it is first shown, and their Start makes Unity Ads ready again.
		Play(Enumerable.Repeat(new[] { "click Pause", "click Resume" }, 5).SelectMany(pair => pair).ToArray());
		// Five pauses give four ad lines: two from Unity Ads, then one Heyzap video and one Heyzap
		// interstitial; the fifth pause shows nothing.
		Assert.Equal(new[] { "Unity Ads: video ad shown", "Unity Ads: video ad shown", "Heyzap: video ad shown", "Heyzap: interstitial ad shown" },
			Player.printed.Where(line => line.StartsWith("Unity Ads") || line.StartsWith("Heyzap")));
	}

	[Fact]
	public void PauseInTutorialLeavesHudAndPauseButtonShown()
	{
		// Sets the level name to Tutorial without a click; in that level the pause leaves the HUD
		// and the pause button shown.
		Application.LoadLevel("Tutorial");
		Play("click Pause");
		Assert.True(Shown("Pause Menu") && Shown("HUD") && Shown("Pause"));
	}

	[Fact]
	public void NextLevelKeepsWhichLevelWhenAnotherIsSelected()
	{
		// Here the selected level is three above the current one, so WhichLevel stays at 3.
		PlayerPrefs.SetInt("WhichLevel", 3);
		PlayerPrefs.SetInt("LevelSelected", 6);
		Play("click NextLevel");
		Assert.Equal(3, PlayerPrefs.GetInt("WhichLevel"));
	}

	[Fact]
	public void MusicOffStopsTheMusicWhenButtonsWake()
	{
		// Set after the constructor but before the first frame, so the buttons read it as they
		// wake; the music is started by hand so the test can see the buttons stop it.
		MenuButtons.Music1 = false;
		host.objects["Music"].GetComponent<AudioSource>().Play();
		Play("wait 0.1");
		Assert.False(MusicPlays());
		Assert.Equal("Click", Button("MenuMusic").texture.name);
		Assert.Equal("Play", Button("Play").texture.name);
	}
}
