/*
 * Waits two seconds after Start, then replaces itself with a CreateObject instance at the same
 * position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class FourButtonsRoot : MonoBehaviour
{
    public Transform CreateObject;
    public float timer = 0;
    public void Start()
    {
        timer = 0;
    }

    public void Update()
    {

        timer += Time.deltaTime;

        if (timer > 2.0f)
        {
            Destroy(gameObject);
            // Destroy is deferred to the end of the frame, so this instantiate still runs.
            Instantiate(CreateObject, transform.position, transform.rotation);
        }

    }//update
}
