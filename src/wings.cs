/*
 * Spins the object around one local axis at speed degrees per second. Only the first of the x, y
 * and z flags that is true is used.
 */
using UnityEngine;

public class wings : MonoBehaviour
{
    public bool x;
    public bool y;
    public bool z;
    public int speed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (x)
        {
            transform.Rotate(speed * Time.deltaTime, 0, 0);
        }
        else if (y)
        {
            transform.Rotate(0, speed * Time.deltaTime, 0);
        }
        else if (z)
        {
            transform.Rotate(0, 0, speed * Time.deltaTime);
        }
    }
}
