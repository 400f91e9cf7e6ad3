using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenu : MonoBehaviour {
	
	public Texture2D texMainBG, texPlay, texMoreApps, texShare, musicOn, musicOff, quitDB, texYes, texNo,transparentBG;
	
	public Texture2D texMapBG,mapRuralView,mapUrbanView,mapUrbanViewLock;
	
	public Texture2D texWeaponBG,weaponM24,weaponM24Semi,weaponM24SemiLock,weaponM24SemiUnlock,backBtn;
	
	public Texture2D texCash;
	
	public static bool isQuit;

	public bool showMain = true;
	public bool showLevels;
	public static bool showWeapons;
	public bool muted;

	public string sound;
	
	public int mapNum;
	
	public static bool isMenuAds=true;

	public GameObject bg;
	
	public GUISkin guiSkin;
	
	public AudioClip playClickSound;
	
	public bool delPrefs;
	
	public Texture labelQuit;
	
	public Texture labelMain,imageLocked;

	public GUIStyle imageLockedStyle;

	public Texture labelMap1;

	public Texture labelMap2;
	public GUIStyle unlockStyle,startStyle,invisible,leftStyle,rightStyle;
	
	public Texture[] labelGunNames,labelGunSpecs;
	
	public GameObject[] GunsArray;
	
	public int selectedGun;
	// Use this for initialization
	public virtual void Start () {
		if(PlayerPrefs.GetString("Sound") == string.Empty) {
			PlayerPrefs.SetString("Sound", "enabled");
		}

		if(delPrefs)
			PlayerPrefs.DeleteAll();
		
		SoundCheck();

		PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash"));
		PlayerPrefs.Save();

		PlayerPrefs.SetInt("Weapon2Status",1);
		PlayerPrefs.Save();

		PlayerPrefs.SetInt("CurrentWeapon",2);
		PlayerPrefs.Save();

		PlayerPrefs.GetInt("CurrentWeapon");
		PlayerPrefs.Save();
	}
	
	public virtual void Update () {
		bool c=true;

		if (!muted) 
			(GetComponent<AudioSource>() as AudioSource).volume = 0.8f;
		else if(muted == c)
			(GetComponent<AudioSource>() as AudioSource).volume = 0.0f;
	}
	
	public virtual void OnGUI ()
	{
		bool c=true;

		if(Application.loadedLevel == 0) {	
			GUI.skin = guiSkin;
			guiSkin.customStyles[2].fontSize = GetFontSize(16);

			print("weapons " + showWeapons);
			
			if(showMain) {
				
				GUI.DrawTexture(new Rect(Screen.width * 0.45f, Screen.height * 0.04f, Screen.height * 0.25f * 3.3f, Screen.height * 0.25f), labelMain);
			
				if(!isQuit) {

					if(GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.35f, Screen.width * 0.075f * 2.6f, Screen.width * 0.075f), texPlay, guiSkin.customStyles[0])) {
						AudioSource.PlayClipAtPoint(playClickSound, transform.position);
						showMain = false;
						
						showLevels = true;
						
						bg.SetActive(false);
						
						
					}
					
					if(GUI.Button(new Rect(Screen.width * 0.77f, Screen.height * 0.5f, Screen.width * 0.075f * 2.6f, Screen.width * 0.075f), texShare, guiSkin.customStyles[0])) {
						
					}
					
					if(!muted) {
						if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.071f, Screen.height * 0.07f), musicOn, guiSkin.customStyles[0])) {
							(GetComponent<AudioSource>() as AudioSource).volume = 0.0f;
							muted = true;
							AudioListener.pause = true;
							PlayerPrefs.SetString("Sound", "muted");
							PlayerPrefs.Save();

						}
					}
					else if(muted == c) {
						if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.02f, Screen.width * 0.07f, Screen.height * 0.07f), musicOff, guiSkin.customStyles[0])) {
							(GetComponent<AudioSource>() as AudioSource).volume = 0.8f;
							AudioListener.pause = false;
							muted = false;
							PlayerPrefs.SetString("Sound", "enabled");
							PlayerPrefs.Save();
						}
					}

					if(Input.GetKey(KeyCode.Escape))
					{
						isQuit = true;
						
						(GetComponent<AudioSource>() as AudioSource).volume = 0.0f;
						muted = true;

						PlayerPrefs.Save();
					}
				}
				
			}
			if(showLevels) { 

				GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texMapBG);

				if(GUI.Button(new Rect(Screen.width * 0.045f, Screen.height * 0.07f, Screen.width * 0.125f, Screen.height * 0.095f), backBtn)) {
					showMain = true;
					showLevels = false;
					bg.SetActive(true);
				}

				if(GUI.Button(new Rect	(Screen.width * 0.085f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f),"",invisible)) {
					
					Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
					showWeapons = true;
					showLevels = false;
					mapNum=1;
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
				}

				if(GUI.Button(new Rect	(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f),"",invisible)) {

					Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
					showWeapons = true;
					showLevels = false;
					mapNum=2;
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
				}

				if(GUI.Button(new Rect	(Screen.width * 0.7f, Screen.height * 0.3f, Screen.width * 0.25f, Screen.height * 0.45f),"",invisible)) {

					Camera.main.transform.LookAt(GunsArray[selectedGun].transform);
					showWeapons = true;
					showLevels = false;
					mapNum=3;
					AudioSource.PlayClipAtPoint(playClickSound, transform.position);
				}
			} 

			if(showWeapons) { 

				
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.07f, Screen.width * 0.1f, Screen.height * 0.075f), backBtn, guiSkin.customStyles[0])) {

					showLevels = true;
					showWeapons = false;
				}


				if(selectedGun == 1 && PlayerPrefs.GetInt("Weapon2Status") == 0) {
					
					GUI.DrawTexture(new Rect(Screen.width * 0.1f, 20, Screen.width * 0.8f, Screen.width * 0.25f), labelGunNames[1]);
					GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.65f, Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[1]);

					if(GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.85f, Screen.width * 0.47f, Screen.width * 0.05f), "", unlockStyle)) {
		
						if(PlayerPrefs.GetInt("TotalCash") >= 100) {	

							PlayerPrefs.SetInt("Weapon2Status",1);
							PlayerPrefs.Save();

							PlayerPrefs.SetInt("TotalCash",PlayerPrefs.GetInt("TotalCash") - 100); 	 
							PlayerPrefs.Save();
						}

						
					}

					GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.2f, Screen.width * 0.2f), imageLocked);
					

				}

				if(selectedGun == 1 && PlayerPrefs.GetInt("Weapon2Status") == 1) {
					
					GUI.DrawTexture(new Rect(Screen.width * 0.1f, 20, Screen.height * 0.55f, Screen.width * 0.25f), labelGunNames[1]);
					GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.55f, Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[1]);

					if(GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.7f, Screen.width * 0.47f, Screen.width * 0.05f), "",startStyle)) {

						AudioSource.PlayClipAtPoint(playClickSound, transform.position);	
						PlayerPrefs.SetInt("CurrentWeapon",2);
						PlayerPrefs.Save();	

						StartCoroutine(showLoadingLevels());	
						
						showWeapons= false;
						Application.LoadLevel(mapNum);
						
					}

				}				
				
				if(selectedGun == 0) {
					
					GUI.DrawTexture(new Rect(Screen.width * 0.25f, 20, Screen.height * 0.55f, Screen.width * 0.075f), labelGunNames[0]);
					GUI.DrawTexture(new Rect(Screen.width * 0.244f, Screen.height * 0.55f, Screen.width * 0.512f, Screen.width * 0.089f), labelGunSpecs[0]);
					
					if(GUI.Button(new Rect(Screen.width * 0.265f, Screen.height * 0.7f, Screen.width * 0.47f, Screen.width * 0.05f), "",startStyle)) {
			
						AudioSource.PlayClipAtPoint(playClickSound, transform.position);
						PlayerPrefs.SetInt("CurrentWeapon",1);
						PlayerPrefs.Save();	

						StartCoroutine(showLoadingLevels());	
						showWeapons= false;

						Application.LoadLevel(mapNum);
						
					}

				}

				
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.45f, Screen.width * 0.05f, Screen.height * 0.1f),"",leftStyle)) {
					
					selectedGun --;
					if(selectedGun>=GunsArray.Length)
						selectedGun = 0;
					else if(selectedGun<0)
						selectedGun = GunsArray.Length-1;

					 
					Camera.main.transform.LookAt(GunsArray[selectedGun].transform);

					PlayerPrefs.SetInt("CurrentWeapon",selectedGun+1);
					PlayerPrefs.Save();
				}

				if(GUI.Button(new Rect(Screen.width * 0.9f, Screen.height * 0.45f, Screen.width * 0.05f, Screen.height * 0.1f),"",rightStyle)) {
					
					selectedGun ++;
					if(selectedGun>=GunsArray.Length)
						selectedGun = 0;
					else if(selectedGun<0)
						selectedGun = GunsArray.Length-1;
					
					 
					Camera.main.transform.LookAt(GunsArray[selectedGun].transform);

					PlayerPrefs.SetInt("CurrentWeapon",selectedGun+1);
					PlayerPrefs.Save();
				}

			}

			
			if(isQuit) {
				
				GUI.DrawTexture(new Rect(Screen.width * 0, Screen.height * 0, Screen.width * 1, Screen.height * 1), texMainBG);

				GUI.DrawTexture(new Rect(Screen.width * 0.35f, Screen.height * 0.175f, Screen.width * 0.325f, Screen.height * 0.15f), quitDB);
				
				if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.5f, Screen.width * 0.44f, Screen.height * 0.12f), texNo, guiSkin.customStyles[0])) {
					isQuit = false;
					
					(GetComponent<AudioSource>() as AudioSource).volume = 0.8f;
					SoundCheck();
					PlayerPrefs.Save();
				} 
									
				if(GUI.Button(new Rect(Screen.width * 0.39f, Screen.height * 0.375f, Screen.width * 0.44f, Screen.height * 0.12f), texYes, guiSkin.customStyles[0])) 
					Application.Quit();


			}


			if(!isQuit && !showMain) {
				GUI.DrawTexture(new Rect(Screen.width * 0.825f, Screen.height * 0.05f, Screen.width * 0.05f, Screen.height * 0.07f), texCash);

				GUI.Label(new Rect(Screen.width * 0.88f, Screen.height * 0.06f, Screen.width * 0.1f, Screen.height * 0.05f), PlayerPrefs.GetInt("TotalCash")+"", guiSkin.customStyles[2]);

			}
		}
	}

	public virtual void SoundCheck() {
		if(PlayerPrefs.GetString("Sound") == "enabled") {
			muted = false;
		}
		else if(PlayerPrefs.GetString("Sound") == "muted") {
			muted = true;
		}
	}
	
	public virtual IEnumerator showLoadingLevels () { 
		#if UNITY_IPHONE || UNITY_ANDROID

		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);

		Handheld.StartActivityIndicator();

		#endif

		yield return new WaitForSeconds(5);

		#if UNITY_IPHONE || UNITY_ANDROID
		Handheld.StopActivityIndicator();

		#endif
	}

	public virtual int GetFontSize (int Ratio)
	{

		return Mathf.Min (Screen.width, Screen.height) / Ratio;
	}
}
