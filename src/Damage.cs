using UnityEngine;

/// <summary>
/// Health of the hero, an enemy or a tower. Once Health falls to 0 or below the object dies in
/// the same frame, after the frame's Updates: the hero is no longer alive, anything else leaves
/// its diamond when CanGiveDimond is 1.
/// </summary>
[System.Serializable]
public class Damage : MonoBehaviour
{
    public float Health = 100;
    public float MaxHealth = 100;
    public int CanGiveDimond = 1;
    public int upgradeLevel = 0;
    public int airAttackLevel = 0;
    public Transform DimondObject;

    public void LateUpdate()
    {

        if (Health > 0)
            return;

        Destroy(gameObject);

        if (gameObject == GameState.HeroObject)
            GameState.HeroIsAlive = false;
        else if (CanGiveDimond == 1)
        {
            Instantiate(DimondObject, transform.position, Quaternion.identity);
        }

    }//lateupdate
}
