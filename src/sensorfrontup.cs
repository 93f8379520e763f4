/*
 * Static qu becomes 1 when a collider enters this trigger and 0 when one leaves.
 */
using UnityEngine;

[System.Serializable]
public class sensorfrontup : MonoBehaviour
{
	public static int qu;

	static sensorfrontup()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		qu = 1;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		qu = 0;
	}
}
