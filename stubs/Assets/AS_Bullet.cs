// Replacement of the sniper kit's bullet (outside code, not here): on its first frame it casts a ray
// from where it stands along its forward, hands the hit to the handlers of the collider struck, and
// is gone.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
	void Start()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit))
		{
			foreach (AS_BulletHiter hiter in hit.collider.GetComponents<AS_BulletHiter>())
				hiter.OnHit(hit, this);
		}
		Destroy(gameObject);
	}
}
