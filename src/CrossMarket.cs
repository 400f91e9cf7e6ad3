/*
 * Shows a cross-promotion button in the top-left corner, with a "Get it Now" label under it. One
 * second after Start, ShowAd picks the next texture and link using a counter saved in PlayerPrefs.
 * Clicking the button opens that link and moves on to the next entry.
 */
using UnityEngine;

public class CrossMarket : MonoBehaviour
{
	public Texture[]	tex;
	public string[]		links;
	public int			num;
	Rect jumpcarshooter;
	Rect socershoot;
	Rect text;


	public Texture currTex;
	private string link;
	private static bool show;
	public GUIStyle		crossMarketStyle;
	
	private static CrossMarket instance = null ;
	
	public static CrossMarket Instance
	{
		
		get
			
		{
			
			return instance ;
		}
		
	}
	
	void Awake ()
	{ 
		
		instance = this ;
		
	}
	
	void Start ()
	{
		float width = Screen.width;
		float height = Screen.height;

		jumpcarshooter = new Rect(width * 0.00f,	height*0.00f, width*0.15f, width*0.15f);
		text = new Rect(width*0.00f, height*0.00f+width*0.14f, width*0.15f, width*0.04f);
		Invoke ("ShowAd", 1.0f);
	}
	
	public void ShowAd()
	{
		// The saved counter wraps at tex.Length, so with three textures a stored 4 picks index 1
		// and saves 2. links needs an entry for every index of tex.
		num = PlayerPrefs.GetInt("crossmarketNum", 0);
		num = num % tex.Length;
		currTex = tex[num];
		link = links[num];
		num++;
		PlayerPrefs.SetInt("crossmarketNum", num);
		show = true;
	}
	
	
	public static void Hide()
	{
		show = false;
	}
	
	void Update ()
	{
	}
	
	void OnGUI()
	{
		if(show)
		{
			if(GUI.Button(jumpcarshooter, currTex, crossMarketStyle))
			{
				Application.OpenURL(link);
				ShowAd();
			}
		    GUI.Label(text, "Get it Now", crossMarketStyle);
		}
	}
}
