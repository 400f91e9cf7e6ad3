using UnityEngine;

/// <summary>
/// The player's gun: shows the model chosen in the menu, fires bullets from the main camera and
/// switches the camera between its normal and zoomed field of view.
/// </summary>
public class GunHanddle : MonoBehaviour
{
	public GameObject[] Guns;
	public float FireRate = 1.0f;
	public float ZoomFOV = 20.0f;
	float normalFOV;
	float nextFire;
	bool zoomed;

	void Start()
	{
		// CurrentWeapon is what the menu saves, 1-based.
		int current = PlayerPrefs.GetInt("CurrentWeapon", 1) - 1;
		for (int i = 0; i < Guns.Length; i++)
			Guns[i].SetActive(i == current);
		normalFOV = Camera.main.fieldOfView;
	}

	/// <summary>
	/// Fires one bullet along the camera's view, at most once per FireRate seconds.
	/// </summary>
	public void Shoot()
	{
		if (Time.time < nextFire)
			return;
		nextFire = Time.time + FireRate;
		Transform cam = Camera.main.transform;
		GameObject bullet = new GameObject("Bullet");
		bullet.transform.position = cam.position;
		bullet.transform.rotation = cam.rotation;
		bullet.AddComponent<AS_Bullet>();
	}

	public void Zoom()
	{
		zoomed = !zoomed;
		Camera.main.fieldOfView = zoomed ? ZoomFOV : normalFOV;
	}
}
