/*
 * Each frame, checks whether the hero is within 2 units. If so, it removes this pickup, adds one
 * coin to GameState, flags the "Gui Plus Coin" display, and spawns a sound and an explosion where
 * the pickup stood.
 */
using UnityEngine;

[System.Serializable]
public class CoinPickup : MonoBehaviour
{
    public Transform Sounder;
    public Transform ExplodeDimond;
    public void Update()
    {


        GameObject GuiPlus = GameObject.Find("Gui Plus Coin");

        if (Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < 2.0f)
        {
            // Destroy takes effect at the end of the frame, so the coin count, display flag and
            // spawns below still run.
            Destroy(gameObject);

            GameState.Coins++;
            GuiPlus.GetComponent<ShowScore>().show = true;

            Instantiate(Sounder, this.transform.position, Quaternion.identity);
            Instantiate(ExplodeDimond, this.transform.position, Quaternion.identity);
        }



    }//update
}
