using UnityEngine;

[System.Serializable]
public class GameOverCharacter : MonoBehaviour
{
	public int thischaracter;
    public void Update()
    {



        // The selected hero is placed at z 0. Every other hero is pushed back to z -700, out of
        // view.
        if (GameState.CurrentSelectedHero == thischaracter)
        {
            float newZ = 0;
            Vector3 newPosition = transform.position;
            newPosition.z = newZ;
            transform.position = newPosition;
        }
        else
        {
            int newZ = -700;
            Vector3 newPosition = transform.position;
            newPosition.z = newZ;
            transform.position = newPosition;
        }



    }//update
}
