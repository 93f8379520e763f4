/*
 * Trigger contact sets qt and test to 1 on entry and to 0 on exit.
 */
using UnityEngine;

[System.Serializable]
public class sensorfront : MonoBehaviour
{
	public static int qt;
	public int test;

	static sensorfront()
	{
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		qt = 1;
		test = 1;
	}

	public virtual void OnTriggerExit(Collider other)
	{
		qt = 0;
		test = 0;
	}
}
