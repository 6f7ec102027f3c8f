/*
 * Runs one session of a level: on start it reads the saved sound and level settings, enables that
 * level's object, sets the countdown and spawns the selected bike at the level's start point. Each
 * frame the shared static timer counts down, is shown as mm:ss, and shows the failure panel once
 * it reaches zero. UI buttons call the pause, resume, restart, menu, next and rating methods,
 * which play a click, change timeScale and the audio pause, and load scenes. Progress and settings
 * live in PlayerPrefs keys shared with other scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour
{
    public Transform Player;
    public GameObject[] Bikes;
    public GameObject[] Levels;
    public int Level;
    public GameObject Paused;
    public GameObject LevelComplete;
    public GameObject LevelFailed;
    /// <summary>
    /// Set in Start, so it refers to the most recently started GameManager.
    /// </summary>
    public static GameManager instance;
  

    public AudioClip Impact;
    public AudioSource audioBtn;

    public GameObject RateUs;


    void Start()
    {
        PlayerPrefs.SetInt("ForDestroyGameObject", 1);
        // Menu_Manager.bike is read as 1-based here: a value of 1 picks Bikes[0], and 0 or a value
        // past the array's length throws.
        Player = Bikes[Menu_Manager.bike - 1].transform;

        // A missing Sound key reads as 0, so sound stays muted until it is saved as non-zero.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }

        // Time.timeScale is global and survives scene loads, so the near-zero value left by Pause
        // or the zero left by timescale is reset here.
        Time.timeScale = 1;

        instance = this;

        Paused.SetActive(false);
        LevelComplete.SetActive(false);
        LevelFailed.SetActive(false);
        RateUs.SetActive(false);

        

        // A missing key reads as 0. A value outside 0 to 9 matches no branch below, so no level is
        // enabled, no bike spawns and totalTime keeps its previous static value.
        Level = PlayerPrefs.GetInt("Level_Number");
        Debug.Log("Level : " + Level);
       
        
        // Levels 0 to 2 get 60 seconds and levels 3 to 9 get 180. Each branch enables the level
        // first, then clones the chosen bike at that level's fixed start position with no
        // rotation.
        if (Level == 0)
        {
            totalTime = 60;
            Active_Level();

            Instantiate(Player, new Vector3(-203.9625f, -17.17f, 1015.349f), Quaternion.identity);
        }
        if (Level == 1)
        {
            totalTime = 60;
            Active_Level();

            Instantiate(Player, new Vector3(-160.4194f, -17.17f, 733.1633f), Quaternion.identity);
        }
        if (Level == 2)
        {
            totalTime = 60;
            Active_Level();

            Instantiate(Player, new Vector3(-164.7f, -17.17f, 466.58f), Quaternion.identity);
        }
        if (Level == 3)
        {
            totalTime = 180;
            Active_Level();

            Instantiate(Player, new Vector3(-234.72f, 17f, 1860.52f), Quaternion.identity);
        }
        if (Level == 4)
        {
            totalTime = 180;
            Active_Level();

            Instantiate(Player, new Vector3(-178.5691f, 10.34f, 1685.754f), Quaternion.identity);

        }
        if (Level == 5)
        {
            totalTime = 180;
            Active_Level();

            Instantiate(Player, new Vector3(-306.9f, 10.34f, 2099.055f), Quaternion.identity);
        }
        if (Level == 6)
        {
            totalTime = 180;
            Active_Level();
            Instantiate(Player, new Vector3(-284.1421f, 0f, 2409f), Quaternion.identity);
        }
        if (Level == 7)
        {
            totalTime = 180;
            Active_Level();
            Instantiate(Player, new Vector3(-165.04f, 0f, 2640.7f), Quaternion.identity);
        }
        if (Level == 8)
        {
            totalTime = 180;
            Active_Level();
            Instantiate(Player, new Vector3(-178.2f, -17f, 1491.503f), Quaternion.identity);
        }
        if (Level == 9)
        {
            totalTime = 180;
            Active_Level();
            Instantiate(Player, new Vector3(-225.3f, -16.6f, 1273.49f), Quaternion.identity);
        }

      

    }
    
    /// <summary>
    /// Enables only Levels[Level] and disables the other entries from 0 to 9. For example, Level 3
    /// leaves only Levels[3] active. Levels needs at least ten elements, or this throws.
    /// </summary>
    public void Active_Level()
    {
        for (int i = 0; i <= 9; i++)
        {
            if(i == Level)
            {
                Levels[i].SetActive(true);
            }
            else
            {
                Levels[i].SetActive(false);
            }
        }

    }

    /// <summary>
    /// Static, so it is shared and also survives scene loads. Start sets it before the countdown
    /// matters.
    /// </summary>
    public static float totalTime ;

    public Text timmer;

    void Update()
    {
        // deltaTime follows timeScale, so the countdown slows with it, and it stops at zero.
        totalTime = Mathf.Max(totalTime - Time.deltaTime, 0);

        UpdateLevelTimer(totalTime);

        // Once time is up, the panel is re-enabled every frame. Nothing here stops play, and the
        // timer stays at 0.
        if(totalTime <= 0)
        {

         
           LevelFailed.SetActive(true);

        }


        // Runs at most once while NotShowEver stays 1 in PlayerPrefs. It swaps the rating panel
        // for the level-complete panel.
        if (PlayerPrefs.GetInt("Rate_Us") == 1)
        {
            if (PlayerPrefs.GetInt("NotShowEver") == 0)
            {
                RateUs.SetActive(false);
                LevelComplete.SetActive(true);
                PlayerPrefs.SetInt("NotShowEver", 1);
            }
        }

       
    }

    public void UpdateLevelTimer(float totalSeconds)
    {
        
        // Whole minutes. For example, 119.6 s gives floor(1.99) = 1.
        int minutes = Mathf.FloorToInt(totalSeconds / 60f);
        // Rounded seconds can reach 60, as with 119.6 s, where 59.6 rounds to 60.
        int seconds = Mathf.RoundToInt(totalSeconds % 60f);

        // Carries the rounded 60 into minutes, so 119.6 s shows 02:00 instead of 01:60.
        if (seconds == 60)
        {
            seconds = 0;
            minutes += 1;
        }

      

        // Pads both parts to two digits. For example, 65 s shows 01:05.
        timmer.text = minutes.ToString("00") + ":" + seconds.ToString("00");
    }

    public void Pause()
    {

        AdsManager.Instance.showUnityAdmob();


        if (PlayerPrefs.GetInt("Sound") == 0)
        {

            // Volume 0 keeps the click silent when sound is off.
            audioBtn.PlayOneShot(Impact, 0);
        }

        else
        {
            audioBtn.PlayOneShot(Impact, 0.7f);
        }

        AudioListener.pause = true;
        Paused.SetActive(true);
        // A tiny non-zero scale rather than 0. Update keeps running, but deltaTime is nearly zero,
        // so the countdown effectively halts.
        Time.timeScale = 0.00001f;
    }

    public void Resume()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {

            audioBtn.PlayOneShot(Impact, 0);
        }

        else
        {
            audioBtn.PlayOneShot(Impact, 0.7f);
        }

        // Restores the listener from the saved setting instead of always unpausing, so muted
        // players stay muted.
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            AudioListener.pause = true;
        }
        else
        {
            AudioListener.pause = false;
        }


        Paused.SetActive(false);
        Time.timeScale = 1;
    }

    public void Main_Menu()
    {
        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            
            audioBtn.PlayOneShot(Impact, 0);
        }
        else
        {

            audioBtn.PlayOneShot(Impact, 0.7f);
        }
        

        AdsManager.Instance.ShowInterstitail();

        // The listener pause is global, so it is cleared before leaving the scene.
        AudioListener.pause = false;
        // Loads the scene at build index 1.
        Application.LoadLevel(1);
    }

    public void Restart()
    {

        if (PlayerPrefs.GetInt("Sound") == 0)
        {
            audioBtn.PlayOneShot(Impact, 0);
        }

         else
        {
              audioBtn.PlayOneShot(Impact, 0.7f);
        }

        // Reloads the current scene. Start then runs again with the same Level_Number and resets
        // the timer and timeScale.
        Application.LoadLevel(Application.loadedLevel);
    }

      

    /// <summary>
    /// Writes the unlock key numbered Level + 2. For example, level 0 sets Level_2_Unlock. A Level
    /// above 14 writes nothing.
    /// </summary>
    public void NextLevel()
    {
        switch (Level)
        {
            case 0:
                {
                    PlayerPrefs.SetInt("Level_2_Unlock", 1);
                    break;
                }
            case 1:
                {
                    PlayerPrefs.SetInt("Level_3_Unlock", 1);
                    break;
                }
            case 2:
                {
                    PlayerPrefs.SetInt("Level_4_Unlock", 1);
                    break;
                }
            case 3:
                {
                    PlayerPrefs.SetInt("Level_5_Unlock", 1);
                    break;
                }
            case 4:
                {
                    PlayerPrefs.SetInt("Level_6_Unlock", 1);
                    break;
                }
            case 5:
                {
                    PlayerPrefs.SetInt("Level_7_Unlock", 1);
                    break;
                }

            case 6:
                {
                    PlayerPrefs.SetInt("Level_8_Unlock", 1);
                    break;
                }
            case 7:
                {
                    PlayerPrefs.SetInt("Level_9_Unlock", 1);
                    break;
                }
            case 8:
                {
                    PlayerPrefs.SetInt("Level_10_Unlock", 1);
                    break;
                }
            case 9:
                {
                    PlayerPrefs.SetInt("Level_11_Unlock", 1);

                    break;
                }
            case 10:
                {
                    PlayerPrefs.SetInt("Level_12_Unlock", 1);
                    break;
                }

            case 11:
                {
                    PlayerPrefs.SetInt("Level_13_Unlock", 1);
                    break;
                }

            case 12:
                {
                    PlayerPrefs.SetInt("Level_14_Unlock", 1);
                    break;
                }

            case 13:
                {
                    PlayerPrefs.SetInt("Level_15_Unlock", 1);
                    break;
                }

                case 14:
                {
                    PlayerPrefs.SetInt("Level_16_Unlock", 1);
                    break;
                }

        }
    }

    public void Next()
    {

        // Saved before loading, so a GameManager starting in the new scene reads the advanced
        // number. After the last level, 9, it starts again at level 0.
        PlayerPrefs.SetInt("Level_Number", (PlayerPrefs.GetInt("Level_Number") + 1) % 10);
        // Loads the scene at build index 2.
        Application.LoadLevel(2);
    }

    public void Rate_Us()
    {
        RateUs.SetActive(true);
        LevelComplete.SetActive(false);
        LevelFailed.SetActive(false);
        // Invoke uses scaled time, so the freeze comes 1.1 game seconds later. It calls timescale
        // by name, so that method's name must match this string.
        Invoke("timescale",1.1f);
       

    }
    public void timescale()
    {
        // A full stop of scaled time. Update still runs each frame, so the rating check in Update
        // can still swap panels.
        Time.timeScale = 0f;
    }
    public void Rate_US_Yes()
    {
        // Setting Rate_Us to 1 lets the check in Update replace the rating panel with the
        // level-complete panel on a later frame.
        PlayerPrefs.SetInt("Rate_Us", 1);
        // Opens the store page for this app's own identifier.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier + "&hl=en");
    }

    public void Later_Rate_US()
    {
        RateUs.SetActive(false);
        // Calls BodyTrigger's Level_Complete through its static instance. Rate_Us is reset to 0 so
        // the check in Update does not fire.
        BodyTrigger.instance.Level_Complete();
        PlayerPrefs.SetInt("Rate_Us", 0);
    }
    public void Never_Rate_US()
    {
        RateUs.SetActive(false);
        LevelComplete.SetActive(true);
        // If NotShowEver is still 0, Update repeats this same panel change once and then sets
        // NotShowEver.
        PlayerPrefs.SetInt("Rate_Us", 1);
    }
}
