/*
 * Writes a HUD value chosen by kind: item counts for kinds 0 to 3 through ChangeText, or the wave,
 * orb and remaining-orb lines for kinds 4, 6 and 7. Kind 5 and any other value leave the text
 * unchanged.
 */
using UnityEngine;

[System.Serializable]
public class ItemCounterText : MonoBehaviour
{
    public int kind = 0;
    public void Update()
    {
        switch (kind)
        {
            case 0:
                ChangeText(GameState.ItemMadness);
                break;

            case 1:
                ChangeText(GameState.ItemArmor);
                break;

            case 2:
                ChangeText(GameState.ItemMechanic);
                break;

            case 3:
                ChangeText(GameState.ItemSpeed);
                break;

            case 4:
                guiText.text = "Wave: " + GameState.TotalWave;
                break;

            case 6:
                guiText.text = "Orbs: " + GameState.Orbs;
                break;

            case 7:

                // For example, 10 wanted orbs with 3 collected shows "Collect 7 orbs".
                guiText.text = "Collect " + (GameState.WantedOrbs - GameState.Orbs) + " orbs";
                break;
        }

    }//update


    /// <summary>
    /// Accepts an object and converts it to float, so item counts of any numeric type work.
    /// Positive values show rounded, and zero or negative values blank the text; for example, 2.6
    /// shows 3.
    /// </summary>
    public void ChangeText(object num)
    {
        if (System.Convert.ToSingle(num) > 0)
            guiText.text = "" + Mathf.Round(System.Convert.ToSingle(num));
        else
            guiText.text = "";

    }//change text


}//class
