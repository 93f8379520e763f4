/*
 * Places lock-on crosshairs over a chosen enemy each frame. Update toggles auto-aim on Right
 * Control, copying the choice into the static AutoAimFlg, then starts checkCrosshair, which does
 * all its work on that frame before its closing wait. With auto-aim on, or with no current target,
 * the target is AimTarget; otherwise the nearest enemy that passes the cone, distance and screen
 * tests is chosen. The static targetEnemy, EnemyDistance and cross_changeflg are shared with other
 * scripts, and cross_changeflg picks which of two crosshairs shows.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Lockon_script : MonoBehaviour
{
	public GUITexture crosshair;
	
	public GUITexture crosshair2;
	
	public GUITexture[] crosshair_s;
	
	public Transform[] targetWeapon;
	
	public float maxTargetDistance = 500f;
	
	public Camera mainCamera;
	
	public Transform myTrans;
	
	public static GameObject targetEnemy;
	
	public static float EnemyDistance;
	
	public static int cross_changeflg;
	
	public float shootAngle = 60f;
	
	public bool autoAimFlg = true;
	
	public static bool AutoAimFlg;

	public GameObject AimTarget;

	public virtual void Start()
	{	
		if(SelectCharacter.currentPlayer != null) myTrans = ((GameObject)SelectCharacter.currentPlayer).transform;
	}
	
	public virtual void Update()
	{
		if(Input.GetKeyDown(KeyCode.RightControl))
		{
			autoAimFlg = !autoAimFlg;
			AutoAimFlg = autoAimFlg;
		}
		
		StartCoroutine(checkCrosshair());
	}
	
	public virtual IEnumerator checkCrosshair()
	{
		Vector3 screenPos = default(Vector3);
		Vector2 viewportPos = default(Vector2);
		if(crosshair)
		{
			// Auto-aim off with no target also takes AimTarget, so the nearest-enemy search runs
			// only once some target is already held.
			if(autoAimFlg || targetEnemy == null)
				targetEnemy = AimTarget;
			else
			{

			float maxProximity = maxTargetDistance;
			GameObject[] blips = GameObject.FindGameObjectsWithTag("Enemy");
			int i = 0;
			int blipCnt = blips.Length;

			for( ; i < blipCnt; i = i + 1)
			{
				Vector3 difference = blips[i].transform.position - myTrans.position;
				Vector3 forward = myTrans.TransformDirection(Vector3.forward);
				float angle = Vector3.Angle(difference, forward); 
			
				// Example: with shootAngle 60, an enemy 200 units away at 45 degrees off the
				// player's forward passes. 200 is under maxProximity 500, so it becomes the new
				// limit, and at viewport (0.5, 0.5) with positive depth it becomes the target.
				if(angle < shootAngle)
				{
					float distance = difference.magnitude;
					if(distance > 1.0f )
					{
						float proximity = distance;
						if(proximity < maxProximity)
						{
							// The limit drops only for an enemy that passes the screen test below.
							// If no enemy passes, the previous targetEnemy is kept.
							screenPos = Camera.main.WorldToScreenPoint(blips[i].transform.position);
							viewportPos = Camera.main.WorldToViewportPoint(blips[i].transform.position);
						
							// Requires the enemy to be in the central 80 percent of the viewport
							// and in front of the camera, since positive z means ahead of it.
							if(0.1f < viewportPos.x
							&& 0.9f > viewportPos.x
							&& 0.1f < viewportPos.y
							&& 0.9f > viewportPos.y
							&& 0 < screenPos.z)
							{
								maxProximity = proximity;
								EnemyDistance = maxProximity;
								targetEnemy = blips[i];
							}
						}
					}
				}
			}
			}
		}
			
		if(targetEnemy)
		{
			if(cross_changeflg != 1)
			{
				// GUITexture positions are in viewport units, so the projected point is used
				// directly. The unused crosshair is parked at -1000 to take it off screen.
				crosshair.transform.position = Camera.main.WorldToViewportPoint( targetEnemy.transform.position );
				crosshair2.transform.position = new Vector3(-1000, -1000, -1000);

				crosshair_s[0].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[0].position);
				crosshair_s[1].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[1].position);
				crosshair_s[2].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[2].position);
				crosshair_s[3].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[3].position);
				crosshair_s[4].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[4].position);
				crosshair_s[5].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[5].position);				
			}
			
			else
			{
				crosshair2.transform.position = Camera.main.WorldToViewportPoint( targetEnemy.transform.position );
				crosshair.transform.position = new Vector3(-1000, -1000, -1000);		
				
				crosshair_s[0].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[0].position);
				crosshair_s[1].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[1].position);
				crosshair_s[2].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[2].position);
				crosshair_s[3].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[3].position);
				crosshair_s[4].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[4].position);
				crosshair_s[5].transform.position = Camera.main.WorldToViewportPoint(targetWeapon[5].position);					
				
			}
		}
		
		else
		{
			crosshair.transform.position = new Vector3(-1000, -1000, -1000);
			crosshair2.transform.position = new Vector3(-1000, -1000, -1000);
				
			crosshair_s[0].transform.position = new Vector3(-1000, -1000, -1000);
			crosshair_s[1].transform.position = new Vector3(-1000, -1000, -1000);
			crosshair_s[2].transform.position = new Vector3(-1000, -1000, -1000);
			crosshair_s[3].transform.position = new Vector3(-1000, -1000, -1000);
			crosshair_s[4].transform.position = new Vector3(-1000, -1000, -1000);
			crosshair_s[5].transform.position = new Vector3(-1000, -1000, -1000);				
		}
		yield return new WaitForSeconds(0.5f);

	}
	
	public virtual void Main()
	{
	}
}
