/*
 * Picks the magician's animation each frame from the integer animeState; state 2 starts no clip,
 * so the last one keeps running.
 */
using UnityEngine;
using System;


[Serializable]
public class Animagic : MonoBehaviour
{
	public int animeState;
	public GameObject MagicianObject;

	public virtual void Update()
	{
		if(animeState == 0) 
		{
			MagicianObject.animation.CrossFade("air");
		}
		else if(animeState == 1) 
		{
			// Once the magic clip is past 0.2 seconds, the state moves to 2 and the clip is no
			// longer restarted.
			if(MagicianObject.animation["magic"].time > 0.2f)
			{
				animeState = 2;
			}
			MagicianObject.animation.Play("magic");
		}
		else if(animeState == 3) 
		{
			MagicianObject.animation.CrossFade("fire");
		}
	}

	public virtual void Main()
	{
		MagicianObject.animation["magic"].speed = 0.4f;
	}
}
