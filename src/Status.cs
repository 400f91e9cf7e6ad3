using UnityEngine;

/// <summary>
/// Hit points of an enemy or civilian; the hit handlers take damage off them.
/// </summary>
public class Status : MonoBehaviour
{
	public int HP = 100;

	public void ApplyDamage(int damage, Vector3 force, int part)
	{
		HP -= damage;
		if (HP < 0)
			HP = 0;
	}
}
