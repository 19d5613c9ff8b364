/*
 * Spins the Camtracker transform around the vertical axis at speed degrees per second while the
 * mouse hovers over this object.
 */
using UnityEngine;
using System;


[Serializable]
public class Camera : MonoBehaviour
{
	public Transform Camtracker;
	public int Derection = 1;
	public float speed = 15;

	public virtual void OnMouseOver()
	{
		Camtracker.transform.Rotate(Vector3.up * Time.deltaTime * speed);
	}

	public virtual void Main()
	{
	}
}
