/*
 * Each frame tests for any collider within distance of this object, turning it red and setting see
 * to 1 when one is found, or green and 0 when none is; CanSee returns that flag.
 */
using UnityEngine;

[System.Serializable]
public class Eye : MonoBehaviour
{
	public float distance = 1.2f;
    public int see = 0;
    public void Update()
    {

        if (Physics.CheckSphere(transform.position,distance))
        {
            renderer.material.color = Color.red;
            see = 1;
        }
        else
        {
            renderer.material.color = Color.green;
            see = 0;
        }


    }//update

    public int CanSee()
    {
        return see;
    }
}
