/*
 * Removes its own object as soon as GameState reports the hero alive.
 */
using UnityEngine;
using System;


[Serializable]
public class BornEffecrt : MonoBehaviour
{
	public virtual void Update()
	{
		if(GameState.HeroIsAlive)
			UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
