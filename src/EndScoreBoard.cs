/*
 * Fills the end-of-level score screen from GameState every frame and keeps the best final score
 * for each level in save. Main looks up the five GUI objects by name before Start. Update then
 * writes the score, hero score, final score, a wave or orb total chosen by level kind, and a win
 * or loss message, and then calls SaveGame. Pressing Escape loads scene 0.
 */
using UnityEngine;

[System.Serializable]
public class EndScoreBoard : MonoBehaviour
{
    public int finalScore;
	public GameObject  ScoreUi;
    public GameObject WinOreLoose;
    public GameObject HScore;
    public GameObject FScore;
    public GameObject TotalWave;

    public void Update()
    {

        ScoreUi.guiText.text = "Score: " + GameState.Score;
        HScore.guiText.text = "Hero Score: " + GameState.HeroScore;
        // The final score is hero score plus score only on a win, and a loss writes 0. For
        // example, a win with hero score 300 and score 120 gives 420.
        if (GameState.winLevel)
            finalScore = (int)(GameState.HeroScore + GameState.Score);
        else
            finalScore = 0;
        FScore.guiText.text = "FinalScore: " + finalScore;
        // Only these two level kinds write the total line, so any other kind leaves that text as
        // it was.
        if (GameState.levelKind == "TowerDefend")
            TotalWave.guiText.text = "Total Waves: " + GameState.TotalWave;
        if (GameState.levelKind == "HeroDefend")
            TotalWave.guiText.text = "Total Orbs: " + GameState.Orbs;
         if (GameState.winLevel)
            WinOreLoose.guiText.text = "Congratulations!";
        else
            WinOreLoose.guiText.text = "Game Over";

         if(Input.GetKeyDown (KeyCode.Escape)){
	 		Application.LoadLevel(0);
	 	} 



        // This runs every frame, but SaveGame only writes when the final score beats the stored
        // one, so calling it again with the same score changes nothing.
        SaveGame();


    }//update

    public void SaveGame()
    {



        // The loaded scene index picks the save slot: 4 goes to level1Score, 1 to level2Score, 5
        // to level3Score, 7 to level4Score and 8 to level5Score. Any other index saves nothing.
        switch (GameState.CurrentloadedLevel)
        {


            case 4:

                if (finalScore > save.level1Score)
                    save.level1Score = finalScore;

                break;


            case 1:

                if (finalScore > save.level2Score)
                    save.level2Score = finalScore;

                break;


            case 5:

                if (finalScore > save.level3Score)
                    save.level3Score = finalScore;
                break;

            case 7:

                if (finalScore > save.level4Score)
                    save.level4Score = finalScore;

                break;

            case 8:

                if (finalScore > save.level5Score)
                    save.level5Score = finalScore;

                break;



        }



    }//save game


    /// <summary>
    /// The engine calls Main when the script loads, before Start.
    /// </summary>
    public void Main()
    {
        ScoreUi = GameObject.Find("GUI Score");
        WinOreLoose = GameObject.Find("GUI WinOreLoose");
        HScore = GameObject.Find("GUI HScore");
        FScore = GameObject.Find("GUI FScore");
        TotalWave = GameObject.Find("GUI TotalWave");
        

    }//main
}//class
