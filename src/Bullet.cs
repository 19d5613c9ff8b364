/*
 * Hurts the hero on contact, measured against where the hero stood when this object started rather
 * than where it is now.
 */
using UnityEngine;
using System;



[Serializable]
public class Bullet : MonoBehaviour
{
	public int level;
	public int sideOfFight;
	public Transform bloodObject;
	private GameObject HeroObject;
	private Vector3 poseOfHero;

	public virtual void Start()
	{
		if(!HeroObject)
			HeroObject = GameObject.FindWithTag("Hero");
		if(HeroObject)
			poseOfHero = HeroObject.transform.position;
	}

	public virtual void Update()
	{
		if(Vector3.Distance(poseOfHero, transform.position) < 1)
		{
			// Destroy takes effect after the frame, so the damage and blood below still happen.
			UnityEngine.Object.Destroy(gameObject);
			Damage damage = HeroObject.GetComponent<Damage>();
			damage.Health = damage.Health - 5;
			UnityEngine.Object.Instantiate(bloodObject, transform.position, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
