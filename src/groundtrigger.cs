/*
 * Raises the shared triggered flag on any trigger entry and clears it on any exit.
 */
using UnityEngine;

[System.Serializable]
public class groundtrigger : MonoBehaviour
{
	public static int triggered;

	public virtual void OnTriggerEnter(Collider other)
	{
		triggered = 1;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		triggered = 0;
	}
}
