/*
 * Drives the main menu of a single scene. Start restores saved progress and audio settings from
 * PlayerPrefs. After that, the UI button handlers swap which panel GameObject is active and write
 * choices back to PlayerPrefs. The integer menuState, set by the handlers, tells Update what the
 * Escape key should do, and Update also redraws the score and the purchase buttons every frame
 * from saved values. A garage carousel tracks the bike on display in the static field bike, and
 * purchases take their price out of the saved score.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class Menu_Manager : MonoBehaviour {
    [Header("Main Menu")]
    public GameObject MainMenu;
    /// <summary>
    /// Index of the bike shown in the garage, 1 to 3, matching Bikes[bike - 1]. Being static, it is
    /// shared by all instances and keeps its value across scene loads.
    /// </summary>
    public static int bike = 1;
    public Text scoreText;
    public GameObject Exit;

    [Header("Level Manager")]
    public GameObject LevelManager;
    /// <summary>
    /// Lock[i] covers the level unlocked by the key Level_{i+2}_Unlock, so Lock[0] pairs with level
    /// 2 and Lock[14] with level 16. Start therefore needs at least 15 entries here.
    /// </summary>
    public GameObject[] Lock;

    [Header("Music And Sound Settings")]
    public GameObject Settings;

    [Header("Garage")]
    public GameObject Garage;
    public GameObject Left;
    public GameObject Right;
    public GameObject  PurchasGreenBike;
    public GameObject PurchasYellowBike;
    public GameObject Cash_Not_Available;
    public GameObject Price_Green;
    public GameObject Price_Yellow;
    public GameObject Back_btn;

    [Header("Bikes")]
    public GameObject[] Bikes;
    /// <summary>
    /// Runs parallel to Bikes: index i holds the feature panel for the bike at Bikes[i], and the
    /// carousel handlers switch both arrays together.
    /// </summary>
    public GameObject[] BikesFeatures;

    [Header("Music And Sound")]
    public AudioClip Impact;
    /// <summary>
    /// Assigned in Start, and every click handler plays through it, so no handler that plays the
    /// click can run before Start has finished.
    /// </summary>
    private AudioSource audioBtn;
    /// <summary>
    /// Music[0] is shown while music is off and Music[1] while it is on. Sound uses the same
    /// pairing for the Sound flag.
    /// </summary>
    public GameObject[] Music;
    public GameObject[] Sound;

    [Header("Other")]
    public static float volume;
    /// <summary>
    /// Holds 0 while the main menu or exit prompt is up and 2 while a sub-panel is open. Update
    /// reads it to decide what Escape does.
    /// </summary>
    private int menuState;

    // ------------------------------------------------------------------------------------- Other ------------------------------------------------------------------------------------------------------------------

    void Start()
    {
        // Show Banner
        AdsManager.Instance.showBanner();

       // Play Or Stop Music
       soundMusicHandler();

        // Reset plays no sound, so it can run before audioBtn is fetched on the next line.
        Reset();
        audioBtn = GetComponent<AudioSource>();

        // A lock stays visible unless its key holds exactly 1. A missing key reads as 0, so on a
        // fresh install every lock from Lock[0] to Lock[14] remains shown.
        if (PlayerPrefs.GetInt("Level_2_Unlock") == 1)
        {
            Lock[0].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_3_Unlock") == 1)
        {
            Lock[1].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_4_Unlock") == 1)
        {
            Lock[2].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_5_Unlock") == 1)
        {
            Lock[3].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_6_Unlock") == 1)
        {
            Lock[4].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_7_Unlock") == 1)
        {
            Lock[5].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_8_Unlock") == 1)
        {
            Lock[6].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_9_Unlock") == 1)
        {
            Lock[7].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_10_Unlock") == 1)
        {
            Lock[8].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_11_Unlock") == 1)
        {
            Lock[9].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_12_Unlock") == 1)
        {
            Lock[10].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_13_Unlock") == 1)
        {
            Lock[11].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_14_Unlock") == 1)
        {
            Lock[12].SetActive(false);
        }

        if (PlayerPrefs.GetInt("Level_15_Unlock") == 1)
        {
            Lock[13].SetActive(false);
        }
        if (PlayerPrefs.GetInt("Level_16_Unlock") == 1)
        {
            Lock[14].SetActive(false);
        }

    }

    /// <summary>
    /// Returns to the bare main menu. It hides every other panel, bike model and feature panel, and
    /// sets timeScale back to 1 whatever value it held on entry.
    /// </summary>
    void Reset()
    {
        Time.timeScale = 1;
        MainMenu.SetActive(true);
        LevelManager.SetActive(false);
        Settings.SetActive(false);
        Garage.SetActive(false);
        Exit.SetActive(false);
        Back_btn.SetActive(false);
       
        menuState = 0;

        Bikes[0].SetActive(false);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        BikesFeatures[0].SetActive(false);
        BikesFeatures[1].SetActive(false);
        BikesFeatures[2].SetActive(false);

        Cash_Not_Available.SetActive(false);
    }

    void Update()
    {
        // Android back btn
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // On the main menu, Escape opens the exit prompt. menuState stays 0 there, so pressing
            // Escape again just keeps the prompt shown.
            if (menuState == 0)  // MenuManager
            {
                Exit.SetActive(true);
                MainMenu.SetActive(false);
            }

            // Inside any sub-panel, Escape acts like Back but without its click sound or ad call.
            if (menuState == 2) // Other
            {
                Reset();
            }
            // The music source is matched to the saved flag on every Escape press, whichever
            // branch ran above.
            if (PlayerPrefs.GetInt("Music") == 0)
            {
                GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = false;
            }
            else
            {
                GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = true;
            }

        }

        Debug.Log("Bike : " + bike);
        // Refreshed every frame, so a purchase that lowers the score shows at once.
        scoreText.text = "  : " + PlayerPrefs.GetInt("score");

        // Purchase Bikes
        if (PlayerPrefs.GetInt("Green_Purchase") == 1)
        {
            // Because this runs every frame, it overrides within a frame any SetActive(true) on
            // PurchasGreenBike made by the garage handlers once the green bike is owned.
            PurchasGreenBike.SetActive(false);
            Price_Green.SetActive(false);
        }

        else
        {
            PurchasGreenBike.SetActive(true);
            Price_Green.SetActive(true);
        }
        if (PlayerPrefs.GetInt("Yellow_Purchase") == 1)
        {
            Price_Yellow.SetActive(false);
            PurchasYellowBike.SetActive(false);
        }
        else
        {
            Price_Yellow.SetActive(true);
            PurchasYellowBike.SetActive(true);
        }
    }

    // Buttons
    public void Play()
    {
        // A volume scale of 0 keeps the click silent when Sound is 0, and 0.7 is used otherwise.
        // Every handler below repeats this opening except Sound_OFF, ExitYes and RewardedVideo.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        MainMenu.SetActive(false);
        Settings.SetActive(false);

        LevelManager.SetActive(true);
        Back_btn.SetActive(true);

        // With menuState at 2, Escape behaves like Back while the level list is open.
        menuState = 2;

        AdsManager.Instance.ShowInterstitail();
    }

    public void Settingss()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        MainMenu.SetActive(false);
        Settings.SetActive(true);

        LevelManager.SetActive(false);
        Back_btn.SetActive(false);

        // Settings counts as a sub-panel too, so Escape from here runs Reset.
        menuState = 2;

    }

    /// <summary>
    /// Opening the garage always starts on bike 1 with only the Right arrow showing, whatever bike
    /// number was saved under Bike.
    /// </summary>
    public void Garagee()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        MainMenu.SetActive(false);
        Settings.SetActive(false);
        LevelManager.SetActive(false);
        Garage.SetActive(true);

        menuState = 2;
        bike = 1;
        Right.SetActive(true);
        Left.SetActive(false);

        Bikes[0].SetActive(true);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        BikesFeatures[0].SetActive(true);
        BikesFeatures[1].SetActive(false);
        BikesFeatures[2].SetActive(false);
       
    }

    public void Back()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        
        // Back is Reset plus the click and an interstitial request, so it lands on the main menu
        // from any panel.
        Reset();

        AdsManager.Instance.ShowInterstitail();
    }

    public void Load_Level(int level)
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        // The chosen level is stored before the switch because loading a scene destroys this
        // object. Application.LoadLevel(2) loads the scene at build index 2.
        PlayerPrefs.SetInt("Level_Number", level);
        Application.LoadLevel(2);
    }

    // --------------------------------------------------------- Settings ----------------------------------------------------------------
    public void Music_On()
    {

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        Music[0].SetActive(false);
        Music[1].SetActive(true);

        PlayerPrefs.SetInt("Music", 1);
        // GameObject.Find only returns active objects, so an active object named musiconoff with
        // an AudioSource must exist in this scene. Here the source is enabled but not told to
        // Play.
        GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = true;
    }

    public void Music_OFF()
    {

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        Music[0].SetActive(true);
        Music[1].SetActive(false);

        // Saved right away, so the next Start and every Escape press apply this choice.
        PlayerPrefs.SetInt("Music", 0);

        GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = false;
    }

    public void Sound_On()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        Sound[0].SetActive(false);
        Sound[1].SetActive(true);

        PlayerPrefs.SetInt("Sound", 1);
    }

    /// <summary>
    /// Unlike the other handlers, it plays no click, so turning sound off is silent.
    /// </summary>
    public void Sound_OFF()
    {
        Sound[0].SetActive(true);
        Sound[1].SetActive(false);

        PlayerPrefs.SetInt("Sound", 0);
    }

    private void soundMusicHandler()
    {

        // GetInt returns 0 for a missing key, so on first launch both flags are set to on. The
        // marker is then stored so later launches keep the player's own choice.
        if (PlayerPrefs.GetInt("MusicInitialize") == 0)
        {
            PlayerPrefs.SetInt("Music", 1);
            PlayerPrefs.SetInt("Sound", 1);
            PlayerPrefs.SetInt("MusicInitialize", 1);
        }

        // Music
        if (PlayerPrefs.GetInt("Music") == 0)
        {
            GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = false;
            Music[0].SetActive(true);
            Music[1].SetActive(false);
        }
        else
        {
            GameObject.Find("musiconoff").GetComponent<AudioSource>().enabled = true;
            // Play is only called on this startup path. Later toggles through Music_On just enable
            // the source.
            GameObject.Find("musiconoff").GetComponent<AudioSource>().Play();
            Music[0].SetActive(false);
            Music[1].SetActive(true);
        }

        // Sound
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            Sound[0].SetActive(true);
            Sound[1].SetActive(false);
        }
        else
        {
            Sound[0].SetActive(false);
            Sound[1].SetActive(true);
        }
    }
    // -------------------------------------------------------------------- Switch Bikes in Garage ---------------------------------------------------------
    // Right
    public void RightFirst()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // From bike 2, the Right arrow hands off to RightSecond, which plays its own click and
        // moves to bike 3. From any other value it shows bike 2 with both arrows visible.
        if(bike == 2)
        {
            RightSecond();
        }
        else{

            Right.SetActive(true);
            Left.SetActive(true);

            Bikes[0].SetActive(false);
            Bikes[1].SetActive(true);
            Bikes[2].SetActive(false);

            BikesFeatures[0].SetActive(false);
            BikesFeatures[1].SetActive(true);
            BikesFeatures[2].SetActive(false);

            bike = 2;

            PurchasGreenBike.SetActive(true);

            // Back_btn appears for bike 2 only once Green_Purchase is 1.
            if (PlayerPrefs.GetInt("Green_Purchase") == 1)
            {
                Back_btn.SetActive(true);
            }
            else
            {
                Back_btn.SetActive(false);
            }
        }
        
    }

    /// <summary>
    /// Bike 3 is the last one, so the Right arrow is hidden. Back_btn then depends on
    /// Yellow_Purchase.
    /// </summary>
    public void RightSecond()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        Right.SetActive(false);
        Left.SetActive(true);

        Bikes[0].SetActive(false);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(true);

        BikesFeatures[0].SetActive(false);
        BikesFeatures[1].SetActive(false);
        BikesFeatures[2].SetActive(true);

        bike = 3;

        if (PlayerPrefs.GetInt("Yellow_Purchase") == 1)
        {
            Back_btn.SetActive(true);
        }
        else
        {
            Back_btn.SetActive(false);
        }
    }

    // Left
    public void LeftFirst()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // From bike 2, Left goes to bike 1 through LeftSecond. From any other value, such as bike
        // 3, it shows bike 2.
        if( bike == 2)
        {
            LeftSecond();
        }
        else
        {
            Right.SetActive(true);
            Left.SetActive(true);

            Bikes[0].SetActive(false);
            Bikes[1].SetActive(true);
            Bikes[2].SetActive(false);

            BikesFeatures[0].SetActive(false);
            BikesFeatures[1].SetActive(true);
            BikesFeatures[2].SetActive(false);

            bike = 2;

        }

        // This check runs after either branch, so it sets Back_btn from Green_Purchase even when
        // LeftSecond has just switched to bike 1.
        if (PlayerPrefs.GetInt("Green_Purchase") == 1)
        {
            Back_btn.SetActive(true);
        }
        else
        {
            Back_btn.SetActive(false);
        }
    }

    /// <summary>
    /// Bike 1 is the first one, so the Left arrow is hidden and Right is shown.
    /// </summary>
    public void LeftSecond()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        Right.SetActive(true);
        Left.SetActive(false);

        Bikes[0].SetActive(true);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        BikesFeatures[0].SetActive(true);
        BikesFeatures[1].SetActive(false);
        BikesFeatures[2].SetActive(false);

        bike = 1;
    }

    // Purchase
    public void Purchase_Green()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // Example: a saved score of 3500 drops to 500 and Green_Purchase becomes 1. At 2999
        // nothing is taken, and the garage and bike models give way to the Cash_Not_Available
        // panel.
        if (PlayerPrefs.GetInt("score") >= 3000)
        {
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 3000);
            PurchasGreenBike.SetActive(false);
            PlayerPrefs.SetInt("Green_Purchase", 1);
        }
        else
        {
            Garage.SetActive(false);

            Bikes[0].SetActive(false);
            Bikes[1].SetActive(false);
            Bikes[2].SetActive(false);

            Cash_Not_Available.SetActive(true);
        }

    }
    public void Purchase_Yellow()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // Same flow as Purchase_Green at a price of 5000: a score of exactly 5000 drops to 0 and
        // sets Yellow_Purchase.
        if (PlayerPrefs.GetInt("score") >= 5000)
        {
            PlayerPrefs.SetInt("score", PlayerPrefs.GetInt("score") - 5000);
            PurchasYellowBike.SetActive(false);
            PlayerPrefs.SetInt("Yellow_Purchase", 1);
        }
        else
        {
            Garage.SetActive(false);

            Bikes[0].SetActive(false);
            Bikes[1].SetActive(false);
            Bikes[2].SetActive(false);

            Cash_Not_Available.SetActive(true);
        }
    }

    // Red
    public void Red_Ok()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        // Each _Ok handler closes the garage back to the main menu and stores its bike number
        // under Bike: 1 here, 2 in Green_Ok, 3 in Yellow_Ok. The static bike field is left
        // unchanged.
        Garage.SetActive(false);
        MainMenu.SetActive(true);
        menuState = 0;

        Bikes[0].SetActive(false);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        PlayerPrefs.SetInt("Bike", 1);
    }
    public void Green_Ok()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        Garage.SetActive(false);
        MainMenu.SetActive(true);
        menuState = 0;

        Bikes[0].SetActive(false);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        PlayerPrefs.SetInt("Bike", 2);
    }
    public void Yellow_Ok()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        Garage.SetActive(false);
        MainMenu.SetActive(true);
        menuState = 0;

        Bikes[0].SetActive(false);
        Bikes[1].SetActive(false);
        Bikes[2].SetActive(false);

        PlayerPrefs.SetInt("Bike", 3);
    }

    /// <summary>
    /// Leaves the insufficient-funds panel through Reset, which also hides the garage and every
    /// bike and resets menuState to 0.
    /// </summary>
    public void Cash_Not_Available_ok()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        
        Reset();
    }
    // -------------------------------------------------------------- Quit ------------------------------------------------------------------
    public void ExitYes()
    {
        // Quits with no click sound and no change to PlayerPrefs.
        Application.Quit();
    }

    public void ExitNo()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // Back on the main menu, so Escape opens the exit prompt again.
        Exit.SetActive(false);
        MainMenu.SetActive(true);
        menuState = 0;
    }
    // ------------------------------------------------------------- RateUs --------------------------------------------------------
    public void RateUs()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }
        // Opens the hard-coded store listing address through Application.OpenURL after the click.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.bike.stunts.racing.simulator.tricky.master.game");
    }

    // Share

    public void share_thisGame()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {
            audioBtn.PlayOneShot(Impact, 0.7F);
        }

        // The shared text is a store link built from Application.identifier, the running app's
        // package name.
        string subject = "https://play.google.com/store/apps/details?id=" + Application.identifier;

        // Builds an Android ACTION_SEND intent of type text/plain, with the link as EXTRA_TEXT,
        // through Unity's Java bridge. These calls only work in an Android player.
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), subject);

        // The intent is started from Unity's current activity, so Android shows its share targets
        // on top of the game.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void RewardedVideo()
    {
        // Passes straight to AdsManager, with no click sound and no panel change.
        AdsManager.Instance.ShowRewardedVideo();
    }
}
