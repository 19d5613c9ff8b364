/*
 * Plays or stops the "walk" animation each frame, depending on whether the object moved since the
 * last frame. A timer smooths this so that brief stops or starts don't flicker.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class WalkAnimator : MonoBehaviour
{
	private Vector3 TempPosition;
	private float MoveSpeed;
	public float timer;

	public WalkAnimator()
	{
	}

	public virtual void Update()
	{
		if (IsStanding()) {
			animation.Stop("walk");
		} else {
			animation.Play("walk");
		}
	}

	public virtual bool IsStanding()
	{
		// Distance moved since the previous frame, scaled by 500; e.g. 0.002 units gives 1, the
		// threshold below which the object counts as still.
		MoveSpeed = Vector3.Distance(TempPosition, transform.position) * 500;
		TempPosition = transform.position;
		if (MoveSpeed < 1f) {
			// The timer rises 10 per second while still and falls while moving, clamped to 0..2.
			// Standing is reported from 1, so leaving either settled end takes about 0.1 s of the
			// new state.
			timer += Time.deltaTime * 10;
			if (timer > 2) {
				timer = 2f;
			}
		} else {
			timer -= Time.deltaTime * 10;
			if (timer < 0) {
				timer = 0;
			}
		}
		return timer >= 1f;
	}

	public virtual void Main()
	{
	}
} // class WalkAnimator
