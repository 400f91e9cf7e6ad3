/*
 * Each GUI pass draws the assigned crosshair texture, slightly transparent, at the centre of the
 * screen.
 */
using UnityEngine;

public class Crosshair : MonoBehaviour
{
    public Texture2D CrosshairImg;

    void Start()
    {

    }

    void OnGUI()
    {
        if (CrosshairImg)
        {
            GUI.color = new Color(1f, 1f, 1f, 0.8f);
            // Subtracting half the texture size centres it: a 32-pixel image on a 1920-wide screen
            // starts at x 944.
            GUI.DrawTexture(new Rect(Screen.width * 0.5f - CrosshairImg.width * 0.5f, Screen.height * 0.5f - CrosshairImg.height * 0.5f, CrosshairImg.width, CrosshairImg.height), this.CrosshairImg);
            GUI.color = Color.white;
        }
    }
}
