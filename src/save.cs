/*
 * Keeps one static score per level, five in all, shared by every script; ScoreSaver reads
 * level3Score each frame.
 */
using UnityEngine;
using System;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class save : MonoBehaviour
{
	public static int level1Score;
	public static int level2Score;
	public static int level3Score;
	public static int level4Score;
	public static int level5Score;

	public save()
	{
	}

	public virtual void Main()
	{
	}
} // class save
