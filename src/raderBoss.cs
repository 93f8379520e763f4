/*
 * Each frame, measures the enemy's bearing relative to the player's heading and eases toward a
 * point offset by it. Only the z quaternion part of the eased rotation is kept.
 */
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class raderBoss : MonoBehaviour
{
	public raderBoss()
	{
	}

	public virtual void Update()
	{
		GameObject enemy = GameObject.FindWithTag("Enemy");
		if (!enemy) return;
		GameObject player = (GameObject)SelectCharacter.currentPlayer;
		float distance = Vector3.Distance(player.transform.position, enemy.transform.position);
		float distX = player.transform.position.x - enemy.transform.position.x;
		float distZ = player.transform.position.z - enemy.transform.position.z;
		// The bearing is the player-from-enemy angle in degrees, shifted by 270 and by the
		// player's yaw; cosine and sine then turn it into x and y offsets scaled by distance and
		// by 20.
		float direction = Mathf.Atan2(distX, distZ) * Mathf.Rad2Deg - 270 - player.transform.eulerAngles.y;
		float directionX = distance * Mathf.Cos(direction * Mathf.Deg2Rad);
		float directionY = distance * Mathf.Sin(direction * Mathf.Deg2Rad);
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z) + new Vector3(directionX * 20, directionY * 20, 0);
		Quaternion lookRotation = Quaternion.LookRotation(pos);
		Quaternion eased = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * 2);
		float roll = eased.z;
		Quaternion rot = transform.rotation;
		rot.z = roll;
		transform.rotation = rot;
	}
}
