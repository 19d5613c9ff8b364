/*
 * Turns its object every frame to face the camera, falling back to the object named Main Camera
 * when none is assigned.
 */
using UnityEngine;
using System;


[Serializable]
public class BillBoard : MonoBehaviour
{
	[HideInInspector]
	public GameObject cameraToLookAt;

	public virtual void Start()
	{
		if(!cameraToLookAt)
			cameraToLookAt = GameObject.Find("Main Camera");
	}

	public virtual void Update()
	{
		transform.LookAt(cameraToLookAt.transform.position);
	}

	public virtual void Main()
	{
	}
}
