/*
 * Waving grows and shrinks an object's uniform scale between 0 and maxim at speed units per
 * second. WinEffect shows its renderer only while GameState.winLevel is set.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class Waving : MonoBehaviour
{
	public bool dire;
	public float maxim;
	public float wave;
	public float speed;

	public Waving()
	{
		dire = true;
		maxim = 1f;
		speed = 0.1f;
	}

	public virtual void Start()
	{
		Vector3 scale = transform.localScale;
		scale.z = wave;
		scale.y = wave;
		scale.x = wave;
		transform.localScale = scale;
	}

	public virtual void Update()
	{
		// The direction flips only after wave passes a bound, so it overshoots by up to one step.
		// On the frame dire turns false, the second block also runs and undoes that frame's
		// increase.
		if (dire) {
			wave += speed * Time.deltaTime;
			if (wave > maxim) {
				dire = false;
			}
		}
		if (!dire) {
			wave -= speed * Time.deltaTime;
			if (wave < 0) {
				dire = true;
			}
		}
		Vector3 scale = transform.localScale;
		scale.z = wave;
		scale.y = wave;
		scale.x = wave;
		transform.localScale = scale;
	}

	public virtual void Main()
	{
	}
} // class Waving

[System.Serializable]
public class WinEffect : MonoBehaviour
{
	public WinEffect()
	{
	}

	public virtual void Update()
	{
		if (GameState.winLevel) {
			renderer.enabled = true;
		} else {
			renderer.enabled = false;
		}
	}

	public virtual void Main()
	{
	}
} // class WinEffect
