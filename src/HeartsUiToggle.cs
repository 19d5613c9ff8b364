/*
 * Shows this heart icon when GameState.Hearts is at least LevelOfUi and hides it otherwise; for
 * example, with 2 hearts, icons at levels 1 and 2 show and level 3 hides.
 */
using UnityEngine;

[System.Serializable]
public class HeartsUiToggle : MonoBehaviour
{

    public float LevelOfUi = 0;
    public void Update()
    {

        if (GameState.Hearts >= LevelOfUi)
        {
            guiTexture.enabled = true;
            return;
        }

        if (GameState.Hearts < LevelOfUi)
        {
            guiTexture.enabled = false;
            return;
        }

    }
}//class
