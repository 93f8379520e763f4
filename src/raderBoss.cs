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
		object obj1 = SelectCharacter.currentPlayer;
		if (!(obj1 is GameObject)) obj1 = (GameObject)Boo.Lang.Runtime.RuntimeServices.Coerce(obj1, typeof(GameObject));
		GameObject player = (GameObject)obj1;
		Vector3 pos;
		pos = default(Vector3);
		float distX = Vector3.Distance(player.transform.position, enemy.transform.position);
		float distY = player.transform.position.x - enemy.transform.position.x;
		float distZ = player.transform.position.z - enemy.transform.position.z;
		float direction = Mathf.Atan2(distY, distZ) * 57.29578f - 270 - player.transform.eulerAngles.y;
		float directionX = distX * Mathf.Cos(direction * 0.017453292f);
		float directionY = distX * Mathf.Sin(direction * 0.017453292f);
		pos = new Vector3(transform.position.x, transform.position.y, transform.position.z) + new Vector3(directionX * 20, directionY * 20, (float)0);
		Quaternion temp = Quaternion.LookRotation(pos);
		Quaternion qua = Quaternion.Slerp(transform.rotation, temp, Time.deltaTime * 2);
		float roll = qua.z;
		Quaternion rot = transform.rotation;
		rot.z = roll;
		transform.rotation = rot;
	}
}
