/*
 * Shows which award sits in inventory slot rak, with texture A, B or C for item values 0, 1 or 2,
 * and deactivates its object once GameState.canMixAward is set.
 */
using UnityEngine;
using System;


[Serializable]
public class AwardInventory : MonoBehaviour
{
	public int rak;
	public Texture ATexture;
	public Texture BTexture;
	public Texture CTexture;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if(GameState.canMixAward)
			gameObject.active = false;
		ChangeTexture(rak);
	}

	public virtual void ChangeTexture(int itemRak)
	{
		object item = award.inventoryItem[itemRak];
		if(object.Equals(item, 0))
		{
			guiTexture.texture = ATexture;
		}
		else if(object.Equals(item, 1))
		{
			guiTexture.texture = BTexture;
		}
		else if(object.Equals(item, 2))
		{
			guiTexture.texture = CTexture;
		}
	}

	public virtual void Main()
	{
	}
}
