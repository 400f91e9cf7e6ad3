// Replacement of the sniper kit's hit handler base (outside code, not here): the hook a bullet calls
// on the object it strikes, and the impact sound.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;
	public AudioClip[] Sounds;

	public virtual void OnHit(RaycastHit hit, AS_Bullet bullet)
	{
	}

	/// <summary>Plays a random one of Sounds at the point.</summary>
	public void AddAudio(Vector3 point)
	{
		if (Sounds != null && Sounds.Length > 0)
			AudioSource.PlayClipAtPoint(Sounds[Random.Range(0, Sounds.Length)], point);
	}
}
