using UnityEngine;

/// <summary>
/// Enabled at start and cleared for good once MainMenu1.isQuit becomes true.
/// </summary>
public class ads : MonoBehaviour {

    public static bool showUnityAd;
	// Use this for initialization
	void Start () {
        showUnityAd = true;
	}
	
	// Update is called once per frame
	void Update () {
        if(MainMenu1.isQuit && showUnityAd)
        {
            showUnityAd = false;
        }
	}
}
