/*
 * When an object tagged Bullet collides with this one, spawns the ExplodeBadaneh effect at the
 * bullet's position raised by half a unit.
 */
using UnityEngine;

[System.Serializable]
public class Esabat : MonoBehaviour
{
	public Transform ExplodeBadaneh;
    public void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.tag == "Bullet")
        {
            var Pose = new Vector3(collision.gameObject.transform.position.x, collision.gameObject.transform.position.y + .5f, collision.gameObject.transform.position.z);
            Instantiate(ExplodeBadaneh, Pose, Quaternion.identity);
        }


    }//oncollisionenter
}
