/*
 * Shows this icon when GameState.HeroLevel is at least LevelOfUi and hides it otherwise; for
 * example, at level 2, icons at 1 and 2 show and 3 hides.
 */
using UnityEngine;

[System.Serializable]
public class HeroLevelUiToggle : MonoBehaviour {
    public float LevelOfUi = 0;
    public void Update() {

        if (GameState.HeroLevel >= LevelOfUi) 
        {
            guiTexture.enabled = true;
            return;
        }
        
        if (GameState.HeroLevel < LevelOfUi)
        {
            guiTexture.enabled = false;
            return;
        }
	   
    }
}
