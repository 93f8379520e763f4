/*
 * Drives one character's legacy Animation component on the selection screen with one set of
 * per-frame rules. Start reads PlayerNumber and sets up wrap modes and layers, then stops all
 * clips so they only start through later cross-fades. Update applies the rules to the character
 * whose PlayerNumber matches SelectCharacter.StartPlayer. LateUpdate applies them to every other
 * character, using the controller when moveairplane.attackMode is 0 and NPCdirection and Shotflag
 * otherwise. Hits are signalled through the static hitR and hitL flags, which every instance
 * shares and LateCrossFade clears.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MixingCrossfade_charselect : MonoBehaviour
{
	static MixingCrossfade_charselect ()
	{
		MixingCrossfade_charselect.hitR = 0;
		MixingCrossfade_charselect.hitL = 0;
	}
	
	public virtual void Start ()
	{
		// PlayerNumber comes from a late-bound property lookup on the moveairplane component of
		// this object, so that component must have the property when Start runs.
		PlayerNumber = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(GetComponent("moveairplane"), "PlayerNumber"));
		// shootUpperBody is a second state on the shoot clip, and its mixing transform limits it
		// to spine1 and its children. This lets a shot be layered over running or turning.
		animation.AddClip(animation["shoot"].clip, "shootUpperBody");
		animation["shootUpperBody"].AddMixingTransform(transform.Find("mover/roothandle/spine1"));
		// Loop becomes the default, and the lines below switch the one-shot moves to Once; every
		// state named here must exist on the Animation component.
		animation.wrapMode = WrapMode.Loop;
		animation["tr_ntl"].wrapMode = WrapMode.Once;
		animation["tr_up"].wrapMode = WrapMode.Once;
		animation["tr_down"].wrapMode = WrapMode.Once;
		animation["tr_left"].wrapMode = WrapMode.Once;
		animation["tr_right"].wrapMode = WrapMode.Once;
		animation["tr_trnade"].wrapMode = WrapMode.Once;
		animation["tr_trnade1"].wrapMode = WrapMode.Once;
		animation["tr_dnA"].wrapMode = WrapMode.Once;
		animation["jump"].wrapMode = WrapMode.Once;
		animation["shoot"].wrapMode = WrapMode.Once;
		animation["R_hit"].wrapMode = WrapMode.Once;
		animation["L_hit"].wrapMode = WrapMode.Once;
		animation["dead"].wrapMode = WrapMode.Loop;
		animation["wait"].wrapMode = WrapMode.Loop;
		animation["shootUpperBody"].wrapMode = WrapMode.Once;
		// Higher layers take blend weight first: tr_ntl (3) sits over shootUpperBody (2), then
		// tr_dnA and the hits (1), then the base wait, idle, run and dead states (-1).
		animation["wait"].layer = -1;
		animation["idle"].layer = -1;
		animation["run"].layer = -1;
		animation["tr_trnade"].layer = 0;
		animation["shootUpperBody"].layer = 2;
		animation["tr_ntl"].layer = 3;
		animation["tr_dnA"].layer = 1;
		animation["R_hit"].layer = 1;
		animation["L_hit"].layer = 1;
		animation["dead"].layer = -1;
		animation.Stop();
	}
	
	public virtual void Update ()
	{
		// CrossFade fades out the other states on the target's layer, so when several calls land
		// on one layer in a frame, the last one wins.
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
		{
			// The dead zone is 0.03: a Horizontal of 0.5 fades in tr_left, -0.5 fades in tr_right,
			// and values between -0.03 and 0.03 trigger neither.
			if (!(Input.GetAxis("Horizontal") <= 0.03f))
			{
				animation.CrossFade("tr_left");
			}
			
			if (!(Input.GetAxis("Horizontal") >= -0.03f))
			{
				animation.CrossFade("tr_right");
			}
			
			// Example: a Vertical of -0.5 passes this test and the tr_trnade1 test when speed
			// truncated to int is under 600. It also passes the magnitude test, which picks run
			// below 600 and tr_dnA from 600 up.
			if (!(Input.GetAxis("Vertical") >= -0.1f))
			{
				animation.CrossFade("tr_up");
			}
			
			if (!(Input.GetAxis("Vertical") >= -0.1f) && !((int)moveairplane.speed >= 600))
			{
				animation.CrossFade("tr_trnade1");
			}
			
			if (!(Mathf.Abs(Input.GetAxis("Vertical")) <= 0.1f))
			{
				if (!((int)moveairplane.speed >= 600))
				{
					animation.CrossFade("run");
				}
				
				else
				{
					animation.CrossFade("tr_dnA");
				}
				
			}
			
			// GetButtonDown is true only on the frame of the press, so on every other frame this
			// branch fades in wait and tr_ntl.
			if (Input.GetButtonDown("Jump"))
			{
				animation.CrossFade("tr_dnA");
			}
			else
			{
				animation.CrossFade("wait");
				animation.CrossFade("tr_ntl");
			}
			
			// hitR wins when both flags are set. A new coroutine starts on each frame a flag is 1,
			// and the first to finish its one-second wait clears both flags.
			if (MixingCrossfade_charselect.hitR == 1)
			{
				StartCoroutine_Auto(LateCrossFade("R_hit"));
			}
			else
			{
				if (MixingCrossfade_charselect.hitL == 1)
				{
					StartCoroutine_Auto(LateCrossFade("L_hit"));
				}
				
			}
			
			if (moveairplane.gameover == 1)
			{
				animation.CrossFade("dead");
			}
			
			if (Input.GetButtonDown("Fire5"))
			{
				// PlayNow starts each 0.3-second fade at once. The upper-body shot is added for
				// each of run, tr_left, tr_right and tr_up whose weight exceeds 0.1, and if tr_up
				// doesn't, shoot is queued again.
				animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
				if (!(animation["run"].weight <= 0.1f))
				{
					animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
				}
				
				if (!(animation["tr_left"].weight <= 0.1f))
				{
					animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
				}
				
				if (!(animation["tr_right"].weight <= 0.1f))
				{
					animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
				}
				
				if (!(animation["tr_up"].weight <= 0.1f))
				{
					animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
				}
				else
				{
					animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
				}
				
			}
			
			if (Input.GetButtonDown("Fire6"))
			{
				animation.CrossFade("furinuki");
			}
			
		}
		
	}
	
	public virtual void LateUpdate ()
	{
		// Every non-starting character goes through here, following the controller when attackMode
		// is 0 and the AI fields otherwise.
		if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
		{
			if (moveairplane.attackMode == 0)
			{
				if (!(Input.GetAxis("Horizontal") <= 0.03f))
				{
					animation.CrossFade("tr_left");
				}
				
				if (!(Input.GetAxis("Horizontal") >= -0.03f))
				{
					animation.CrossFade("tr_right");
				}
				
				if (!(Input.GetAxis("Vertical") >= -0.1f))
				{
					animation.CrossFade("tr_up");
				}
				
				if (!(Input.GetAxis("Vertical") >= -0.1f) && !((int)moveairplane.speed >= 600))
				{
					animation.CrossFade("tr_trnade1");
				}
				
				if (!(Mathf.Abs(Input.GetAxis("Vertical")) <= 0.1f))
				{
					if (!((int)moveairplane.speed >= 600))
					{
						animation.CrossFade("run");
					}
					
					else
					{
						animation.CrossFade("tr_dnA");
					}
					
				}
				
				if (Input.GetButtonDown("Jump"))
				{
					animation.CrossFade("tr_dnA");
				}
				else
				{
					animation.CrossFade("wait");
					animation.CrossFade("tr_ntl");
				}
				
				if (MixingCrossfade_charselect.hitR == 1)
				{
					StartCoroutine_Auto(LateCrossFade("R_hit"));
				}
				else
				{
					if (MixingCrossfade_charselect.hitL == 1)
					{
						StartCoroutine_Auto(LateCrossFade("L_hit"));
					}
					
				}
				
				if (moveairplane.gameover == 1)
				{
					animation.CrossFade("dead");
				}
				
				if (Input.GetButtonDown("Fire5"))
				{
					animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
					if (!(animation["run"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_left"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_right"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_up"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					else
					{
						animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
					}
					
				}
				
				if (Input.GetButtonDown("Fire6"))
				{
					animation.CrossFade("furinuki");
				}
				
			}
			
			if (moveairplane.attackMode != 0)
			{
				// NPCdirection uses the same thresholds as the axes, but only a y above 0.1
				// selects run or tr_dnA, not the absolute value.
				if (!(NPCdirection.x <= 0.03f))
				{
					animation.CrossFade("tr_left");
				}
				
				if (!(NPCdirection.x >= -0.03f))
				{
					animation.CrossFade("tr_right");
				}
				
				if (!(NPCdirection.y >= -0.1f))
				{
					animation.CrossFade("tr_up");
				}
				
				if (!(NPCdirection.y >= -0.1f) && !((int)moveairplane.speed >= 600))
				{
					animation.CrossFade("tr_trnade1");
				}
				
				if (!(NPCdirection.y <= 0.1f))
				{
					if (!((int)moveairplane.speed >= 600))
					{
						animation.CrossFade("run");
					}
					
					else
					{
						animation.CrossFade("tr_dnA");
					}
					
				}
				
				if (Input.GetButtonDown("Jump"))
				{
					animation.CrossFade("tr_dnA");
				}
				else
				{
					animation.CrossFade("wait");
					animation.CrossFade("tr_ntl");
				}
				
				if (MixingCrossfade_charselect.hitR == 1)
				{
					StartCoroutine_Auto(LateCrossFade("R_hit"));
				}
				else
				{
					if (MixingCrossfade_charselect.hitL == 1)
					{
						StartCoroutine_Auto(LateCrossFade("L_hit"));
					}
					
				}
				
				if (moveairplane.gameover == 1)
				{
					animation.CrossFade("dead");
				}
				
				// Shotflag is not cleared here, so the shot sequence repeats on every LateUpdate
				// while it stays 1.
				if (this.Shotflag == 1)
				{
					animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
					if (!(animation["run"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_left"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_right"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					
					if (!(animation["tr_up"].weight <= 0.1f))
					{
						animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
					}
					else
					{
						animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
					}
					
				}
				
			}
			
		}
		
	}
	
	/// <summary>
	/// Type must hold a state name, because it is cast to string. Both flags are cleared after the
	/// wait, whichever clip was played.
	/// </summary>
	public virtual IEnumerator LateCrossFade (System.Object Type)
	{
		animation.CrossFade((string)Type);
        yield return new WaitForSeconds(1);
        MixingCrossfade_charselect.hitR = 0;
		MixingCrossfade_charselect.hitL = 0;
	}
	
	public virtual void Main ()
	{
	}
	
	public MixingCrossfade_charselect ()
	{
		this.Shotflag = 0;
	}
	
	/// <summary>
	/// Static, so a value of 1 reaches every instance at once, and 0 means no hit is pending.
	/// </summary>
	public static int hitR;
	
	public static int hitL;
	
	public int Shotflag;
	
	public Vector3 NPCdirection;
	
	public int PlayerNumber;
}
