/*
 * Fetches a full-screen cross-promotion ad from a web service and draws it with IMGUI. CallAd, run
 * from Start after callAdAfterSecs when callAtStart is set, posts the platform, orientation and
 * bundleID. WaitForRequest reads the link, the image URL and a closable flag from the JSON reply,
 * and WaitForAdImage then downloads the image and sets showAD. While showWait is set, OnGUI draws
 * a backdrop and an animated loading indicator instead of the ad. The closable flag is kept in
 * PlayerPrefs, so the next launch can decide up front whether to wait for the ad.
 */
using UnityEngine;
using System.Collections;
using SimpleJSON;
using System;

public class CrossMarketAdManager : MonoBehaviour
{
	public enum SupportedPlatforms
	{
		amazon=0,
		googleplay=1
	};
	
	public enum Size
	{
		nil=0,
		small=1,
		medium=2,
		large=3,
		huge=4
	};
	
	//Instance
	private static CrossMarketAdManager instance ;
	public static CrossMarketAdManager Instance {get{return instance ;}}
	void Awake () {instance = this ;}
	
	//AD Manager
	private bool adClosable = true;
	bool isAdLoaded = false;
	SimpleJSON.JSONNode WebServiceData;
	bool showAD = false;
	bool showWait = false;
	public Texture2D adImage;
	string adLink;
	public bool isPortrait = true;
	/// <summary>
	/// When true, CallAd covers the screen with the loading overlay until the ad image arrives.
	/// Start and WaitForRequest set it to the opposite of the closable flag.
	/// </summary>
	public bool waitForAd = false;
	
	public Texture transBack;
	public Texture[] loading;
	int loadingFrame = 0;
	
	public GameObject backGroundObject;
	public GUIStyle closeButton;
	public GUIStyle transparentButton;
	
	
	public SupportedPlatforms androidPlatform = SupportedPlatforms.googleplay;
	public string bundleID = string.Empty;
	public string URL = "http://ads.example/ads/ads.php";
	
	public float loadingFPS = 10.0f;
	/// <summary>
	/// The enum value multiplies a tenth of the screen width in portrait, or of the height in
	/// landscape. Small gives one tenth and huge four tenths, while nil gives a zero-sized
	/// indicator.
	/// </summary>
	public Size loadingIndicatorSize = Size.small;
	
	public bool callAtStart = true;
	public float callAdAfterSecs = 2.0f;
	
	
	void Start ()
	{
		// A stored 0 means the last reply marked the ad as not closable, so this launch shows the
		// overlay while it waits. The default of 1 applies on first run.
		if(PlayerPrefs.GetInt("adclosable", 1)==1){
			waitForAd = false;
		} else {
			waitForAd = true;
		}
		
		if(callAtStart) Invoke ("CallAd",callAdAfterSecs);
	}
	
	public void CallAd () {
		// When offline, this call leaves the ad hidden. Online, the waiting overlay shows while
		// waitForAd is set, and the ad shows once its image has loaded.
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			showWait = waitForAd;
			if(showWait) StartCoroutine(LoadingFramePlus());
			UpdateAdData();
		}
	}
	
	void OnGUI () {
		
		if(showWait){
			
			if(isPortrait){
				//Portrait
				GUI.DrawTexture(new Rect((Screen.width/100)*5,(Screen.height/100)*5, (Screen.width/100)*90, (Screen.height/100)*90),transBack);
				// This centres a square indicator. With a width of 1000 and Size.medium, the side
				// is 100*2 = 200 and x is 500 - 100*2/2 = 400. Integer division drops remainders,
				// so a width under 10 gives zero size.
				GUI.DrawTexture(new Rect(Screen.width/2-(Screen.width/10)*(int)loadingIndicatorSize/2, Screen.height/2-(Screen.width/10)*(int)loadingIndicatorSize/2, (Screen.width/10)*(int)loadingIndicatorSize, (Screen.width/10)*(int)loadingIndicatorSize),loading[loadingFrame]);
			} else {
				//Landscape
				GUI.DrawTexture(new Rect((Screen.width/100)*5, (Screen.height/100)*5 , (Screen.width/100)*90, (Screen.height/100)*90),transBack);
				GUI.DrawTexture(new Rect(Screen.width/2-(Screen.height/10)*(int)loadingIndicatorSize/2, Screen.height/2-(Screen.height/10)*(int)loadingIndicatorSize/2, (Screen.height/10)*(int)loadingIndicatorSize, (Screen.height/10)*(int)loadingIndicatorSize),loading[loadingFrame]);
			}
		} else if (showAD) {
			if(isPortrait){
				//Portrait
				if(adImage!=null) GUI.DrawTexture(new Rect((Screen.width/100)*5, (Screen.height - ((Screen.width/100)*90)*1.5f)/2 ,(Screen.width/100)*90, (Screen.width/100)*90*1.5f), adImage);
				// The ad is 90% of the width wide and 1.5 times that tall, centred vertically. At
				// 800x1600 it is 720 by 1080 with its top at 260. The close button starts at 90%
				// of the width, so it overlaps the ad's right edge.
				if (adClosable && GUI.Button(new Rect((90*Screen.width/100), ((Screen.height - ((Screen.width/100)*90)*1.5f)/2), Screen.width/10, Screen.width/10),"",closeButton)){
					showAD = false;
					if(backGroundObject!=null) backGroundObject.SetActive(false);
				}
				// An invisible button covering the image opens the link. A non-closable ad stays
				// up after the click, and it never has a close button.
				if(adImage!=null && GUI.Button(new Rect((Screen.width/100)*5, (Screen.height - ((Screen.width/100)*90)*1.5f)/2 ,(Screen.width/100)*90, (Screen.width/100)*90*1.5f), "",transparentButton)){
					Application.OpenURL(adLink);
					if(adClosable){
						showAD = false;
						if(backGroundObject!=null) backGroundObject.SetActive(false);
					}
				}
			} else {
				//Landscape
				if(adImage!=null) GUI.DrawTexture(new Rect((Screen.width - ((Screen.height/100)*90)*1.5f)/2, (Screen.height/100)*5 ,(Screen.height/100)*90*1.5f, (Screen.height/100)*90), adImage);
				// Landscape mirrors portrait: the ad is 90% of the height tall and 1.5 times that
				// wide, centred horizontally. The close button is inset one tenth of the height
				// from the ad's right edge.
				if (adClosable && GUI.Button(new Rect(((Screen.width - ((Screen.height/100)*90)*1.5f)/2)+((Screen.height/100)*90*1.5f)-Screen.height/10,(5*Screen.height/100), Screen.height/10, Screen.height/10),"",closeButton)){
					showAD = false;
					if(backGroundObject!=null) backGroundObject.SetActive(false);
				}
				if(adImage!=null && GUI.Button(new Rect((Screen.width - ((Screen.height/100)*90)*1.5f)/2, (Screen.height/100)*5 ,(Screen.height/100)*90*1.5f,(Screen.height/100)*90), "",transparentButton)){
					Application.OpenURL(adLink);
					if(adClosable){
						showAD = false;
						if(backGroundObject!=null) backGroundObject.SetActive(false);
					}
				}
			}
		}
	}
	
	private void UpdateAdData(){
		string url = URL;
		string platform = "ios";
		string orientation = "portrait";
		string gameid = bundleID;
		if(!isPortrait) orientation = "landscape";
		
		// The platform field is chosen by the runtime platform, and Android is split by
		// androidPlatform. Any platform not listed, including the editor, reports browser_u.
		if(Application.platform == RuntimePlatform.Android){
			switch(androidPlatform){
			case SupportedPlatforms.amazon:
				platform = "amazon_u";
				break;
			case SupportedPlatforms.googleplay:
				platform = "googleplay_u";
				break;	
			}
		} else if(Application.platform == RuntimePlatform.IPhonePlayer){
			platform = "ios_u";
		} else if(Application.platform == RuntimePlatform.WindowsPlayer){
			platform = "windows_u";
		} else if(Application.platform == RuntimePlatform.BB10Player){
			platform = "bb_u";
		} else {
			platform = "browser_u";
		}
		
		WWWForm form = new WWWForm(); 
		form.AddField("platform", platform);
		form.AddField("orientation", orientation);
		form.AddField("gameid", gameid);
		
		// Passing a form makes WWW send a POST, and WaitForRequest yields until the reply arrives.
		WWW www = new WWW(url, form);
		
		StartCoroutine(WaitForRequest(www));		
	}
	
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			// The reply must be JSON with url, image and active strings. If active does not parse
			// as a bool, Boolean.Parse throws and the rest of this coroutine does not run.
			WebServiceData = JSON.Parse(www.data);
			adLink = (string)WebServiceData["url"];
			string imageLink = (string)WebServiceData["image"];
			adClosable = Boolean.Parse((string)WebServiceData["active"]);
			
			// The flag is saved for the next Start. For the current call, CallAd has already
			// decided about the overlay.
			if(adClosable){
				PlayerPrefs.SetInt("adclosable", 1);
				waitForAd = false;
			} else {
				waitForAd = true;
				PlayerPrefs.SetInt("adclosable", 0);
			}
			
			Debug.Log ("AD-Closable: "+adClosable); 
			
			WWW imageWWW = new WWW(imageLink);
			StartCoroutine(WaitForAdImage(imageWWW));
			
		} else {
			Debug.Log("WWW Error: "+ www.error);
			showWait = false;
			// After a request error, the wait overlay and the optional backdrop object are hidden,
			// and no ad is shown.
			if(backGroundObject!=null) backGroundObject.SetActive(false);
		}
	}
	
	IEnumerator WaitForAdImage (WWW www)
	{
		yield return www;
		
		// check for errors
		if (www.error == null)
		{
			if(isPortrait){
				// This size is only a starting point, because LoadImageIntoTexture resizes the
				// texture to the downloaded image.
				adImage = new Texture2D(320,480, TextureFormat.RGBA32, false);
			} else {
				adImage = new Texture2D(480,320, TextureFormat.RGBA32, false);
			}
			www.LoadImageIntoTexture(adImage);
			showAD = true;
			// Clearing showWait lets OnGUI fall through to the ad branch.
			showWait = false;
			
		} else {
			showWait = false;
			if(backGroundObject!=null) backGroundObject.SetActive(false);
		}	
	}
	
	IEnumerator LoadingFramePlus()
	{
		// Each step waits 1/loadingFPS seconds, so the default of 10 advances about ten frames a
		// second and wraps to frame 0 after the last. The chain stops once showWait is cleared.
		yield return new WaitForSeconds(1.0f / loadingFPS);
		if(showWait){
			if(loadingFrame < loading.Length-1){
				loadingFrame++;
			} else {
				loadingFrame = 0;
			}
			StartCoroutine(LoadingFramePlus());
		}
	}
}
