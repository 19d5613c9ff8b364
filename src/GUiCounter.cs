/*
 * A floating text label that rises 4 units per second and destroys itself after 0.7 seconds. Each
 * frame it converts its world position to screen space so OnGUI can draw Text in a 60 by 60 box
 * shifted left and up by the offsets.
 */
using UnityEngine;

[System.Serializable]
public class GUiCounter : MonoBehaviour
{
    public string Text;
    public GUIStyle customGuiStyle;
    public Vector3 screenPosition;
    public int offsetX = 28;
    public int offsetY = 20;
    public float timer =0;
    public void Update()
    {
        Vector3 newPosition = transform.position;
        newPosition.y = newPosition.y + Time.deltaTime * 4;
        transform.position = newPosition;

        timer += Time.deltaTime;

        if (timer > .7f)
            Destroy(gameObject);
        screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);
        // WorldToScreenPoint measures y from the bottom of the screen while GUI measures from the
        // top, so y is flipped.
        screenPosition.y = Screen.height - screenPosition.y;

    }

    public void OnGUI()
    {

        GUI.Label(new Rect(screenPosition.x - offsetX, screenPosition.y - offsetY, 60, 60), Text, customGuiStyle);
    }
}
