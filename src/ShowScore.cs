using UnityEngine;

/// <summary>
/// A "Gui Plus ..." HUD marker. Setting show lights its text for about a second; then it hides
/// and show is false again.
/// </summary>
[System.Serializable]
public class ShowScore : MonoBehaviour
{
    public bool show = false;
    float timer = 0;

    public void Update()
    {
        if (show)
            timer += Time.deltaTime;

        if (timer > 1.0f)
        {
            show = false;
            timer = 0;
        }

        guiText.enabled = show;

    }//update
}
