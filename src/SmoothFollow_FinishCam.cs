/*
 * Finish camera root: eases toward the character that SelectCharacter names in currentTarget and
 * aims at it.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow_FinishCam : MonoBehaviour
{
	public Transform currentTarget;
	public float distance = 10f;
	public float height = 3f;
	public float damping = 2f;
	
	public virtual void LateUpdate()
	{
		if (!currentTarget)
			return;
		Vector3 wanted = currentTarget.position - currentTarget.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
		transform.LookAt(currentTarget);
	}
}
