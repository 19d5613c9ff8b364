/*
 * Chooses the enemy's animation each frame: fight when CanFightMelee finds its target in range,
 * otherwise walk or idle as IsStanding decides. fightMode 0 targets the hero through
 * GameState.HeroObject, fightMode 1 the nearest object tagged towerBase, and any other mode never
 * fights. IsStanding should be called once per frame, since it measures movement against the
 * position stored on its previous call.
 */
using UnityEngine;
using System;


[Serializable]
public class EnemyController : MonoBehaviour
{
	public bool haveToFindCastle = true;
	public int fightMode;
	public float animeWalkSpeed = 0.6f;
	public float animeIdleSpeed = 1;
	private Vector3 TempPosition;
	private float MoveSpeed;
	public float timer;

	public virtual void Update()
	{
		if(CanFightMelee()) 
		{
			animation.CrossFade("fight");
		}
		else if(!IsStanding()) 
		{
			animation.CrossFade("walk");
		}
		else
		{
			animation.CrossFade("idle");
		}
	}

	public virtual bool IsStanding()
	{
		// The distance since the last call is multiplied by 500, so a move under 0.002 units
		// counts as standing still.
		MoveSpeed = Vector3.Distance(TempPosition, transform.position) * 500;
		TempPosition = transform.position;
		if(MoveSpeed < 1) 
		{
			// timer smooths the choice: it rises by 10 per second while still and falls while
			// moving, clamped to 0..2, so going from 0 to standing takes 0.1 seconds.
			timer += Time.deltaTime * 10;
			if(timer > 2)
				timer = 2;
		}
		else
		{
			timer -= Time.deltaTime * 10;
			if(timer < 0)
				timer = 0;
		}
		return timer >= 1;
	}

	public virtual bool CanFightMelee()
	{
		bool canFight;
		if(fightMode == 0) 
		{
			if(GameState.HeroIsAlive)
			{
				canFight = Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < GameState.GhulMeleeNearRange;
			}
			else
			{
				canFight = false;
			}
		}
		else if(fightMode == 1) 
		{
			if(FindClosestTower())
			{
				canFight = Vector3.Distance(transform.position, FindClosestTower().transform.position) < GameState.GhulTowerFightNearRange;
			}
			else
			{
				canFight = false;
			}
		}
		else
		{
			canFight = false;
		}
		return canFight;
	}

	public virtual GameObject FindClosestTower()
	{
		GameObject[] towers = GameObject.FindGameObjectsWithTag("towerBase");
		float closestDistance = float.PositiveInfinity;
		Vector3 position = transform.position;
		GameObject closest = null;
		for(int i = 0; i < towers.Length; i = checked(i + 1))
		{
			Vector3 offset = towers[i].transform.position - position;
			float sqrDistance = offset.sqrMagnitude;
			if(sqrDistance < closestDistance)
			{
				closest = towers[i];
				closestDistance = sqrDistance;
			}
		}
		return closest;
	}

	public virtual void Main()
	{
		animation["walk"].speed = animeWalkSpeed;
		animation["idle"].speed = animeIdleSpeed;
	}
}
