/*
 * Draws the in-game HUD (cash, countdown clock, progress bar, fire and scope buttons) and the
 * pause and game-over screens, and moves the game through its waves. Update toggles pause on
 * Escape and works out the time left from startTime or waveStartTime plus pausedTime. When the
 * CurrentScore stored in PlayerPrefs passes the threshold for the current WavePoints value, Update
 * moves to the next wave and turns on spawn points and enemy arrays. OnGUI draws from the values
 * Update computes and from the static flags isPause and isGameOver. Awake must first reset
 * WavePoints to 1 and CurrentScore to 0, because every wave check depends on those starting
 * values. When the clock runs out, GameOver is invoked; the game-over buttons and the pause menu's
 * main-menu button add CurrentScore to TotalCash before loading a level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class GameGUI : MonoBehaviour
{
    //These are the file references for all the GUI images.
    public Texture2D cashBG;
    public Texture2D texCash;
    public Texture2D texScope;
    public Texture2D Pauselogo;
    public Texture2D timeBG;
    public Texture2D transparentBG;
    public Texture2D pauseDB;
    public Texture2D GameOverDB;
    public Texture2D texResume;
    public Texture2D texRestart;
    public Texture2D texMainMenu;
    public Texture2D texFire;
    public GameObject ActionCam;
    bool istexFire;
    /// <summary>
    /// Static, so the value survives a scene load; Start resets it to false, while isGameOver is
    /// cleared only by the game-over buttons.
    /// </summary>
    public static bool isPause = false;
    public static bool isGameOver;
    //These are references to the wave monsters.
    public GameObject wavePoint1;
    public GameObject wavePoint2;
    public GameObject wavePoint3;
    /// <summary>
    /// Every element needs components named Hit_Body and iMove plus a Collider, because the
    /// wave-change loops in Update call all three on each element.
    /// </summary>
    public GameObject[] enemyArrayWave4;
    public GameObject[] enemyArrayWave5;
    public GameObject[] enemyArrayWave6;
    private Rect rectFire;
    public GUISkin guiSkin;
    GunHanddle gunHanddle;
    /// <summary>
    /// Shared index for the wave loops in Update; it is set back to 0 before each loop.
    /// </summary>
    int loop = 0;
    //Timer

    float countDownSeconds;

    int displayMinutes;
    float displaySeconds;
    float guiTime;
    float startTime;
    float restSeconds;
    float roundedRestSeconds;
    float roundedRestSecond;
    float waveStartTime = 0;
    /// <summary>
    /// pauseStart marks when the current pause began, and pausedTime sums the paused seconds for
    /// the current wave so the countdown can add them back.
    /// </summary>
    float pauseStart;
    float pausedTime;
    public static int hitted;
    int total;
    public Texture2D progressBarEmpty;
    public Texture2D progressBarFull;
    /// <summary>
    /// Only reset to 0 here at each wave change; OnGUI clamps it to the range 0 to 1 before scaling
    /// the bar width.
    /// </summary>
    public static float progress;
    /// <summary>
    /// Fixed fractions of the screen size, read when the component is constructed.
    /// </summary>
    Vector2 pos = new Vector2(Screen.width * 0.72f, Screen.height * 0.035f);
    Vector2 size = new Vector2(Screen.width * 0.2f, Screen.height * 0.05f);
    public static bool zoomin;

    public GoogleMobileAdsDemoScript ads;
    GameObject adsCall;
    bool showAd;

    public bool buttonDown;
    public Texture backGround;
    public Texture labelPause;
    public Texture labelGameOver;
    public GUIStyle restartB;
    public GUIStyle resumeB;
    public GUIStyle mainMenuB;
    public GameObject zIN;
    public GameObject zOUT;
    void Awake()
    {
        rectFire = new Rect(Screen.width - Screen.height * 0.237f, Screen.height - Screen.height * 0.9f, Screen.height * 0.216f, Screen.height * 0.216f);

        // Must be on the same GameObject; Shoot and both zoom methods call it.
        gunHanddle = GetComponent<GunHanddle>();
        
            
            
          
        // Starts every scene at wave 1 with a score of 0. Update's wave thresholds compare against
        // exactly these keys.
        PlayerPrefs.SetInt("WavePoints", 1);
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("CurrentScore", 0);
        PlayerPrefs.Save();
        startTime = Time.time;
        countDownSeconds = 50;
        // The value "enabled" unpauses audio and "muted" pauses it; any other stored value leaves
        // AudioListener.pause as it was.
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            AudioListener.pause = false;
        }
        if (PlayerPrefs.GetString("Sound") == "muted")
        {
            AudioListener.pause = true;
        }
    }
    void Start()
    {
        
        showAd = true;
        Debug.Log("----MYNAME!!!" + gameObject.name);
        loop = 0;
        isPause = false;
        // Scales the font with the screen: on a 1920x1080 screen, 1080 / 18 = 60.
        guiSkin.customStyles[2].fontSize = GetFontSize(18);
        countDownSeconds = 50;
        progress = 0;
            // Pause and the game-over screen fetch the ad component from this object, which is
            // looked up by its name.
            adsCall = GameObject.Find("Spotlight");
            ads = new GoogleMobileAdsDemoScript();
            ads.HideBanner();
       
       
        
    }

    // Update is called once per frame
    void Update()
    {
        print("" + Time.timeScale);
        // Escape only toggles pause while the game is not over. OnGUI, not this block, sets
        // timeScale to 0 while paused.
        if (Input.GetKeyUp(KeyCode.Escape)&& !isGameOver)
        {

            isPause = !isPause;
            print(isPause);
            if (isPause)
            {
                pauseStart = Time.time;
            }
            if (!isPause)
            {
                isPause = false;
                // Adds this pause's length to the running total. For example, a pause from 12 s to
                // 20 s adds 8 s.
                pausedTime = Time.time - pauseStart + pausedTime;
                ActionCam.SetActive(true);
                Time.timeScale = 1;
            }

            

        }


        // In wave 1 the clock runs from scene start. After a wave change it runs from waveStartTime,
        // the time that wave began.
        if (PlayerPrefs.GetInt("CurrentScore") < 10 && PlayerPrefs.GetInt("WavePoints") == 1)
            guiTime = Time.time - startTime;
        else if (PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") > 1)
            guiTime = Time.time - waveStartTime;
        // pausedTime adds back the paused time. For example, 50 s countdown, 20 s elapsed and 5 s
        // paused leaves 35 s.
        restSeconds = countDownSeconds - guiTime + pausedTime;
        // Rounds up, so 34.2 s shows as 35 and the clock reads 0 only once time has fully run out.
        roundedRestSeconds = Mathf.CeilToInt(restSeconds);
        if (roundedRestSeconds > 0 && !isPause)
        {
            // For example, 75 s gives 75 % 60 = 15 seconds and 75 / 60 = 1 minute, shown as 01:15.
            displaySeconds = roundedRestSeconds % 60;
            displayMinutes = (int)(roundedRestSeconds / 60);
        }
        else if (roundedRestSeconds <= 0 && !isPause)
        {
            // GameOver runs two seconds later; until then the clock shows 00:00.
            Invoke("GameOver", 2f);
            displaySeconds = 0;
            displayMinutes = 0;
        }


        // A score above 5 in wave 1 starts wave 2. Raising WavePoints at the end of the block
        // means it runs only once, and the next threshold block takes over.
        if (PlayerPrefs.GetInt("CurrentScore") > 5 && PlayerPrefs.GetInt("WavePoints") == 1)
        {
            // The progress bar resets, waveStartTime restarts the clock for the new wave, and earlier
            // pause time is dropped because the clock no longer counts from before it.
            progress = 0;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 60;
            wavePoint2.SetActive(true);
            wavePoint1.SetActive(false);

            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // A score above 20 in wave 2 starts wave 3, with 70 seconds and only wavePoint3 active.
        if (PlayerPrefs.GetInt("CurrentScore") > 20 && PlayerPrefs.GetInt("WavePoints") == 2)
        {
            progress = 0;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 70;
            wavePoint3.SetActive(true);
            wavePoint2.SetActive(false);
            wavePoint1.SetActive(false);

            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // A score above 40 in wave 3 starts wave 4. Spawn points 1 and 2 come back, and each
        // wave-4 enemy is reactivated, has its hits reset, is set moving and gets its collider
        // back.
        if (PlayerPrefs.GetInt("CurrentScore") > 40 && PlayerPrefs.GetInt("WavePoints") == 3)
        {
            progress = 0;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 70;

            wavePoint1.SetActive(true);
            wavePoint2.SetActive(true);
            wavePoint3.SetActive(false);

            loop = 0;
            while (loop < enemyArrayWave4.Length)
            {
                enemyArrayWave4[loop].SetActive(true);

                // SendMessage on a component reaches every script on that enemy's GameObject that
                // has a method with this name, not only the named component.
                enemyArrayWave4[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave4[loop].GetComponent("iMove").SendMessage("StartMove");
                enemyArrayWave4[loop].GetComponent<Collider>().enabled = true;
                loop++;
            }
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // A score above 65 in wave 4 starts wave 5, with 80 seconds, spawn points 1 and 3, and the
        // wave-5 enemy array reset the same way.
        if (PlayerPrefs.GetInt("CurrentScore") > 65 && PlayerPrefs.GetInt("WavePoints") == 4)
        {
            progress = 0;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 80;
            wavePoint1.SetActive(true);

            wavePoint3.SetActive(true);
            wavePoint2.SetActive(false);
            loop = 0;
            while (loop < enemyArrayWave5.Length)
            {


                enemyArrayWave5[loop].SetActive(true);

                enemyArrayWave5[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave5[loop].GetComponent("iMove").SendMessage("StartMove");
                enemyArrayWave5[loop].GetComponent<Collider>().enabled = true;

                loop++;
            }
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }
        // A score above 95 in wave 5 starts wave 6, with 160 seconds and all three spawn points
        // active.
        if (PlayerPrefs.GetInt("CurrentScore") > 95 && PlayerPrefs.GetInt("WavePoints") == 5)
        {
            progress = 0;
            waveStartTime = Time.time;
            pausedTime = 0;
            countDownSeconds = 160;
            wavePoint1.SetActive(true);
            wavePoint2.SetActive(true);
            wavePoint3.SetActive(true);

            loop = 0;
            while (loop < enemyArrayWave6.Length)
            {

                enemyArrayWave6[loop].SetActive(true);
            
                enemyArrayWave6[loop].GetComponent("Hit_Body").SendMessage("ResetHits");
                enemyArrayWave6[loop].GetComponent("iMove").SendMessage("StartMove");
                enemyArrayWave6[loop].GetComponent<Collider>().enabled = true;
                // In scene index 2, the last element ends up inactive: the check runs after that
                // element's own activation, on every pass of the loop.
                if (Application.loadedLevel == 2)
                {
                    enemyArrayWave6[enemyArrayWave6.Length - 1].SetActive(false);
                }
                loop++;


            }


            // WavePoints becomes 6, which no threshold block matches, so wave 6 lasts until its
            // clock runs out.
            PlayerPrefs.SetInt("WavePoints", PlayerPrefs.GetInt("WavePoints") + 1);
            PlayerPrefs.Save();
        }

    }

    IEnumerator ShowAdWhenReady()
    {
        yield return new WaitForSeconds(1f);

        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }
    /// <summary>
    /// Records the pause start so that resuming can add the paused span to pausedTime.
    /// </summary>
    public void Pause()
    {
        // The next OnGUI pass sees isPause and sets timeScale to 0.
        isPause = true;
        pauseStart = Time.time;
        adsCall.GetComponent<GoogleMobileAdsDemoScript>().showInterstitial();
    }
    void OnGUI()
    {

        // The full bar is drawn over the empty one at a fraction of its width. For example,
        // progress 0.4 with size.x 384 px gives a fill 153.6 px wide.
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x, size.y), progressBarEmpty);
        GUI.DrawTexture(new Rect(pos.x, pos.y, size.x * Mathf.Clamp01(progress), size.y), progressBarFull);
        print(Time.timeScale);
        GUI.skin = guiSkin;
        GUI.DrawTexture(new Rect(Screen.width * .02f, Screen.height * .02f, Screen.width * 0.11f, Screen.height * 0.08f), cashBG);
        // Reads the score straight from PlayerPrefs on every GUI pass, so it shows changes made
        // elsewhere at once.
        GUI.Label(new Rect(Screen.width * .038f, Screen.height * 0.035f, Screen.width * 0.08f, Screen.height * 0.05f), "$ " + PlayerPrefs.GetInt("CurrentScore"), guiSkin.customStyles[2]);
        GUI.DrawTexture(new Rect(Screen.width * .02f, Screen.height * 0.13f, Screen.width * 0.11f, Screen.height * 0.08f), cashBG);
        // Pads both numbers to two digits, so 1 minute and 5 seconds shows as 01:05.
        GUI.Label(new Rect(Screen.width * .038f, Screen.height * 0.12f, Screen.width * 0.12f, Screen.height * 0.1f), string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds), guiSkin.customStyles[2]);
        if ((!isPause) && !isGameOver)
        {
           
            if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.78f, Screen.width * 0.15f, Screen.height * 0.15f), texScope, guiSkin.customStyles[0]))
            {

            }
            // RepeatButton returns true on every GUI pass while it is held, so Shoot is called
            // again and again for as long as it is pressed.
            if (GUI.RepeatButton(new Rect(Screen.width * .85f, Screen.height * 0.78f, Screen.width * 0.15f, Screen.height * .15f), texFire, guiSkin.customStyles[0]))
            {
                gunHanddle.Shoot();
            }

        }

        // timeScale is forced to 0 at the start of every GUI pass while paused; each button below
        // clears isPause and sets it back to 1.
        if (isPause)
        {
            Time.timeScale = 0;
            // The action camera is off while paused; the Resume button and resuming with Escape
            // turn it back on.
            ActionCam.SetActive(false);
            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), backGround);
            GUI.DrawTexture(new Rect(Screen.width * 0.574f, Screen.height * 0.175f, Screen.width * 0.256f, Screen.width * 0.114f), labelPause);


            // Buttons are 2.6 times as wide as they are tall; on a 1080-pixel-high screen that is
            // 129.6 px by about 337 px. Resume adds to pausedTime the same way resuming with
            // Escape does.
            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.45f, Screen.height * 0.12f * 2.6f, Screen.height * 0.12f), "", resumeB))
            {
                isPause = false;
                ActionCam.SetActive(true);
                Time.timeScale = 1;
                pausedTime = Time.time - pauseStart + pausedTime;
            }

            // Reloads the current scene without adding this round's score to TotalCash.
            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.575f, Screen.height * 0.12f * 2.6f, Screen.height * 0.12f), "", restartB))
            {
                isPause = false;
                Time.timeScale = 1;
                Application.LoadLevel(Application.loadedLevel);
            }

            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.7f, Screen.height * 0.12f * 2.6f, Screen.height * 0.12f), "", mainMenuB))
            {
                isPause = false;
                MainMenu1.showWeapons = false;
                // Adds this round's score to the stored total before going to scene 0.
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
                Time.timeScale = 1;
                Application.LoadLevel(0);

            }
        }

        if (isGameOver)
        {

            GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), backGround);
            GUI.DrawTexture(new Rect(Screen.width * 0.474f, Screen.height * 0.175f, Screen.width * 0.05f * 8, Screen.width * 0.054f), labelGameOver);

            // isGameOver has to be cleared here, because the static flag keeps its value across
            // the reload. The score is added to TotalCash first.
            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.475f, Screen.width * 0.09f * 2.6f, Screen.width * 0.09f), "", restartB))
            {
                isGameOver = false;
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
                Application.LoadLevel(Application.loadedLevel);
                MainMenu1.showWeapons = false;
            }

            if (GUI.Button(new Rect(Screen.width * 0.59f, Screen.height * 0.7f, Screen.width * 0.09f * 2.6f, Screen.width * 0.09f), "", mainMenuB))
            {
                isGameOver = false;
                PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("CurrentScore") + PlayerPrefs.GetInt("TotalCash"));
                PlayerPrefs.Save();
                Application.LoadLevel(0);
               

                MainMenu1.showWeapons = false;
            }
            // showAd makes the interstitial appear once per game over, not on every GUI pass;
            // Start sets it back to true.
            if (showAd)
            {
                adsCall.GetComponent<GoogleMobileAdsDemoScript>().showInterstitial();
                showAd = false;
            }
        }
        print("showAd"+showAd);
    }
    void ShowAdFalse()
    {

    }
    /// <summary>
    /// Called only by name through Invoke in Update, so renaming this method stops the game from
    /// ever ending.
    /// </summary>
    void GameOver()
    {
        isGameOver = true;
    }
    /// <summary>
    /// Divides the smaller screen side by Ratio using integer division, so the result is rounded
    /// down.
    /// </summary>
    int GetFontSize(int Ratio)
    {
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }

    /// <summary>
    /// Acts only when the field of view is above 59. It swaps which of the zIN and zOUT objects is
    /// shown and calls gunHanddle.Zoom.
    /// </summary>
    public void Zoom()
    {
        if (Camera.main.fieldOfView > 59f)
        {
            zIN.SetActive(false);
            zOUT.SetActive(true);
            Debug.Log("Im Zoomin");
            gunHanddle.Zoom();
        }
    }
    /// <summary>
    /// Acts only when the field of view is below 31. It calls the same gunHanddle.Zoom as Zoom
    /// does, and between 31 and 59 neither method does anything.
    /// </summary>
    public void ZoomOut()
    {
        if (Camera.main.fieldOfView < 31f)
        {
            zIN.SetActive(true);
            zOUT.SetActive(false);
            Debug.Log("Im Zoomin");
            gunHanddle.Zoom();
        }
    }
}
