using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts the game from the host as a player would, with the engine reset and no saved
// PlayerPrefs, and drives it with the host's commands.
public class GameTests
{
	/// <summary>
	/// This is set once, before any PlayerPrefs use, so every test reads and writes a file in the
	/// temp folder instead of PlayerPrefs.txt in the working directory.
	/// </summary>
	static GameTests () => Environment.SetEnvironmentVariable ("PLAYERPREFS_FILE", Path.Combine (Path.GetTempPath (), "bike-tests-prefs.txt"));

	/// <summary>
	/// Engine.Reset drops the cached prefs, so DeleteAll reads that file again and empties it.
	/// Menu_Manager.bike is a static that Reset does not touch, so an earlier garage walk would
	/// carry over without this line.
	/// </summary>
	public GameTests ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Menu_Manager.bike = 1;
		Host.Start ();
	}

	// What the game printed while it did that.
	static string Printed (Action action)
	{
		// The console is put back in finally, so an exception inside the action does not leave
		// later output redirected.
		var console = Console.Out;
		var printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}

	/// <summary>
	/// Host.Run catches each command's exception and prints a "cannot do" line instead, so a bad
	/// command shows up in the returned text and does not throw here.
	/// </summary>
	static string Run (params string[] commands) => Printed (() => Array.ForEach (commands, Host.Run));

	/// <summary>
	/// Unlike the constructor, this leaves the prefs file alone. Reset only drops the cached
	/// values, so the restarted game reads what the last run saved.
	/// </summary>
	static string Restart () => Printed (() => { Engine.Reset (); Host.Start (); });

	// The game scene starts in the first frame after the load, the spawned bike in the second.
	static string Level (int level) => Run ("click Menu_Manager.Load_Level " + level, "frames 2");

	/// <summary>
	/// Engine.Objects holds inactive objects too, unlike GameObject.Find, so hidden panels can be
	/// checked. First throws when no object has the name.
	/// </summary>
	static GameObject Get (string name) => Engine.Objects.First (o => o.name == name);

	/// <summary>
	/// activeSelf ignores the parents, so a child counts as shown even while its parent is hidden.
	/// </summary>
	static bool Shown (string name) => Get (name).activeSelf;

	static string TextOf (string name) => Get (name).GetComponent<Text> ().text;

	static bool MusicOn => Get ("musiconoff").GetComponent<AudioSource> ().enabled;

	// ---------------------------------------------------------------- Start and menu

	[Fact]
	public void Start_ClearsTheMusicFlagAndLoadsTheMenu_AtEveryStart ()
	{
		// Host.Start's three frames have already run Splash, which set the flag to 0 and loaded
		// the menu.
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("ForDestroyGameObject"));
		Level (0);
		Assert.Equal (1, PlayerPrefs.GetInt ("ForDestroyGameObject"));

		Restart ();
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("ForDestroyGameObject"));
		Assert.True (MusicOn);
	}

	[Fact]
	public void MenuStart_SavesMusicAndSoundOnAtFirst_ThenShowsTheSavedState ()
	{
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (Shown ("Music1") && Shown ("Sound1") && !Shown ("Music0") && !Shown ("Sound0"));
		Assert.True (Shown ("MainMenu"));
		// Given a predicate, Assert.DoesNotContain fails if any of these names is shown.
		Assert.DoesNotContain (new[] { "LevelManager", "Settings", "Garage", "Exit", "Back_btn", "Cash_Not_Available" }, Shown);

		PlayerPrefs.SetInt ("Music", 0);
		PlayerPrefs.SetInt ("Sound", 0);
		var printed = Restart ();
		Assert.Contains ("Ad requested: banner", printed);
		Assert.DoesNotContain ("musiconoff plays", printed);
		Assert.False (MusicOn);
		Assert.True (Shown ("Music0") && Shown ("Sound0") && !Shown ("Music1") && !Shown ("Sound1"));
	}

	[Fact]
	public void MenuUpdate_ShowsTheScoreAndHidesWhatIsBought ()
	{
		PlayerPrefs.SetInt ("score", 42);
		PlayerPrefs.SetInt ("Green_Purchase", 1);
		// The score is written after the menu started, so one frame is needed before Update can
		// show it.
		Run ("frames 1");
		Assert.Equal ("  : 42", TextOf ("scoreText"));
		Assert.False (Shown ("PurchasGreenBike") || Shown ("Price_Green"));
		Assert.True (Shown ("PurchasYellowBike") && Shown ("Price_Yellow"));
	}

	[Fact]
	public void BackKey_LeavesASubPanelForTheMainMenu_AndTheMainMenuForTheExitPrompt ()
	{
		// key marks the key down and runs one frame, and Engine clears keys at that frame's end,
		// so Input.GetKeyDown sees the key in that frame only.
		Run ("click Menu_Manager.Settingss", "key Escape");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Settings"));

		// Music is turned off in prefs alone, with no button press, and the music source is
		// expected to be off once the exit prompt opens.
		PlayerPrefs.SetInt ("Music", 0);
		Run ("key Escape");
		Assert.True (Shown ("Exit"));
		Assert.False (Shown ("MainMenu"));
		Assert.False (MusicOn);
	}

	[Fact]
	public void ExitPrompt_NoReturnsToTheMainMenu_YesQuits ()
	{
		Run ("key Escape", "click Menu_Manager.ExitNo");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Exit"));
		Run ("key Escape");
		Assert.True (Shown ("Exit"));

		// Quit prints its name and sets QuitRequested, which ends Host.Main's read loop.
		Assert.Contains ("Quit", Run ("click Menu_Manager.ExitYes"));
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void LevelList_OpensWithPlay_AndBackReturns_EachRequestingAnInterstitial ()
	{
		Assert.Contains ("interstitial", Run ("click Menu_Manager.Play"));
		Assert.True (Shown ("LevelManager") && Shown ("Back_btn"));
		Assert.False (Shown ("MainMenu"));

		Assert.Contains ("interstitial", Run ("click Menu_Manager.Back"));
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("LevelManager"));
	}

	[Fact]
	public void LoadLevel_SavesTheLevelAndLoadsTheGameScene ()
	{
		// The load happens at the end of the click's own frame, so loadedLevel is already 2 when
		// the click returns.
		Run ("click Menu_Manager.Load_Level 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("Level_Number"));
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Settings_SwitchMusicAndSound ()
	{
		Run ("click Menu_Manager.Settingss", "click Menu_Manager.Music_OFF");
		Assert.True (Shown ("Settings"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		Assert.False (MusicOn);
		Run ("click Menu_Manager.Music_On");
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));
		Assert.True (MusicOn);

		Run ("click Menu_Manager.Sound_OFF");
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		// The line break makes this match volume 0 exactly, so that 0.7 would fail it.
		Assert.Contains ("Impact at volume 0" + Environment.NewLine, Run ("click Menu_Manager.Sound_On"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.Contains ("Impact at volume 0.7", Run ("click Menu_Manager.Play"));
	}

	[Fact]
	public void Garage_WalksTheBikesFromTheFirst_AndOffersBackOnlyOnAnOwnedOne ()
	{
		PlayerPrefs.SetInt ("Yellow_Purchase", 1);
		// The garage opens on the first bike with only the right arrow. Menu_Manager.bike counts
		// from 1, while the object names count from 0.
		Run ("click Menu_Manager.Garagee");
		Assert.True (Shown ("Garage") && Shown ("Bikes0") && Shown ("BikesFeatures0") && Shown ("Right"));
		Assert.False (Shown ("Left"));

		Run ("click Menu_Manager.RightFirst");
		Assert.Equal (2, Menu_Manager.bike);
		Assert.True (Shown ("Bikes1") && Shown ("BikesFeatures1") && !Shown ("Bikes0"));
		Assert.False (Shown ("Back_btn"));

		Run ("click Menu_Manager.RightFirst");
		Assert.Equal (3, Menu_Manager.bike);
		Assert.True (Shown ("Bikes2") && Shown ("Back_btn"));
		Assert.False (Shown ("Right"));

		Run ("click Menu_Manager.LeftFirst");
		Assert.Equal (2, Menu_Manager.bike);
		Run ("click Menu_Manager.LeftFirst");
		Assert.Equal (1, Menu_Manager.bike);
		Assert.True (Shown ("Bikes0") && Shown ("Right"));
		Assert.False (Shown ("Left"));

		// Escape and reopening start the garage from the first bike again, so one step right gives
		// bike 2, not 3.
		Run ("click Menu_Manager.RightFirst", "key Escape", "click Menu_Manager.Garagee", "click Menu_Manager.RightFirst");
		Assert.Equal (2, Menu_Manager.bike);
		Assert.True (Shown ("Bikes1"));
	}

	[Fact]
	public void Buying_SpendsTheScoreDownToZero_AndTooLittleOpensCashNotAvailable ()
	{
		// 2999 is too little for the green bike. Nothing is spent or bought, and the garage gives
		// way to the cash panel.
		PlayerPrefs.SetInt ("score", 2999);
		Run ("click Menu_Manager.Garagee", "click Menu_Manager.Purchase_Green");
		Assert.Equal (2999, PlayerPrefs.GetInt ("score"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Green_Purchase"));
		Assert.True (Shown ("Cash_Not_Available"));
		Assert.False (Shown ("Garage"));
		Run ("click Menu_Manager.Cash_Not_Available_ok");
		Assert.True (Shown ("MainMenu"));
		Assert.False (Shown ("Cash_Not_Available"));

		PlayerPrefs.SetInt ("score", 8000);
		Run ("click Menu_Manager.Garagee", "click Menu_Manager.Purchase_Green", "click Menu_Manager.Purchase_Yellow");
		Assert.Equal (0, PlayerPrefs.GetInt ("score"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Green_Purchase"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Yellow_Purchase"));
	}

	[Fact]
	public void ChoosingABike_SavesItAndReturnsToTheMainMenu ()
	{
		foreach (var (button, bike) in new[] { ("Red_Ok", 1), ("Green_Ok", 2), ("Yellow_Ok", 3) }) {
			Run ("click Menu_Manager.Garagee", "click Menu_Manager." + button);
			Assert.Equal (bike, PlayerPrefs.GetInt ("Bike"));
			Assert.True (Shown ("MainMenu"));
			Assert.False (Shown ("Garage"));
		}
	}

	[Fact]
	public void RateAndShare_OpenTheStorePage_AndSendItsLink ()
	{
		var link = "https://play.google.com/store/apps/details?id=" + Application.identifier;
		Assert.Contains ("OpenURL " + link, Run ("click Menu_Manager.RateUs"));
		// The Android stub records each returning call on the intent and prints each void call.
		// startActivity therefore shows the intent's class followed by its recorded calls in
		// order.
		Assert.Contains ("startActivity(android.content.Intent setAction(android.content.Intent.ACTION_SEND) setType(text/plain) "
			+ "putExtra(android.content.Intent.EXTRA_TEXT, " + link + "))", Run ("click Menu_Manager.share_thisGame"));
	}

	[Fact]
	public void RewardedVideo_AsksTheAdsForOne ()
	{
		Assert.Contains ("Ad requested: rewarded video", Run ("click Menu_Manager.RewardedVideo"));
	}

	[Fact]
	public void Music_OutlivesSceneLoads_AndALaterCopyRemovesItself ()
	{
		var music = GameObject.Find ("musiconoff");
		Level (0);
		Assert.Same (music, GameObject.Find ("musiconoff"));

		// Loading the menu again builds a second music object. After one more frame, Single proves
		// only the object kept across loads is left.
		Run ("click GameManager.Main_Menu");
		Assert.False (MusicOn);
		Run ("frames 1");
		Assert.Same (music, Engine.Objects.Single (o => o.name == "musiconoff"));
		Assert.True (MusicOn);
	}

	// ---------------------------------------------------------------- Game

	[Fact]
	public void LevelStart_SpawnsTheGarageBikeInTheOneActiveLevel_WithItsTime ()
	{
		// Sound 0 is why AudioListener.pause is expected to be true below. RightFirst picks bike
		// 2, whose copy is named Bikes1(Clone) because Instantiate appends (Clone).
		PlayerPrefs.SetInt ("Sound", 0);
		Run ("click Menu_Manager.Garagee", "click Menu_Manager.RightFirst");
		Level (3);
		Assert.Equal (-234.72f, GameObject.Find ("Bikes1(Clone)").transform.position.x);
		Assert.Equal (new[] { "Level3" }, GameManager.instance.Levels.Where (l => l.activeSelf).Select (l => l.name));
		// InRange allows for the 0.02 seconds per frame that may already have run off the expected
		// 180.
		Assert.InRange (GameManager.totalTime, 179.9f, 180);
		Assert.DoesNotContain (new[] { "Paused", "LevelComplete", "LevelFailed", "RateUs" }, Shown);
		Assert.True (AudioListener.pause);

		// Restart is expected to reload from the saved Level_Number, so writing 2 here gives level
		// 2's 60 seconds.
		PlayerPrefs.SetInt ("Level_Number", 2);
		Run ("click GameManager.Restart", "frames 1");
		Assert.InRange (GameManager.totalTime, 59.9f, 60);
	}

	[Fact]
	public void Countdown_ShowsMinutesAndSeconds_AndFailsTheLevelAtZero ()
	{
		Level (0);
		// One frame takes off 0.02 and leaves 75.2, which is expected to show as one minute and
		// fifteen seconds.
		GameManager.totalTime = 75.22f;
		Run ("frames 1");
		Assert.Equal ("01:15", TextOf ("timmer"));
		// This is called directly, with no frame in between, so 119.7 is expected to show as
		// 02:00.
		GameManager.instance.UpdateLevelTimer (119.7f);
		Assert.Equal ("02:00", TextOf ("timmer"));
		Assert.False (Shown ("LevelFailed"));

		// Less than one frame's 0.02 is left, so the next frame runs the clock out.
		GameManager.totalTime = 0.01f;
		Run ("frames 1");
		Assert.True (Shown ("LevelFailed"));
	}

	[Fact]
	public void PauseAndResume_StopTimeAndAudio_ThenRestoreThemPerSound ()
	{
		Level (0);
		Assert.Contains ("Ad requested", Run ("click GameManager.Pause"));
		Assert.True (Shown ("Paused") && AudioListener.pause);
		// At this scale Time.deltaTime is 0.0000002, so frames barely move game time.
		Assert.Equal (0.00001f, Time.timeScale);

		Run ("click GameManager.Resume");
		Assert.False (Shown ("Paused") || AudioListener.pause);
		Assert.Equal (1, Time.timeScale);

		PlayerPrefs.SetInt ("Sound", 0);
		Run ("click GameManager.Pause", "click GameManager.Resume");
		Assert.True (AudioListener.pause);
	}

	[Fact]
	public void RestartReloadsTheLevel_MainMenuLoadsTheMenu ()
	{
		Level (5);
		// The coin taken before the restart is back, because the reload rebuilds the scene from
		// Host.Game.
		Run ("touch Bikes0(Clone) Coin0", "click GameManager.Restart", "frames 1");
		Assert.Equal (2, Application.loadedLevel);
		Assert.True (GameObject.Find ("Level5") && GameObject.Find ("Coin0"));

		Assert.Contains ("interstitial", Run ("click GameManager.Main_Menu"));
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void Finish_OpensTheRatePrompt_AndYesEndsOnLevelCompleteForGood ()
	{
		Level (0);
		// touch sends OnTriggerEnter both ways. BodyTrigger sees the other collider's Finish tag
		// and, while NotShowEver is still 0 after the reset, opens the rate prompt.
		Run ("touch Bikes0(Clone) Finish");
		Assert.True (Shown ("RateUs"));
		Assert.False (Shown ("LevelComplete"));

		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier + "&", Run ("click GameManager.Rate_US_Yes"));
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("RateUs"));

		// BodyTrigger shows the prompt only while NotShowEver is 0, so Yes must have saved another
		// value. After a restart the finish therefore goes straight to LevelComplete.
		Run ("click GameManager.Restart", "frames 1", "touch Bikes0(Clone) Finish");
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("RateUs"));
	}

	[Fact]
	public void RatePrompt_ComesAgainAfterLater_ButNotAfterNever ()
	{
		Level (0);
		// Later leaves NotShowEver at 0, so the prompt returns on the next finish. Never stops it,
		// as Yes does.
		Run ("touch Bikes0(Clone) Finish", "click GameManager.Later_Rate_US");
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("RateUs"));
		Run ("click GameManager.Restart", "frames 1", "touch Bikes0(Clone) Finish");
		Assert.True (Shown ("RateUs"));

		Run ("click GameManager.Never_Rate_US");
		Assert.True (Shown ("LevelComplete"));
		Run ("click GameManager.Restart", "frames 1", "touch Bikes0(Clone) Finish");
		Assert.True (Shown ("LevelComplete"));
		Assert.False (Shown ("RateUs"));
	}

	[Fact]
	public void NextLevel_UnlocksItInTheMenu_AndNextLoadsIt_OrTheFirstAfterTheLast ()
	{
		Level (0);
		Run ("click GameManager.NextLevel");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_2_Unlock"));

		Run ("click GameManager.Next", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level_Number"));
		Assert.True (Shown ("Level1"));
		Assert.False (Shown ("Level0"));

		Run ("click GameManager.Main_Menu", "frames 1");
		Assert.False (Shown ("Lock0"));
		Assert.True (Shown ("Lock1"));

		// From the last level, Next is expected to wrap to Level0. The two frames let the game
		// scene start and then its spawned bike.
		Level (9);
		Run ("click GameManager.Next", "frames 2");
		Assert.Equal (0, PlayerPrefs.GetInt ("Level_Number"));
		Assert.True (Shown ("Level0") && GameObject.Find ("Bikes0(Clone)"));
	}

	[Fact]
	public void FinishLine_OpensItsPanel_StopsTheBikeAndTime_AndSavesThePass ()
	{
		Level (0);
		// The Finish object's FinishScript gets the trigger too. The test expects it to open its
		// panel, make the bike kinematic, set timeScale to 0 and save the pass.
		Run ("touch Bikes0(Clone) Finish");
		Assert.True (GameObject.Find ("finishPanel"));
		Assert.True (GameObject.Find ("Bikes0(Clone)").GetComponent<Rigidbody> ().isKinematic);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("Level3"));
	}

	[Fact]
	public void Coins_Spin_AndAPickedOneIsCountedSavedAndShown ()
	{
		Level (0);
		var coin = GameObject.Find ("Coin0");
		// Level runs two frames after the scene is built, and the coin updates in both. The test
		// expects 2 degrees about y, to three decimal places.
		Assert.Equal (2, coin.transform.eulerAngles.y, 3);

		Run ("touch Bikes0(Clone) Coin0");
		// Destroy takes effect at the end of the touch's frame, so the implicit bool is already
		// false.
		Assert.False (coin);
		Assert.Equal (1, CoinsController.GetCoinCount ());
		Assert.Equal (1, PlayerPrefs.GetInt ("score"));
		Assert.Equal ("1", TextOf ("coinsText"));
	}

	[Fact]
	public void Flips_Pay100_200_300_WhileChained_AndALandingStartsAgain ()
	{
		Level (0);
		// Host.Turn moves at most 90 degrees a frame, so 270 is three steps that fall short of a
		// full turn. The next 90 completes the first flip.
		Run ("turn Bikes0(Clone) 270");
		Assert.Equal (0, CoinsController.GetCoinCount ());
		Run ("turn Bikes0(Clone) 90");
		Assert.Equal (100, CoinsController.GetCoinCount ());
		// Each -360 is a flip the other way. With the chain unbroken they pay 200 and then 300, so
		// 100 + 200 + 300 = 600.
		Run ("turn Bikes0(Clone) -360", "turn Bikes0(Clone) -360");
		Assert.Equal (600, CoinsController.GetCoinCount ());

		// hit sends OnCollisionEnter, which sets BikeController.lastFlip to 0 and ends the chain.
		// The next flip pays 100 again, so 600 + 100 = 700, which is also saved as the score.
		Run ("hit Bikes0(Clone) Ground", "turn Bikes0(Clone) 360");
		Assert.Equal (700, CoinsController.GetCoinCount ());
		Assert.Equal (700, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void Fuel_Spins_AndAPickedCanFillsTheTank ()
	{
		MenuScript.fuelAmount = 0.3f;
		Level (0);
		var fuel = GameObject.Find ("Fuel");
		Assert.Equal (2, fuel.transform.eulerAngles.y, 3);

		Run ("touch Bikes0(Clone) Fuel");
		Assert.Equal (1, MenuScript.fuelAmount);
		Assert.False (fuel);
	}

	[Fact]
	public void Head_FailsOnAnythingButACoin_AndTheFailPanelOpens1Point5SecondsLater ()
	{
		Level (0);
		// Hitting a coin must not fail the level. The 100 frames, 2 seconds with time unscaled,
		// would give any delayed panel time to open.
		Run ("hit Head Coin0", "frames 100");
		Assert.Equal ("", TextOf ("reasonText"));
		Assert.False (Shown ("failPanel"));

		// With time unscaled, the touch's frame plus 70 more make 1.42 seconds, before the panel
		// is due at 1.5. Ten more frames make 1.62.
		Run ("touch Head Ground", "frames 70");
		Assert.Equal ("Your Neck Broke", TextOf ("reasonText"));
		Assert.False (Shown ("failPanel"));
		Run ("frames 10");
		Assert.True (Shown ("failPanel"));
	}

	[Fact]
	public void Camera_FollowsTheFork_AndTheBackgroundFollowsTheCamera ()
	{
		Level (0);
		// The camera's y and the background's z are set here and expected to stay unchanged. The
		// background is expected to take the camera's x.
		Get ("Camera").transform.position = new Vector3 (0, 3, 0);
		Get ("Background").transform.position = new Vector3 (0, 0, 7);
		Run ("frames 1");
		var camera = Get ("Camera").transform.position;
		var background = Get ("Background").transform.position;
		Assert.Equal ((-203.9625f, 3f, 1015.349f), (camera.x, camera.y, camera.z));
		Assert.Equal ((-203.9625f, 3f, 7f), (background.x, background.y, background.z));
	}

	[Fact]
	public void Fade_BringsEveryMaterialsAlphaToTheNewValueOverTheTime ()
	{
		Level (0);
		// Host.Fade steps the fade one frame at a time and then prints the alpha of every renderer
		// under Level0.
		Assert.Contains ("Coin1 alpha 0.5", Run ("fade Level0 0.5 1"));
		Assert.Equal (0.5f, Get ("Coin0").GetComponent<MeshRenderer> ().materials[0].color.a);
	}

	[Fact]
	public void Screenshot_KeyWritesNumberedFilesAtTheChosenQuality ()
	{
		var folder = Path.Combine (Path.GetTempPath (), "bike-tests-shots");
		// Deleting the folder first keeps files from an earlier run from passing the checks.
		if (Directory.Exists (folder))
			Directory.Delete (folder, true);
		Level (0);
		var capture = Get ("CaptureScreenshot").GetComponent<CaptureScreenshot> ();
		capture.path = folder;
		capture.quality = CaptureScreenshot.SCQuality.HIGH;

		// Each key command runs one frame, so two presses should give two numbered files.
		Assert.Contains ("superSize 4", Run ("key F12", "key F12"));
		Assert.True (File.Exists (Path.Combine (folder, "Screenshot-0.png")));
		Assert.True (File.Exists (Path.Combine (folder, "Screenshot-1.png")));
	}
}
