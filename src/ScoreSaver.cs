/*
 * Copies save.level3Score into the Inspector-visible savedScore every frame, so the field mirrors
 * the latest third-level score.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class ScoreSaver : MonoBehaviour
{
	public int savedScore;

	public ScoreSaver()
	{
	}

	public virtual void Update()
	{
		savedScore = save.level3Score;
	}

	public virtual void Main()
	{
	}
} // class ScoreSaver
