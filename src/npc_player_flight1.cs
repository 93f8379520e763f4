/*
 * Steers this aircraft with a flocking-style model. Start lifts it to startHeight and takes
 * trans_root as its origin. A looping coroutine refreshes a random push at jittered intervals.
 * Each frame, Move blends damping, random, origin-seeking, avoidance and cohesion forces into a
 * wanted velocity, turns toward it, banks and translates. The whole step runs only while
 * PlayerNumber differs from SelectCharacter.StartPlayer and moveairplane.attackMode is 1. Distance
 * to trans_root picks the TransDamping multiplier, and in Love_mode 1 a five-second coroutine
 * chooses the transform to head for.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;
using Random = UnityEngine.Random;

[Serializable]
public class npc_player_flight1 : MonoBehaviour
{
	public int minSpeed;
	public float turnSpeed;
	public float randomFreq;
	public float randomForce;
	public float toOriginForce;
	public float toOriginRange;
	public float damping;
	public float gravity;
	public float avoidanceRadius;
	public float avoidanceForce;
	public float followVelocity;
	public float followRadius;
	public float bankTurn;
	public bool raycast;
	public float bounce;
	public float farLimit;
	public Transform trans_root;
	private Transform[] trans_set;
	private Transform currentTrans;
	public float TransDamping;
	public int Love_mode;
	public object WeaponShotflag;
	public object Shotflag;
	public int startHeight;
	private Lockon_script Lockon_script;
	private NPC_FlightPath target;
	private Transform origin;
	private Vector3 velocity;
	private Vector3 normalizedVelocity;
	private Vector3 randomPush;
	private Vector3 originPush;
	private Vector3 gravPush;
	private RaycastHit hit;
	private Transform objects;
	private Seagull[] otherSeagulls;
	private Animation animationComponent;
	private Transform transformComponent;
	private bool gliding;
	private float bank;
	private AnimationState glide;
	private object RandamPositionflag;
	private object toAvg;
	private Vector3 wantedVel;
	private object diff;
	private object distance;
	private object velociy;
	/// <summary>
	/// True while RandamPositionSelect waits, so Move starts only one selection at a time.
	/// </summary>
	private bool waitedFlg;
	public int PlayerNumber;

	public npc_player_flight1()
	{
		minSpeed = 60;
		turnSpeed = 0.5f;
		randomFreq = 2f;
		randomForce = 5f;
		toOriginForce = 10f;
		toOriginRange = 10f;
		damping = 20f;
		gravity = 2f;
		avoidanceRadius = 5f;
		avoidanceForce = 30f;
		followVelocity = 100f;
		followRadius = 5f;
		bankTurn = 30f;
		bounce = 0.8f;
		farLimit = 100f;
		TransDamping = 2.5f;
		startHeight = 700;
		RandamPositionflag = 0;
	}

	public virtual void Start()
	{
		if (trans_root == null)
			trans_root = GameObject.Find("attack_route").transform;
		origin = trans_root;
		target = (NPC_FlightPath)GetComponent(typeof(NPC_FlightPath));
		transform.parent = null;
		transformComponent = transform;
		objects = transform;
		Vector3 pos = transform.position;
		pos.y = startHeight;
		transform.position = pos;
		// Runs for the object's lifetime, refreshing randomPush.
		StartCoroutine(UpdateRandom());
	}

	public virtual IEnumerator UpdateRandom()
	{
		while (true)
		{
			randomPush = Random.insideUnitSphere * randomForce;
			// With randomFreq 2, each wait is a random length between 1 and 3 seconds.
			yield return new WaitForSeconds(randomFreq + Random.Range(-randomFreq / 2, randomFreq / 2));
		}
	}

	public virtual void Update()
	{
		// Move finishes its steering before its first yield, so each frame's step happens at once;
		// the trailing wait only delays the coroutine's end.
		StartCoroutine(Move());
	}

	public virtual IEnumerator Move()
	{
		float speed = velocity.magnitude;
		Vector3 avoidPush = Vector3.zero;
		Vector3 avgPoint = Vector3.zero;
		int count = 0;
		float strength = 0;
		Vector3 myPosition = transformComponent.position;
		if (!RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber) && moveairplane.attackMode == 1)
		{
			// objects is set to this same transform in Start, so the neighbour branch is skipped,
			// count stays 0, avoidPush stays zero and toAvg becomes zero.
			Transform other = objects;
			Vector3 forceV;
			float forceDist;
			if (other != transformComponent)
			{
				Vector3 otherPosition = other.position;
				avgPoint += otherPosition;
				count = count + 1;
				forceV = myPosition - otherPosition;
				forceDist = forceV.magnitude;
				if (forceDist < followRadius)
				{
					if (forceDist < avoidanceRadius)
					{
						// Avoidance strength falls linearly from 1 at zero distance to 0 at
						// avoidanceRadius; at distance 2.5 with radius 5 it is 0.5.
						strength = 1f - forceDist / avoidanceRadius;
						if (forceDist > 0)
							avoidPush += forceV / forceDist * strength * avoidanceForce;
					}
					strength = forceDist / followRadius;
				}
			}
			if (count > 0)
			{
				avoidPush /= (float)count;
				toAvg = avgPoint / (float)count - myPosition;
			}
			else
				toAvg = Vector3.zero;
			forceV = origin.position + target.offset - myPosition;
			forceDist = forceV.magnitude;
			// The pull grows with distance: 15 units from origin plus the path offset, with
			// toOriginRange 10, gives strength 1.5 and a push of 15.
			strength = forceDist / toOriginRange;
			if (forceDist > 0)
				originPush = forceV / forceDist * strength * toOriginForce;
			// Lifts a moving aircraft to minSpeed while keeping its direction; the speed > 0 test
			// avoids dividing a zero velocity.
			if (speed < minSpeed && speed > 0)
				velocity = velocity / speed * (float)minSpeed;
			wantedVel = velocity;
			wantedVel -= wantedVel * damping * Time.deltaTime;
			wantedVel += randomPush * Time.deltaTime;
			wantedVel += originPush * Time.deltaTime;
			wantedVel += avoidPush * Time.deltaTime;
			wantedVel += ((Vector3)toAvg).normalized * gravity * Time.deltaTime;
			// Adds 5 percent to x and clamps y to 0–50, so the wanted velocity never points
			// downward.
			wantedVel = new Vector3(wantedVel.x * 1.05f, wantedVel.y, wantedVel.z);
			wantedVel.y = Mathf.Clamp(wantedVel.y, 0, 50);
			diff = transformComponent.InverseTransformDirection(wantedVel - velocity).normalized;
			// bank eases toward the sideways (local x) part of the normalized velocity change;
			// bankTurn later turns it into a roll angle.
			bank = Mathf.Lerp(bank, RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(diff, "x")), Time.deltaTime * 2f);
			// Turns by at most turnSpeed radians per second, and changes magnitude by at most 100
			// per call.
			velocity = Vector3.RotateTowards(velocity, wantedVel, turnSpeed * Time.deltaTime, 100f);
			float dist1 = Vector3.Distance(trans_root.position, transform.position);
			// With farLimit 100: beyond 100 units from trans_root the multiplier is 2.5, from 50
			// to 100 it is 1, and under 50 it is 2.
			if (dist1 > farLimit)
			{
				velociy = Vector3.Normalize(trans_root.position - transform.position);
				TransDamping = 2.5f;
			}
			else
			if (dist1 <= farLimit && dist1 >= 50f)
			{
				velociy = Vector3.Normalize(trans_root.position - transform.position);
				TransDamping = 1f;
			}
			else
				TransDamping = 2f;
			if (Lockon_script.targetEnemy != null)
			{
				float dist = Vector3.Distance(Lockon_script.targetEnemy.transform.position, transform.position);
				if (dist > farLimit)
					velociy = Vector3.Normalize(Lockon_script.targetEnemy.transform.position - transform.position);
			}
			if (Love_mode == 1)
			{
				if (Equals(RandamPositionflag, 0) && !waitedFlg)
					StartCoroutine(RandamPositionSelect());
				// RandamPositionSelect sets currentTrans before its first yield, so it is already
				// assigned on the first Love_mode frame.
				velociy = Vector3.Normalize(currentTrans.position - transform.position);
				float dist2 = Vector3.Distance(currentTrans.position, transform.position);
				TransDamping = 2f;
			}
			transformComponent.rotation = Quaternion.LookRotation(velocity);
			transformComponent.Rotate(0, 0, -bank * bankTurn);
			distance = speed * Time.deltaTime;
			// distance is this frame's travel length; a hit within it reflects velocity off the
			// surface and scales it by bounce (0.8) instead of moving.
			if (raycast && RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", distance, 0f)) && Physics.Raycast(myPosition, velocity, out hit, RuntimeServices.UnboxSingle(distance)))
				velocity = Vector3.Reflect(velocity, hit.normal) * bounce;
			else
				transformComponent.Translate(velocity * TransDamping * Time.deltaTime, Space.World);
			normalizedVelocity = velocity.normalized;
			if (Input.GetButtonDown("Fire5"))
			{
				Shotflag = 1;
				WeaponShotflag = 1;
			}
		}
		yield return new WaitForSeconds(0.15f);
	}

	public virtual IEnumerator RandamPositionSelect()
	{
		bool bossAwake = true;
		waitedFlg = true;
		// Integer Random.Range excludes its upper bound, so routeIndex is 0 and the non-boss case
		// takes attack_route1.
		int routeIndex = Random.Range(0, 1);
		// When the boss flag is true, heads for an object tagged "enemy"; if none is found,
		// currentTrans falls back to trans_root.
		if (GameFlowController.BossAwakeFlg == bossAwake)
			currentTrans = GameObject.FindWithTag("enemy")?.transform;
		else if (routeIndex == 0)
			currentTrans = GameObject.Find("attack_route1").transform;
		if (currentTrans == null)
			currentTrans = trans_root;
		// Keeps waitedFlg true for five seconds so a new selection is not started every frame.
		yield return new WaitForSeconds(5f);
		RandamPositionflag = 0;
		waitedFlg = false;
	}

	public virtual void Main()
	{
		randomFreq = 0 / randomFreq;
	}
}
