/// <summary>
/// Applies enemy collision damage to the player craft and drives its hit reactions. Awake finds the
/// camera and two effect cubes by scene path, hides the cubes and loads hitPoints. Each qualifying
/// collision then runs as a coroutine: it picks the hit side, subtracts damage and flashes an
/// overlay. Depending on thresholds read from Damagemeter.damage, it also starts smoke, the blood
/// overlay, or Detonate with game over. A hitFlag latch lets only one collision at a time run the
/// full reaction, until hitWait clears it. shieldOn, FadeIn and FadeOut share the fade field to
/// tint the shield and then hide it.
/// </summary>
[System.Serializable]
public class CharacterDamage : UnityEngine.MonoBehaviour
{

	/// <summary>
	/// Current hit points. Awake overwrites any inspector value with StarthitPoints, and
	/// Damagemeter copies this value every frame.
	/// </summary>
	public int hitPoints;
	public int StarthitPoints = 500;
	public UnityEngine.Transform deadReplacement;
	public UnityEngine.AudioClip dieSound;
	public UnityEngine.GameObject explosionemit;
	public UnityEngine.AudioClip explosionSound;
	public UnityEngine.ParticleEmitter SmokeEmit;
	public UnityEngine.Texture2D[] lifebar;
	int Pl_health;
	public UnityEngine.GameObject deademit;
	public UnityEngine.GameObject deademit2;
	public UnityEngine.Transform deademitpos;
	public UnityEngine.GUISkin mainskin;
	public UnityEngine.GameObject mainCamera;
	/// <summary>
	/// Contact point of the last handled hit, kept static so shieldOn can spawn its effect there.
	/// </summary>
	public static UnityEngine.Vector3 hit_Pos;
	public static UnityEngine.Vector3 hit_Dir;
	public float maxHitLimit = 100f;
	public UnityEngine.GameObject hitFilter;
	public UnityEngine.GameObject hitFilter_A;
	public UnityEngine.Light mahoulight;
	public float durationFade = 1f;
	/// <summary>
	/// Divisor for FadeOut's per-step decrement; larger values make the shield fade more slowly.
	/// </summary>
	public float durationFade1 = 60f;
	/// <summary>
	/// Shield tint level shared by FadeIn and FadeOut; both coroutines can be writing it at the
	/// same time.
	/// </summary>
	public float fade = 0f;
	public UnityEngine.Color colorStart = UnityEngine.Color.black;
	public object emitflag;
	public UnityEngine.GameObject shield;
	public UnityEngine.GameObject explosionemit2;
	public static object shield_on;
	public int PlayerNumber;
	/// <summary>
	/// Latch that is 1 while a hit reaction is in progress, so overlapping collisions skip it;
	/// hitWait sets it back to 0.
	/// </summary>
	int hitFlag;
	
	/// <summary>
	/// Runs before any collision can arrive, so the effect objects are found and hidden and
	/// hitPoints is reset before damage can be applied.
	/// </summary>
	public virtual void  Awake (){
		this.mainCamera = ((UnityEngine.GameObject)UnityEngine.GameObject.Find("CamObject/mainCamera"));
		this.hitFilter = ((UnityEngine.GameObject)UnityEngine.GameObject.Find("CamObject/mainCamera/effectCube_ripple"));
		this.hitFilter_A = ((UnityEngine.GameObject)UnityEngine.GameObject.Find("CamObject/mainCamera/effectCube_blood"));
		if(this.SmokeEmit != null)
		{
			this.SmokeEmit.enabled = false;
		}
		if(this.hitFilter != null)
		{
			this.hitFilter.renderer.enabled = false;
		}
		if(this.hitFilter_A != null)
		{
			this.hitFilter_A.renderer.enabled = false;
		}
		this.hitPoints = this.StarthitPoints;
	}
	
	public virtual void  Update (){
	}
	
	/// <summary>
	/// Called once Damagemeter.damage reaches 0. PlayClipAtPoint plays through a temporary audio
	/// source, so the sound does not depend on this object. The wreck prefab is spawned at the
	/// craft's pose, and its children are matched to the live ones.
	/// </summary>
	public virtual void  Detonate (){
		if(this.dieSound != null)
		{
			UnityEngine.AudioSource.PlayClipAtPoint(this.dieSound, this.transform.position);
		}
		if(this.deadReplacement != null)
		{
			UnityEngine.Transform dead = (UnityEngine.Transform)UnityEngine.Object.Instantiate(this.deadReplacement, this.transform.position, this.transform.rotation);
			CharacterDamage.CopyTransformsRecurse(this.transform, dead);
		}
	}
	
	/// <summary>
	/// Copies world position and rotation from src to dst, then walks dst's children and recurses
	/// into the src child with the same name. A child with no name match keeps its instantiated
	/// pose, and so do its descendants.
	/// </summary>
	public static  void  CopyTransformsRecurse ( UnityEngine.Transform src ,   UnityEngine.Transform dst  ){
		dst.position = src.position;
		dst.rotation = src.rotation;
		foreach (UnityEngine.Transform child  in dst) {
			UnityEngine.Transform match = src.Find(child.name);
			if(match != null)
			{
				CharacterDamage.CopyTransformsRecurse(match, child);
			}
		}
	}
	
	/// <summary>
	/// Unity runs this as a coroutine because it returns IEnumerator, so the waits below delay the
	/// rest of this hit without blocking the frame. Collisions with player weapons and enemy bodies
	/// are ignored entirely.
	/// </summary>
	public virtual  System.Collections.IEnumerator  OnCollisionEnter ( UnityEngine.Collision collisionInfo  ){
		if(collisionInfo.gameObject.tag != "PlayerWeapon" && collisionInfo.gameObject.tag != "Enemy")
		{
			UnityEngine.Vector3 hit_Dir = collisionInfo.contacts[0].point - this.transform.position;
			// The craft's left axis in world space, dotted with the vector to the contact, is
			// positive when the hit lands on the left side. For example, a contact 2 units to the
			// left gives a positive dot and takes the left branch.
			UnityEngine.Vector3 fwdLft = this.transform.TransformDirection(UnityEngine.Vector3.left);
			if(this.hitFlag == 0)
			{
				this.hitFlag = 1;
				if(!(UnityEngine.Vector3.Dot(fwdLft, hit_Dir) <= 0))
				{
					UnityEngine.Debug.Log("Hit from Left");
					MixingCrossfade.hitL = 1;
					this.mainCamera.animation.Play("Cam_jiggle Animation");
					// Damage is skipped after game over or once hit points are gone, but the shake
					// and flash still play. EnemyBullet costs 10 and EnemyBulletL costs 30, so
					// from 500 it takes 50 small hits; other tags cost nothing. A 30-point hit at
					// 20 leaves -10.
					if(moveairplane.gameover == 0 && this.hitPoints > 0)
					{
						if((collisionInfo.gameObject.tag == "EnemyBullet"))
						{
							if((this.hitPoints <= 300))
							{
								this.hitPoints = this.hitPoints - 10;
							}
							else
							{
								this.hitPoints = this.hitPoints - 10;
							}
						}
						else
						{
							if((collisionInfo.gameObject.tag == "EnemyBulletL"))
							{
								this.hitPoints = this.hitPoints - 30;
							}
						}
					}
					// The ripple overlay shows for 0.2 s, and that wait also gives
					// Damagemeter.Update frames to copy the reduced hitPoints before the
					// thresholds below read it.
					if(this.hitFilter != null)
					{
						this.hitFilter.renderer.enabled = true;
					}
					yield return new UnityEngine.WaitForSeconds(0.2f);
					if(this.hitFilter != null)
					{
						this.hitFilter.renderer.enabled = false;
					}
				}
				else
				{
					UnityEngine.Debug.Log("Hit from right");
					MixingCrossfade.hitR = 1;
					this.mainCamera.animation.Play("Cam_jiggle Animation");
					if(moveairplane.gameover == 0 && this.hitPoints > 0)
					{
						if((collisionInfo.gameObject.tag == "EnemyBullet"))
						{
							if((this.hitPoints <= 300))
							{
								this.hitPoints = this.hitPoints - 10;
							}
							else
							{
								this.hitPoints = this.hitPoints - 10;
							}
						}
						else
						{
							if((collisionInfo.gameObject.tag == "EnemyBulletL"))
							{
								this.hitPoints = this.hitPoints - 30;
							}
						}
					}
					if(this.hitFilter != null)
					{
						this.hitFilter.renderer.enabled = true;
					}
					yield return new UnityEngine.WaitForSeconds(0.2f);
					if(this.hitFilter != null)
					{
						this.hitFilter.renderer.enabled = false;
					}
				}
				if((collisionInfo.contacts[0].point != null))
				{
					// Stored before shieldOn starts, so the shield effect spawns at this contact.
					CharacterDamage.hit_Pos = collisionInfo.contacts[0].point;
				}
				this.Pl_health = this.Pl_health - 1;
				// With 5 lifebar textures the index stays within 0..4; from 0, the decrement to -1
				// clamps back to 0.
				this.Pl_health = (int)UnityEngine.Mathf.Clamp(this.Pl_health, 0, this.lifebar.Length - 1);
				// The shield flash appears only while more than 300 points remain, e.g. at 310 but
				// not at 300.
				if(this.hitPoints > 300)
				{
					this.StartCoroutine_Auto(this.shieldOn());
				}
				// These thresholds read the meter copy. At 150 or less smoke starts, at 100 or
				// less the blood overlay plays, and at 0 or less the game-over flags are raised
				// and Detonate runs. None of these effects is turned off here.
				if(Damagemeter.damage <= 150f && this.SmokeEmit != null)
				{
					this.SmokeEmit.enabled = true;
				}
				if(Damagemeter.damage <= 100f && this.hitFilter_A != null)
				{
					this.hitFilter_A.renderer.enabled = true;
					this.hitFilter_A.animation.Play("Camblood Animation");
				}
				if((Damagemeter.damage <= 0))
				{
					moveairplane.DamageFull = 1;
					moveairplane.gameover = 1;
					this.Detonate();
				}
				if(this.explosionemit != null)
				{
					// The 1 s wait keeps hitFlag latched longer, because hitWait starts only after
					// this block finishes.
					UnityEngine.Object.Instantiate(this.explosionemit, collisionInfo.contacts[0].point, this.transform.rotation);
					if(this.deademit2 != null)
					{
						UnityEngine.Object.Instantiate(this.deademit2, collisionInfo.contacts[0].point, this.transform.rotation);
					}
					yield return new UnityEngine.WaitForSeconds(1f);
				}
			}
			// Runs for every qualifying collision, whether latched or not. A handled hit holds
			// hitFlag for at least 1.2 s (0.2 s here and 1 s in hitWait), plus 1 s when
			// explosionemit is set. A collision during that window skips the block but starts its
			// own hitWait, which can clear the latch sooner.
			this.StartCoroutine_Auto(this.hitWait());
			// The explosion sound restarts on each collision and is stopped one frame later.
			this.audio.clip = this.explosionSound;
			this.audio.Play();
			yield return null;
			this.audio.Stop();
		}
	}
	
	/// <summary>
	/// Clears hitFlag after one second, so the next collision runs the full reaction.
	/// </summary>
	public virtual  System.Collections.IEnumerator  hitWait (){
		yield return null;
		yield return new UnityEngine.WaitForSeconds(1f);
		hitFlag = 0;
	}
	
	/// <summary>
	/// Spawns deademit2 at hit_Pos, lights the shield and starts FadeIn. 0.5 s later it starts
	/// FadeOut while FadeIn may still be running.
	/// </summary>
	public virtual  System.Collections.IEnumerator  shieldOn (){
		UnityEngine.Object shieldEmit = null;
		if(this.deademit2 != null)
		{
			shieldEmit = UnityEngine.Object.Instantiate(this.deademit2, hit_Pos, this.transform.rotation);
		}
		if(this.mahoulight != null)
		{
			this.mahoulight.enabled = true;
		}
		if(this.shield != null)
		{
			this.shield.active = true;
		}
		this.StartCoroutine_Auto(this.FadeIn());
		yield return new UnityEngine.WaitForSeconds(0.5f);
		this.StartCoroutine_Auto(this.FadeOut());
		if(shieldEmit != null)
		{
			UnityEngine.Object.Destroy(shieldEmit);
		}
	}
	
	/// <summary>
	/// Raises fade by deltaTime / durationFade every 0.1 s until it reaches 0.6, with a bluish tint
	/// (red and green at half of blue). At 60 fps with durationFade 1, each step adds about 0.017,
	/// so it takes about 36 steps, roughly 3.6 s.
	/// </summary>
	public virtual  System.Collections.IEnumerator  FadeIn (){
		if(this.mahoulight != null)
		{
			this.mahoulight.enabled = true;
		}
		if(this.shield != null)
		{
			this.shield.active = true;
		}
		while((this.fade < 0.6f))
		{
			this.fade = this.fade + UnityEngine.Time.deltaTime / this.durationFade;
			UnityEngine.Color colorSt = new UnityEngine.Color(this.fade / 2, this.fade / 2, this.fade, this.fade);
			if(this.shield != null)
			{
				this.shield.renderer.material.SetColor("_TintColor", colorSt);
			}
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
		this.fade = 0.5f;
	}
	
	/// <summary>
	/// Lowers fade by deltaTime / durationFade1 per 0.1 s step, with a grey tint, until fade
	/// reaches 0; then it turns off the light and hides the shield. At 60 fps with a divisor of 60,
	/// each step removes about 0.00028, so from 0.5 it takes about 1800 steps.
	/// </summary>
	public virtual  System.Collections.IEnumerator  FadeOut (){
		while((this.fade > 0))
		{
			this.fade = this.fade - UnityEngine.Time.deltaTime / this.durationFade1;
			UnityEngine.Color colorSt = new UnityEngine.Color(this.fade, this.fade, this.fade, this.fade);
			if(this.shield != null)
			{
				this.shield.renderer.material.SetColor("_TintColor", colorSt);
			}
			yield return new UnityEngine.WaitForSeconds(0.1f);
		}
		if(this.mahoulight != null)
		{
			this.mahoulight.enabled = false;
		}
		// Reset to exactly 0 because the loop can end slightly below zero.
		this.fade = 0;
		if(this.shield != null)
		{
			this.shield.active = false;
		}
	}
	
	public virtual void Main (){
	}
}
