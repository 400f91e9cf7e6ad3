/*
 * Wanders toward random points within 200 units of the origin on X and Z. It picks a new point
 * every 100 to 499 frames, faces it, and moves at Speed units per second at its own height.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public Transform	Myself;
	public AudioClip[]	footstepSound;
	public Vector3 targetPosition;
	public float Speed = 3.0f;
	public int timethink;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		if (timethink <= 0) {
						targetPosition = new Vector3 (Random.Range (-200, 200), 0, Random.Range (-200, 200));
			timethink = Random.Range (100, 500);
				} else
			timethink--;
		targetPosition.y = transform.position.y;
		transform.LookAt (targetPosition);
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, Time.deltaTime * Speed);
	
	}
}
