/*
 * Moves this object to follow the hero each frame, and does nothing while no hero object exists.
 */
using UnityEngine;

[System.Serializable]
public class FollowPlayer : MonoBehaviour
{
	public float smooth = 1.5f;
    public float near = 3.0f;
    public float range = 5.0f;
    public int Mode = 0;
    public void Update()
    {

        if (!GameState.HeroObject)
            return;


        switch (Mode)
        {
            case 0:
                // Mode 0 lerps by smooth, and Lerp clamps that factor to 1, so the default 1.5
                // jumps straight onto the hero.
                transform.position = Vector3.Lerp(transform.position, GameState.HeroObject.transform.position, smooth);
                break;
            case 1:
                // Mode 1 copies the hero's x and z but keeps this object's own height.
                transform.position = new Vector3(GameState.HeroObject.transform.position.x, transform.position.y, GameState.HeroObject.transform.position.z);
                break;


        }



    }//update
}
