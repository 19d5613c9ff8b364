/*
 * Calls RunOnce on the first Update and never again for this instance; subclasses override the
 * empty RunOnce to do one-time work.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class onetimeTrigger : MonoBehaviour
{
	private bool runOnceCalled;

	public onetimeTrigger()
	{
	}

	public virtual void Update()
	{
		if (!runOnceCalled) {
			RunOnce();
			// The flag is set only after RunOnce returns, so if RunOnce throws it is tried again
			// next frame.
			runOnceCalled = true;
		}
	}

	public virtual void RunOnce()
	{
	}

	public virtual void Main()
	{
	}
} // class onetimeTrigger
