/*
 * Moves this object straight up at speed units per second, and because speed is an int, only whole
 * rates are possible.
 */
using UnityEngine;

[System.Serializable]
public class RisingMover : MonoBehaviour
{
    public int speed = 1;
    public void Update()
    {
        Vector3 newPosition = transform.position;
        newPosition.y = newPosition.y + speed * Time.deltaTime;
        transform.position = newPosition;
    }
}
