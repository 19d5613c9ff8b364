using UnityEngine;

[System.Serializable]
public class Eye : MonoBehaviour
{
	public float distance = 1.2f;
    public int see = 0;
    public void Update()
    {

        Vector3 TempDir = transform.TransformDirection(Vector3.forward);

        Vector3 position =new Vector3(0,0,0);
        position = new Vector3(transform.position.x, transform.position.y, transform.position.z);

        // The sphere test counts any collider at all, including this object's own collider if it
        // has one. see is 1 on a hit and 0 otherwise.
        if (Physics.CheckSphere(position,distance))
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
