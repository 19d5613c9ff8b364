/*
 * Spawns one orb each time GameState.canGiveOrb is set, and Start sets it so the first orb appears
 * at once. Each frame it tries a random point with x from -10 to 10 and z from -8 to 8 at height
 * 3, places the orb only where no collider lies within 2 units, and then clears the flag.
 */
using UnityEngine;


[System.Serializable]
public class OrbGiver : MonoBehaviour
{

    public Transform OrbObject;
    public void Start() { GameState.canGiveOrb = true; }
    public void Update()
    {
        if (GameState.canGiveOrb)
            GetGift();
    }


    public void GetGift()
    {
        Vector3 CurPose = new Vector3(Random.value * 20 - 10, 3, Random.value * 16 - 8);
        if (!Physics.CheckSphere(CurPose, 2f))
        {
            Instantiate(OrbObject, CurPose, Quaternion.identity);
            GameState.canGiveOrb = false;
        }
    }

}
