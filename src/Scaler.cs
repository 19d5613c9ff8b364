using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Scaler : MonoBehaviour
{
	public float CurrentScale;

	public Scaler()
	{
		CurrentScale = 0.2f;
	}

	public virtual void Update()
	{
		// The last step can overshoot below zero, and the negative value is then held and applied
		// to the transform.
		if (CurrentScale > 0)
		{
			// At 0.5 per second, the default 0.2 reaches zero after about 0.4 seconds.
			CurrentScale -= Time.deltaTime * 0.5f;
		}
		// localScale returns a copy, so the changed scale must be written back.
		Vector3 localScale = transform.localScale;
		localScale.z = CurrentScale;
		localScale.y = CurrentScale;
		localScale.x = CurrentScale;
		transform.localScale = localScale;
	}
}
