/*
 * Shows only the character whose index matches the selected hero by placing it at z 0, and pushes
 * every other one back to z -700, every frame.
 */
using UnityEngine;

[System.Serializable]
public class GameOverCharacter : MonoBehaviour
{
	public int thischaracter;
    public void Update()
    {



        if (GameState.CurrentSelectedHero == thischaracter)
        {
            Vector3 newPosition = transform.position;
            newPosition.z = 0;
            transform.position = newPosition;
        }
        else
        {
            Vector3 newPosition = transform.position;
            newPosition.z = -700;
            transform.position = newPosition;
        }



    }//update
}
