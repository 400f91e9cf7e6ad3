using UnityEngine;

/// <summary>
/// Pins the local position to its starting value every frame, undoing any other movement.
/// </summary>
public class moveCont : MonoBehaviour {

    Vector3 temp;
	// Use this for initialization
	void Start () {
        temp = transform.localPosition;
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition = temp;
	}
}
