using UnityEngine;

/// <summary>
/// On a built tower: pointing at it makes it the chosen tower and brings back the sell, upgrade
/// and air attack buttons, which hide again 0.1 seconds after the pointer leaves.
/// </summary>
[System.Serializable]
public class TowerGUI : MonoBehaviour
{
    public float upgradeTimer = 0;

    public void Update()
    {
        upgradeTimer += Time.deltaTime;
    }

    public void OnMouseOver()
    {

        GameState.selectedTower = gameObject;

        foreach (sellScript Button in FindObjectsOfType(typeof(sellScript)))
        {
            Button.hide = false;
            Button.timer = 0;
            Button.guiTexture.enabled = true;
            Button.guiText.enabled = true;
        }

    }//onmouseover
}
