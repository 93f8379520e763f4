/*
 * Static qv becomes 1 when a collider enters this trigger and 0 when one leaves.
 */
using UnityEngine;

[System.Serializable]
public class sensorrear : MonoBehaviour
{
	public static int qv;

	static sensorrear()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		qv = 1;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		qv = 0;
	}
}
