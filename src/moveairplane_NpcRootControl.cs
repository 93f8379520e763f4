/*
 * Keeps this object trailing the current player. Start snaps it to the player's pose, then lowers
 * it by HeightBias. Every frame, Update caches the player's Transform in the shared static
 * PlayerTrans and starts a coroutine that eases position and rotation toward it. The coroutine
 * does all its work before its first yield, so the wait at its end delays nothing.
 */
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[System.Serializable]
public class moveairplane_NpcRootControl : MonoBehaviour
{
	public static Transform PlayerTrans;
	public float HeightBias;
	public float RotlateBias;
	public float RotatiezBias;
	public float RotLateTime;

	public moveairplane_NpcRootControl()
	{
		HeightBias = 5f;
		RotlateBias = 10f;
		RotatiezBias = 8f;
		RotLateTime = 1f;
	}

	public virtual void Start()
	{
		if (!Equals(SelectCharacter.currentPlayer, null))
		{
			transform.position = (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
			transform.rotation = (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
			// With the default HeightBias of 5, a player at y=100 puts this object at y=95.
			float height = transform.position.y - HeightBias;
			Vector3 pos = transform.position;
			pos.y = height;
			transform.position = pos;
			transform.position = (Vector3)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
			transform.rotation = (Quaternion)UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
			float newHeight = transform.position.y - HeightBias;
			Vector3 newPos = transform.position;
			newPos.y = newHeight;
			transform.position = newPos;
		}
	}

	public virtual void Update()
	{
		if (RuntimeServices.ToBool(SelectCharacter.currentPlayer))
			PlayerTrans = (Transform)UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
		// PlayerTrans is static, so it keeps the last cached Transform on frames when
		// currentPlayer is not set.
		if (PlayerTrans) StartCoroutine(TransNPC());
	}

	public virtual IEnumerator TransNPC()
	{
		transform.position = Vector3.Lerp(transform.position, PlayerTrans.transform.position, Time.deltaTime * 20);
		transform.rotation = Quaternion.Slerp(transform.rotation, PlayerTrans.transform.rotation, Time.deltaTime * RotlateBias);
		// Shrinks the z quaternion part by RotatiezBias (8 by default), which damps roll; for
		// example, 0.4 becomes 0.05.
		float roll = transform.rotation.z / RotatiezBias;
		Quaternion rot = transform.rotation;
		rot.z = roll;
		transform.rotation = rot;
		yield return new WaitForSeconds(0.15f);
	}
}
