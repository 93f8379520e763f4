/*
 * Team-select camera. Left and Right arrows step the highlight through the characters, wrapping;
 * CurrentSelect is its 0-based index and CurrentPlayer its 1-based character number. LateUpdate
 * eases the camera toward the highlighted character and aims at it.
 */
using UnityEngine;

[System.Serializable]
public class CharSelectSmoothFollow : MonoBehaviour
{
	public Transform[] targets;
	public float distance = 10f;
	public float height = 2f;
	public float damping = 3f;
	public static int CurrentSelect;
	public static int CurrentPlayer = 1;
	
	public virtual void Start()
	{
		CurrentSelect = 0;
		CurrentPlayer = 1;
	}
	
	public virtual void Update()
	{
		if (Input.GetKeyDown(KeyCode.RightArrow))
			CurrentSelect = (CurrentSelect + 1) % targets.Length;
		if (Input.GetKeyDown(KeyCode.LeftArrow))
			CurrentSelect = (CurrentSelect + targets.Length - 1) % targets.Length;
		CurrentPlayer = CurrentSelect + 1;
	}
	
	public virtual void LateUpdate()
	{
		Transform target = targets[CurrentSelect];
		Vector3 wanted = target.position + target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(target);
	}
}
