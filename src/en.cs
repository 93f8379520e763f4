/*
 * Each frame, turns this object slightly by a direction built from its own position shifted by the
 * enemy-minus-player gap, then zeroes the x and y parts of its rotation quaternion.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class en : MonoBehaviour
{

	public en()
	{
	}

	public virtual void Update()
	{
		GameObject enemy = GameObject.FindWithTag("Enemy");
		// Without an Enemy-tagged object, nothing rotates this frame.
		if (!enemy) return;
		GameObject player = (GameObject)SelectCharacter.currentPlayer;
		Vector3 pattern = new Vector3(transform.position.x + (enemy.transform.position.x - player.transform.position.x), transform.position.y + (enemy.transform.position.z - player.transform.position.z), transform.position.z).normalized;
		transform.Rotate(pattern * Time.deltaTime);
		Quaternion rotX = transform.rotation;
		rotX.x = 0;
		transform.rotation = rotX;
		Quaternion rotY = transform.rotation;
		rotY.y = 0;
		transform.rotation = rotY;
	}
}
