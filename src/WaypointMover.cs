/*
 * Drives a rigidbody along the waypoint array at constant speed. It aims at each waypoint's x and
 * z at its own height and turns slowly toward its direction of travel. Travel starts at waypoint
 * 1, not 0.
 */
using UnityEngine;
using System;


[Serializable]
public class WaypointMover : MonoBehaviour
{
	public Transform[] waypoint;
	public float speed = 35;
	private int currentWaypoint = 1;
	private bool loop = true;
	public int lookatTimer;
	public int MaxWayPoint = 3;
	public GameObject eyeObject;

	public virtual void Update()
	{
		Vector3 target = new Vector3(waypoint[currentWaypoint].position.x, transform.position.y, waypoint[currentWaypoint].position.z);
		Vector3 direction = target - transform.position;
		// Within 1 unit of its waypoint the mover heads for the next one, going round to the first.
		if(direction.magnitude < 1)
			currentWaypoint = checked(currentWaypoint + 1) % waypoint.Length;
		rigidbody.velocity = direction.normalized * speed;
		Quaternion rotation = Quaternion.LookRotation(direction);
		transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 0.5f);
		timerSwitcher();
		// Each frame prints whether the Eye on eyeObject can see, followed by that object's name.
		Eye eye = eyeObject.GetComponent<Eye>();
		print(string.Empty + eye.CanSee() + eyeObject.name);
	}

	/// <summary>
	/// lookatTimer counts up to 100 one step per frame, then wraps to 0.
	/// </summary>
	public virtual void timerSwitcher()
	{
		if(lookatTimer < 100)
			lookatTimer = checked(lookatTimer + 1);
		else
			lookatTimer = 0;
	}

	public virtual void Main()
	{
	}
}
