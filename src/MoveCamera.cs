/*
 * Flies the camera through waypoints: Start snaps to the first one. Once the static MoveCamera_flg
 * is nonzero, LateUpdate blends position and rotation toward each next waypoint and then aims at
 * the selected character, which Update refreshes every frame. After the last waypoint the
 * component disables itself.
 */
using UnityEngine;

[System.Serializable]
public class MoveCamera : MonoBehaviour
{
	public virtual void Start ()
	{
		this.currentWaypoint = 0;
		MoveCamera.MoveCamera_flg = 0;
		this.target = (Transform)UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
		if (waypoints.Length > 0)
		{
			camera.transform.position = waypoints[this.currentWaypoint].transform.position;
			camera.transform.rotation = waypoints[this.currentWaypoint].transform.rotation;
			this.currentWaypoint = this.currentWaypoint + 1;
			this.timeAtLastWaypoint = Time.time;
		}
		
	}
	
	public virtual void Update ()
	{
		this.target = (Transform)UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
	}
	
	public virtual void LateUpdate ()
	{
		if (MoveCamera.MoveCamera_flg != 0)
		{
			if (waypoints.Length > this.currentWaypoint)
			{
				// waypointsTime is indexed by the destination waypoint. For example, 2 seconds
				// into a 4-second leg gives t = 0.5.
				float t = (Time.time - this.timeAtLastWaypoint) / waypointsTime[this.currentWaypoint];
				t = Mathf.Clamp01(t);
				Transform prevMark = waypoints[this.currentWaypoint - 1].transform;
				Transform nextMark = waypoints[this.currentWaypoint].transform;
				camera.transform.position = Vector3.Lerp(prevMark.position, nextMark.position, t);
				camera.transform.rotation = Quaternion.Lerp(prevMark.rotation, nextMark.rotation, t);
				// camera.transform is this same transform, so LookAt replaces the blended rotation
				// on every frame.
				transform.LookAt(this.target);
				if (!(t < 1f))
				{
					this.currentWaypoint = this.currentWaypoint + 1;
					this.timeAtLastWaypoint = Time.time;
				}
				
			}
			else
			{
				this.enabled = false;
			}
			
		}
		
	}
	
	public virtual void Main ()
	{
	}
	
	public Transform[] waypoints;
	
	public float[] waypointsTime;
	
	public Transform[] mover;
	
	public static int MoveCamera_flg;
	
	private int currentWaypoint;
	
	private float timeAtLastWaypoint;
	
	private Transform target;
	
	private int StartPlayer;
}
