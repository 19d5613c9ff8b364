/*
 * Acts as a tower build button. Each frame it shows FirstClickTexture when GameState.Coins is
 * below the price for its kind, and it grows in from scale 0. A click while affordable places the
 * building and effect under the root object, charges the matching price and destroys the whole
 * root, button included. rootObj must be set before any click.
 */
using UnityEngine;
using System;


[Serializable]
public class Buttons : MonoBehaviour
{
	public Transform building;
	public Transform Effect;
	public int kind;
	public Transform rootObj;
	public float timer;
	public bool notEnoughMoney = true;
	public Texture defaultTexture;
	public Texture FirstClickTexture;

	public virtual void Update()
	{
		if(kind == 0) 
		{
			notEnoughMoney = GameState.Coins < GameState.PriceOfTowerA;
		}
		else if(kind == 1) 
		{
			notEnoughMoney = GameState.Coins < GameState.PriceOfTowerB;
		}
		else if(kind == 2) 
		{
			notEnoughMoney = GameState.Coins < GameState.PriceOfTowerC;
		}
		else if(kind == 3) 
		{
			notEnoughMoney = GameState.Coins < GameState.PriceOfTowerD;
		}
		if(notEnoughMoney) 
		{
			renderer.material.SetTexture("_MainTex", FirstClickTexture);
		}
		else
		{
			renderer.material.SetTexture("_MainTex", defaultTexture);
		}
		// Scale follows timer up to a cap of 0.2, so a button whose timer starts at 0 reaches full
		// size after 0.2 seconds.
		float scale = timer;
		if(scale > 0.2f)
			scale = 0.2f;
		transform.localScale = new Vector3(scale, scale, scale);
		if(timer < 5)
			timer += Time.deltaTime;
	}

	public virtual void OnMouseDown()
	{
		if(notEnoughMoney)
			return;
		// Both spawns go on the ground plane at y = 0, directly under the root.
		Vector3 position = new Vector3(rootObj.position.x, 0, rootObj.position.z);
		UnityEngine.Object.Instantiate(building, position, transform.rotation);
		UnityEngine.Object.Instantiate(Effect, position, transform.rotation);
		if(kind == 0) 
		{
			GameState.Coins = checked(GameState.Coins - GameState.PriceOfTowerA);
		}
		else if(kind == 1) 
		{
			GameState.Coins = checked(GameState.Coins - GameState.PriceOfTowerB);
		}
		else if(kind == 2) 
		{
			GameState.Coins = checked(GameState.Coins - GameState.PriceOfTowerC);
		}
		else if(kind == 3) 
		{
			GameState.Coins = checked(GameState.Coins - GameState.PriceOfTowerD);
		}
		UnityEngine.Object.Destroy(rootObj.gameObject);
	}

	public virtual void Main()
	{
		rootObj = transform.root;
	}
}
