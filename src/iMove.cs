using UnityEngine;

/// <summary>
/// Walks its object forward, level with the ground, at Speed while it moves; it moves from the start.
/// </summary>
public class iMove : MonoBehaviour
{
	public float Speed = 1.0f;
	public bool isMoving = true;

	void Update()
	{
		if (isMoving)
		{
			Vector3 step = transform.forward;
			step.y = 0;
			transform.position += step * Speed * Time.deltaTime;
		}
	}

	public void StartMove()
	{
		isMoving = true;
	}

	public void Stop()
	{
		isMoving = false;
	}

	public void PlayIdle()
	{
		GetComponent<Animation>().Play("Idle");
	}
}
