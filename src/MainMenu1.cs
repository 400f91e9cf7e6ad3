/*
 * Draws the scene-0 menu with Unity's immediate-mode GUI as screens chosen by flags: showMain,
 * then showLevels for map choice, then showWeapons for gun choice, with isQuit laying a quit
 * dialog over them. OnGUI runs these branches each GUI pass and hands off by flipping the flags.
 * The map button's mapNum becomes the scene index passed to Application.LoadLevel. Sound choice,
 * cash, weapon unlock status and current weapon live in PlayerPrefs. Start writes the defaults and
 * Update applies muted to the AudioSource every frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class Nullable
{
    /// <summary>
    /// Lets an instance be used as a condition: a null reference converts to false and any instance
    /// to true.
    /// </summary>
    public static implicit operator bool(Nullable o)
    {
        return o != null;
    }
}

/// <summary>
/// Every Rect is built from fractions of Screen.width and Screen.height, so the layout scales with
/// resolution and needs no fixed pixel positions.
/// </summary>
public class MainMenu1   : MonoBehaviour{

    public Texture2D texMainBG, texPlay, texMoreApps, texShare,
    musicOn, musicOff, quitDB, texYes, texNo,
    transparentBG;

    public Texture2D texMapBG,
    mapRuralView, mapUrbanView, mapUrbanViewLock;
    public Texture2D texWeaponBG,
    weaponM24, weaponM24Semi, weaponM24SemiLock, weaponM24SemiUnlock,
    backBtn, texCash;

    /// <summary>
    /// Static, so its value outlives this component and carries over between scene loads.
    /// </summary>
    public static bool    isQuit = false;
    public bool    showLevels = false, showMain = true, muted;
    /// <summary>
    /// Static, like isQuit, so it keeps its value across scene loads.
    /// </summary>
    public static bool showWeapons;
    public string sound;
    /// <summary>
    /// Set to 1, 2 or 3 by the map buttons and later used directly as the scene index to load.
    /// </summary>
    public int mapNum = 0;
    public GameObject bg;

    public GUISkin guiSkin;
    public AudioClip playClickSound;
    public bool delPrefs;
    public GoogleMobileAdsDemoScript adsIns;
    public GameObject adsCall;
    public static bool isMenuAds = true;
        
    void Start(){
        // A missing Sound key reads back as empty, so a first run starts with sound enabled.
        if (PlayerPrefs.GetString("Sound") == string.Empty)
        {
            PlayerPrefs.SetString("Sound", "enabled");

        }

        // DeleteAll runs after the default above, so it wipes the Sound key too; SoundCheck then
        // matches neither value and leaves muted unchanged.
        if (delPrefs)
        {

            PlayerPrefs.DeleteAll();
        }
        SoundCheck();

        // Writes TotalCash back as its own value: a missing key reads as 0, so this leaves the key
        // stored, at 0 on a first run.
        PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash"));
        PlayerPrefs.Save();
      //  Set Weapon Status
        PlayerPrefs.SetInt("Weapon" + 2 + "Status", 1);
        PlayerPrefs.Save();
      //  Set Current Weapon
        PlayerPrefs.SetInt("CurrentWeapon", 2);
        PlayerPrefs.Save();
      //  Get Current Weapon
        PlayerPrefs.GetInt("CurrentWeapon");
        PlayerPrefs.Save();


        adsIns = new GoogleMobileAdsDemoScript();
    }

    /// <summary>
    /// The volume follows muted every frame, so any other change to it lasts one frame at most.
    /// </summary>
    void Update(){

        if (muted == false)
        {
            gameObject.GetComponent<AudioSource>().volume = 0.8f;

        }

        else if (muted == true)
        {
            gameObject.GetComponent<AudioSource>().volume = 0f;
        }
        
   
       
    }
    /// <summary>
    /// Waits one second, then polls once per frame until an ad is ready, and only then shows it.
    /// </summary>
    IEnumerator ShowAdWhenReady()
    {
        yield return new WaitForSeconds(1);
        while (!Advertisement.isReady())
            yield return null;

        Advertisement.Show();
    }

    void OnGUI()
    {
        // The menu draws only while scene 0 is loaded; in other scenes this component shows
        // nothing.
        if (Application.loadedLevel == 0)
        {
            GUI.skin = guiSkin;
            // Font size tracks the shorter screen side; see GetFontSize.
            guiSkin.customStyles[2].fontSize = GetFontSize(16);

            print("weapons " + showWeapons);

            if (showMain)
            {
                // Height is a quarter of the screen height and width 3.3 times that, so the image
                // keeps a 3.3:1 shape at any resolution.
                GUI.DrawTexture(new Rect(Screen.width * (0.45f), Screen.height * 0.04f, Screen.height * 0.25f * 3.3f, Screen.height * 0.25f), labelMain);


                if (isQuit == false)
                {

                    // Width is 2.6 times height (0.195 and 0.075 of screen width), keeping the
                    // button image's shape.
                    if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.35f, Screen.width * 0.075f * 2.6f, Screen.width * 0.075f), texPlay, guiSkin.customStyles[0]))
                    {
                        AudioSource.PlayClipAtPoint(playClickSound, transform.position);
                        showMain = false;
                        showLevels = true;
                        // The background object is hidden on the map screen and shown again by its
                        // back button.
                        bg.SetActive(false);

                    }

                    if (GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.5f, Screen.width * 0.075f * 2.6f, Screen.width * 0.075f), texShare, guiSkin.customStyles[0]))
                    {
                    }

                    if (muted == false)
                    {
                        // Muting also pauses the AudioListener, silencing all audio, and saves
                        // "muted" so SoundCheck restores it on the next run.
                        if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.071f, Screen.height * 0.07f), musicOn, guiSkin.customStyles[0]))
                        {
                            gameObject.GetComponent<AudioSource>().volume = 0;
                            muted = true;
                            AudioListener.pause = true;
                            PlayerPrefs.SetString("Sound", "muted");
                            PlayerPrefs.Save();
                        }

                    }

                    else if (muted == true && (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.07f), musicOff, guiSkin.customStyles[0])))
                    {
                        gameObject.GetComponent<AudioSource>().volume = 0.8f;

                        AudioListener.pause = false;
                        muted = false;
                        PlayerPrefs.SetString("Sound", "enabled");
                        PlayerPrefs.Save();
                    }

                    // Escape opens the quit dialog, starts the ad coroutine and mutes the menu
                    // audio; muted is set in memory only, so the saved Sound setting is untouched.
                    if (Input.GetKey(KeyCode.Escape))
                    {
                        StartCoroutine(ShowAdWhenReady());
                        isQuit = true;
                        gameObject.GetComponent<AudioSource>().volume = 0f;
                        muted = true;
                        PlayerPrefs.Save();
                    }
                }
            }



            if (showLevels)
            {
                // Full-screen map background; the three map buttons below are invisible and lie
                // over its pictures.
                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texMapBG);

               

                if (GUI.Button(new Rect(Screen.width * 0.045f, Screen.height * 0.07f, Screen.width * 0.125f, Screen.height * 0.095f), backBtn))
                {
                    showMain = true;
                    showLevels = false;
                    bg.SetActive(true);

                }

              

                // Each map button aims the camera at the selected gun, records its scene index in
                // mapNum and hides the banner before the weapon screen.
                if (GUI.Button(new Rect(Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f), "", invisible))
                {

                    Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
                    showWeapons = true;
                    showLevels = false;
                    mapNum = 1;

                    AudioSource.PlayClipAtPoint(playClickSound, transform.position);


                    adsCall.GetComponent<GoogleMobileAdsDemoScript>().HideBanner();


                }

                if (GUI.Button(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f), "", invisible))
                {

                    Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
                    showWeapons = true;
                    showLevels = false;
                    mapNum = 2;
                
                    AudioSource.PlayClipAtPoint(playClickSound, transform.position);


                    adsCall.GetComponent<GoogleMobileAdsDemoScript>().HideBanner();

                }

                if (GUI.Button(new Rect(Screen.width * 0.7f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f), "", invisible))
                {

                    Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
                    showWeapons = true;
                    showLevels = false;
                    mapNum = 3;

                    AudioSource.PlayClipAtPoint(playClickSound, transform.position);


                    adsCall.GetComponent<GoogleMobileAdsDemoScript>().HideBanner();

                }
            }


            if (showWeapons)
            {
                if (GUI.Button(new Rect(Screen.width * 0.05f , Screen.height * 0.07f, Screen.width * 0.1f, Screen.height * 0.075f), backBtn, guiSkin.customStyles[0]))
                {
                    showLevels = true;
                    showWeapons = false;
                }

                // Locked view of gun index 1: name, specs, an unlock button and a lock image drawn
                // on top.
                if (selectedGun==1 && PlayerPrefs.GetInt("Weapon2Status") == 0)
                {
                    GUI.DrawTexture(new Rect(Screen.width * 0.1f, 20, Screen.width * 0.8f,
                Screen.width * 0.25f), labelGunNames[1]);

                    GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.65f,
                    Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[1]);

                    if (GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.85f, Screen.width * 0.47f, Screen.width * 0.05f),"",unlockStyle))
                    {
                        print("here");
                        // Unlocking costs 100 cash: with 250 it stores status 1 and leaves 150;
                        // with 80 nothing changes.
                        if (PlayerPrefs.GetInt("TotalCash")>=100)
                        {
                            PlayerPrefs.SetInt("Weapon2Status", 1);
                            PlayerPrefs.Save();
                            PlayerPrefs.SetInt("TotalCash", PlayerPrefs.GetInt("TotalCash") - 100);
                            PlayerPrefs.Save();
                        }
                        
                    }

                    GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.2f), imageLocked);

                }

                // The unlocked view of gun index 1 has a start button instead of unlock.
                if (selectedGun == 1 && PlayerPrefs.GetInt("Weapon2Status") == 1)
                {

                    GUI.DrawTexture(new Rect(Screen.width * 0.1f, 20, Screen.height * 0.55f,
                Screen.width * 0.25f), labelGunNames[1]);

                    GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.55f,
                    Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[1]);

                    if (GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.7f, Screen.width * 0.47f, Screen.width * 0.05f),"",startStyle))
                    {
                        AudioSource.PlayClipAtPoint(playClickSound, transform.position);

                        // Gun index 1 is stored as weapon 2, matching the selectedGun + 1 rule
                        // used by the arrow buttons.
                        PlayerPrefs.SetInt("CurrentWeapon", 2);
                        PlayerPrefs.Save();
                        showLoadingLevels();
                        showWeapons = false;

                        adsCall.GetComponent<GoogleMobileAdsDemoScript>().HideBanner();

                        // Loads the scene whose build index equals the chosen mapNum.
                        Application.LoadLevel(mapNum);
                      
                    }
                }

                if (selectedGun == 0)
                {

                    GUI.DrawTexture(new Rect(Screen.width * 0.25f, Screen.height * 0.2f, Screen.height * 0.55f,
                Screen.width * 0.075f), labelGunNames[0]);

                    GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.55f,
                    Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[0]);

                    if (GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.7f, Screen.width * 0.47f, Screen.width * 0.05f),"",startStyle))
                    {
                        AudioSource.PlayClipAtPoint(playClickSound, transform.position);

                        // Gun index 0 is stored as weapon 1, the same selectedGun + 1 rule.
                        PlayerPrefs.SetInt("CurrentWeapon", 1);
                        PlayerPrefs.Save();
                        showLoadingLevels();
                        showWeapons = false;

                        Application.LoadLevel(mapNum);

                        adsCall.GetComponent<GoogleMobileAdsDemoScript>().HideBanner();
                    }
                }

              

                 // The left arrow steps back one gun with wrap-around: with two guns, index 0
                 // becomes -1, then 1.
                 if (GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.05f, Screen.height * 0.1f), "",leftStyle))
                 {
                     selectedGun--;

                     // Only the lower bound can be crossed here; both checks are kept to match the
                     // right arrow.
                     if (selectedGun >= GunsArray.Length)
                     {
                         selectedGun = 0;
                     }

                     else if (selectedGun < 0)
                     {
                         selectedGun = GunsArray.Length - 1;
                     }
                     Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
                     // Stored as index + 1, so the saved value runs from 1 to GunsArray.Length.
                     PlayerPrefs.SetInt("CurrentWeapon", selectedGun + 1);
                     PlayerPrefs.Save();

                 }

                 // The right arrow steps forward with wrap-around: with two guns, index 1 becomes
                 // 2, then 0.
                 if (GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.45f, Screen.width * 0.05f, Screen.height * 0.1f), "",rightStyle))
                 {
                     selectedGun++;


                     if (selectedGun >= GunsArray.Length)
                     {
                         selectedGun = 0;
                     }

                     else if (selectedGun < 0)
                     {
                         selectedGun = GunsArray.Length - 1;
                     }
                     // The camera turns to face the newly selected gun model.
                     Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
                     PlayerPrefs.SetInt("CurrentWeapon", selectedGun + 1);
                     PlayerPrefs.Save();
                 }
            }

            // Drawn after the other screens, so the dialog lies on top of anything drawn under it.
            if (isQuit == true)
            {

                GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texMainBG);

                GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.175f, Screen.width * 0.325f, Screen.height * 0.15f), quitDB);

                if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.44f, Screen.height * 0.12f), texNo, guiSkin.customStyles[0]))
                {

                    // Choosing No takes back the quit dialog's mute: the saved Sound setting
                    // decides again.
                    isQuit = false;
                    gameObject.GetComponent<AudioSource>().volume = 0.8f;

                    // SoundCheck resets muted from the saved Sound value, and Update applies it on
                    // the next frame.
                    SoundCheck();
                    PlayerPrefs.Save();
                }

                if (GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.375f, Screen.width * 0.44f, Screen.height * 0.12f), texYes, guiSkin.customStyles[0]))
                {

                    // Quits the application from the quit dialog.
                    Application.Quit();
                }
            }

            // Cash is shown on every screen except the main one, and hidden while the quit dialog
            // is open.
            if (isQuit == false && showMain==false)
            {
                GUI.DrawTexture(new Rect(Screen.width * 0.825f, Screen.height * 0.05f, Screen.width * 0.05f, Screen.height * 0.07f), texCash);

                // Read from PlayerPrefs on each GUI pass, so a purchase shows at once.
                GUI.Label(new Rect(Screen.width * 0.88f, Screen.height * 0.06f, Screen.width * 0.1f, Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash") + "", guiSkin.customStyles[2]);
            }
        }
    }
    /// <summary>
    /// Reads muted back from the saved Sound value; any other stored value leaves muted as it was.
    /// </summary>
    void SoundCheck()
    {
        if (PlayerPrefs.GetString("Sound") == "enabled")
        {
            muted = false;
        }

        else if (PlayerPrefs.GetString("Sound") == "muted")
        {
            muted = true;
        }
    }

    /// <summary>
    /// Sets the large spinner style, then starts and stops the activity indicator in turn.
    /// </summary>
    void showLoadingLevels()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        //This shows the spinner
        Handheld.StartActivityIndicator();
        //This hides it
        Handheld.StopActivityIndicator();

    }

    /// <summary>
    /// Integer division on the shorter side: at 1920x1080 with ratio 16 it gives 1080 / 16 = 67.
    /// </summary>
    private int GetFontSize(int Ratio)
    {
        return Mathf.Min(Screen.width, Screen.height) / Ratio;
    }

    public Texture labelQuit, labelMain;
    public Texture imageLocked;
    public GUIStyle imageLockedStyle;

    public Texture labelMap1, labelMap2;
    public GUIStyle unlockStyle,startStyle,invisible,leftStyle,rightStyle;

    /// <summary>
    /// Indexed by selectedGun; only entries 0 and 1 are read in OnGUI.
    /// </summary>
    public Texture[] labelGunNames, labelGunSpecs;
    public GameObject[] GunsArray;
    /// <summary>
    /// Index into GunsArray, wrapped into range by the arrow buttons.
    /// </summary>
    public int selectedGun = 0;
}
