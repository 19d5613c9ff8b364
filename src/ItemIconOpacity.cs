/*
 * Shows an item icon at full alpha once the chosen item count (kinds 0 to 3) is above zero, and
 * dims it to alpha 0.2 otherwise; any other kind leaves the color unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ItemIconOpacity : MonoBehaviour
{

    public int kind = 0;
    public void Update()
    {
        switch (kind)
        {
            case 0:
                ChangeOpacity(GameState.ItemMadness);
                break;

            case 1:
                ChangeOpacity(GameState.ItemArmor);
                break;

            case 2:
                ChangeOpacity(GameState.ItemMechanic);
                break;

            case 3:
                ChangeOpacity(GameState.ItemSpeed);
                break;


        }

    }//update

    public void ChangeOpacity(float num)
    {

        // Both colors share the same half-grey RGB, so only alpha differs between owned and not
        // owned.
        Color OwnedColor = new Color(0.5f, 0.5f, 0.5f, 1);
        Color NotOwnedColor = new Color(0.5f, 0.5f, 0.5f, 0.2f);

        if (num > 0)
            guiTexture.color = OwnedColor;
        else
            guiTexture.color = NotOwnedColor;

    }//change opacity
}
