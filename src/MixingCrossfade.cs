/*
 * Drives a character's legacy Animation component from input, random rolls and shared static
 * flags, choosing which clip to cross-fade each frame. Start sets wrap modes and layers, makes a
 * reversed magic state and an upper-body-only copy of the shoot clip, then stops all playback.
 * Update animates the instance whose PlayerNumber matches SelectCharacter.StartPlayer from axes
 * and buttons, and starts the magic, attack and idle-variation coroutines. LateUpdate animates
 * every other instance, from the same input or, once moveairplane.attackMode is nonzero, from
 * NPCdirection and Shotflag. The static hitR, hitL and dontShot flags and the statics read from
 * moveairplane are shared by every instance.
 */
using UnityEngine;
using System.Collections;
using System;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class MixingCrossfade : MonoBehaviour
{
    /// <summary>
    /// Set to 1 elsewhere to request the right-side hit clip; LateCrossFade clears both hit flags
    /// one second after playing either. Every branch of Update and LateUpdate reads it, so a hit
    /// plays on each animating instance.
    /// </summary>
    public static int hitR;

    public static int hitL;

    /// <summary>
    /// While 1 and moveairplane.attackMode is nonzero, LateUpdate requests the shoot clips each
    /// frame; this class only reads it.
    /// </summary>
    public int Shotflag;

    /// <summary>
    /// Replaces the input axes in LateUpdate's attack-mode branch: x above 0.03 picks tr_left,
    /// below -0.03 tr_right, y below -0.1 tr_up or tr_trnade1, y above 0.1 run or tr_dnA.
    /// </summary>
    public Vector3 NPCdirection;

    /// <summary>
    /// Copied from the moveairplane component in Start and compared with
    /// SelectCharacter.StartPlayer to choose between the Update and LateUpdate paths.
    /// </summary>
    public int PlayerNumber;

    /// <summary>
    /// 1 while a magic coroutine runs; Update skips its whole body until the coroutine sets it back
    /// to 0.
    /// </summary>
    private int magicFlag;

    /// <summary>
    /// Toggle for StartPlayer 10: 1 makes the next Fire6 run Magic1, 0 makes it run Magic_reverse.
    /// Magic and Magic1 set it to 0 after their delay; Magic_reverse sets it to 1.
    /// </summary>
    private int magicEnable;

    /// <summary>
    /// Index of the next melee clip, cycling 0, 1, 2 and back to 0 through Attack.
    /// </summary>
    private int attackCue;

    /// <summary>
    /// True from Magic1 until Magic_reverse finishes; while set, Fire5 for StartPlayer 10 runs the
    /// attack combo instead of shooting.
    /// </summary>
    public static bool dontShot;

    /// <summary>
    /// 1 while an animmodeCheck coroutine is waiting, so Update runs at most one at a time.
    /// </summary>
    private int animmode;

    public virtual void Start()
    {
        // Reads the property by name through the UnityScript runtime, so a moveairplane component
        // with an integer PlayerNumber must be on the same object.
        PlayerNumber = RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(GetComponent("moveairplane"), "PlayerNumber"));
        // A second state over the same clip lets shooting get its own layer and mixing transform
        // while shoot stays full-body.
        animation.AddClip(animation["shoot"].clip, "shootUpperBody");
        // Restricts shootUpperBody to spine1 and its children, so it blends over whatever the
        // lower body is playing.
        animation["shootUpperBody"].AddMixingTransform(transform.Find("mover/roothandle/spine1"));
        // Loop is the default here; each one-shot state below is set to Once, while idle and run
        // get no wrap mode of their own.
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
        animation["furinuki"].wrapMode = WrapMode.Once;
        animation["magic"].wrapMode = WrapMode.Once;
        animation["magic_rev"].wrapMode = WrapMode.Once;
        // Negative speed with time set to the clip's length plays magic_rev from its last frame
        // back to its first.
        animation["magic_rev"].speed = -1;
        animation["magic_rev"].time = animation["magic_rev"].length;
        animation["attack1"].wrapMode = WrapMode.Once;
        animation["attack2"].wrapMode = WrapMode.Once;
        animation["attack3"].wrapMode = WrapMode.Once;
        animation["furimuki"].wrapMode = WrapMode.Once;
        animation["tr_left2"].wrapMode = WrapMode.Once;
        animation["tr_left3"].wrapMode = WrapMode.Once;
        animation["tr_right2"].wrapMode = WrapMode.Once;
        animation["tr_right3"].wrapMode = WrapMode.Once;
        animation["action1"].wrapMode = WrapMode.Once;
        animation["action2"].wrapMode = WrapMode.Once;
        animation["action3"].wrapMode = WrapMode.Once;
        animation["shootUpperBody"].wrapMode = WrapMode.Once;
        // CrossFade fades out only states on its own layer, and higher layers take weight over
        // lower ones. idle, run and dead sit at -1, most one-shots on 1, shootUpperBody on 2 and
        // tr_ntl on 3; unassigned states such as tr_up, tr_left and tr_right stay on 0.
        animation["idle"].layer = -1;
        animation["run"].layer = -1;
        animation["tr_trnade"].layer = 0;
        animation["shootUpperBody"].layer = 2;
        animation["tr_ntl"].layer = 3;
        animation["tr_dnA"].layer = 1;
        animation["R_hit"].layer = 1;
        animation["L_hit"].layer = 1;
        animation["dead"].layer = -1;
        animation["furinuki"].layer = 1;
        animation["magic"].layer = 1;
        animation["magic_rev"].layer = 1;
        animation["attack1"].layer = 1;
        animation["attack2"].layer = 1;
        animation["attack3"].layer = 1;
        animation["furimuki"].layer = 1;
        animation["tr_left2"].layer = 1;
        animation["tr_left3"].layer = 1;
        animation["tr_right2"].layer = 1;
        animation["tr_right3"].layer = 1;
        animation["action1"].layer = 1;
        animation["action2"].layer = 1;
        animation["action3"].layer = 1;
        // Nothing plays until Update or LateUpdate picks a clip.
        animation.Stop();
        magicFlag = 0;
        magicEnable = 1;
        attackCue = 0;
    }

    public virtual void Update()
    {
        // Only the selected player's instance is animated here, and only while no magic coroutine
        // holds magicFlag.
        if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber) && magicFlag == 0)
        {
            // Horizontal beyond a 0.03 dead zone picks a left-turn clip, rolling a 50 percent
            // chance of the tr_left2 variant each frame.
            if (!(Input.GetAxis("Horizontal") <= 0.03f))
            {
                if (!(UnityEngine.Random.value <= 0.5f)) animation.CrossFade("tr_left2");
                else animation.CrossFade("tr_left");
            }

            if (!(Input.GetAxis("Horizontal") >= -0.03f))
            {
                if (!(UnityEngine.Random.value <= 0.5f)) animation.CrossFade("tr_right2");
                else
                animation.CrossFade("tr_right");
            }

            // tr_up and tr_trnade1 share layer 0, so below speed 600 the later cross-fade to
            // tr_trnade1 replaces tr_up.
            if (!(Input.GetAxis("Vertical") >= -0.1f)) animation.CrossFade("tr_up");

            if (!(Input.GetAxis("Vertical") >= -0.1f) && !(moveairplane.speed >= 600)) animation.CrossFade("tr_trnade1");

            // Vertical beyond 0.1 either way gives tr_dnA at speed 600 or more, otherwise run;
            // Vertical -0.5 at speed 400 requests tr_up, tr_trnade1, then run.
            if (!(Mathf.Abs(Input.GetAxis("Vertical")) <= 0.1f))
            {
                if (moveairplane.speed >= 600) animation.CrossFade("tr_dnA");
                else animation.CrossFade("run");
            }

            // Without a Jump press this branch runs every frame, re-requesting idle on layer -1
            // and tr_ntl on layer 3; neither is on layer 0, so the movement clips above are not
            // faded by it.
            if (Input.GetButtonDown("Jump")) animation.CrossFade("tr_dnA");
            else
            {
                animation.CrossFade("idle");
                animation.CrossFade("tr_ntl");
            }

            // hitR is checked first, so it wins when both flags are set.
            if (hitR == 1) StartCoroutine(LateCrossFade("R_hit"));
            else if (hitL == 1) StartCoroutine(LateCrossFade("L_hit"));
            if (moveairplane.gameover == 1) animation.CrossFade("dead");
            // animmode limits the idle-variation roll to once per four seconds.
            if (animmode == 0) StartCoroutine(animmodeCheck());
            if (Input.GetButtonDown("Fire5"))
            {
                // For StartPlayer 10 after Magic1, Fire5 steps the three-hit combo instead of
                // shooting.
                if (dontShot && RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 10)) Attack(attackCue);

                if (!dontShot)
                {
                    // If run, tr_left, tr_right or tr_up carries more than 0.1 weight,
                    // shootUpperBody is also queued to play over the movement. The else belongs
                    // only to the tr_up test, so shoot is requested again whenever tr_up is light.
                    animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                    if (!(animation["run"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_left"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_right"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_up"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    else animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                }
            }

            // Most characters enter Magic with a lock of 3, 5 or 25 seconds; character 2 plays
            // furinuki without locking; character 10 alternates Magic1 and Magic_reverse.
            if (Input.GetButtonDown("Fire6"))
                if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 11))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(25f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 2)) animation.CrossFade("furinuki");
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 3))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(25f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 5))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(5f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 10))
                {
                    // magicEnable changes only after the coroutine's wait, so the test below
                    // cannot also pass in the same frame.
                    if (magicEnable == 1)
                    {
                        magicFlag = 1;
                        StartCoroutine(Magic1(5f));
                    }

                    if (magicEnable == 0)
                    {
                        magicFlag = 1;
                        StartCoroutine(Magic_reverse(0));
                    }
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 1))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 4))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 6))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 7))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 8))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
                else if (RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, 9))
                {
                    magicFlag = 1;
                    StartCoroutine(Magic(3f));
                }
        }
    }

    public virtual void LateUpdate()
    {
        // Every instance other than the selected player is animated here, after Update.
        if (!RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
        {
            // In this mode these instances follow the same input as the player, without the random
            // variants, and Fire6 only plays furinuki.
            if (moveairplane.attackMode == 0)
            {
                if (!(Input.GetAxis("Horizontal") <= 0.03f)) animation.CrossFade("tr_left");
                if (!(Input.GetAxis("Horizontal") >= -0.03f)) animation.CrossFade("tr_right");
                if (!(Input.GetAxis("Vertical") >= -0.1f)) animation.CrossFade("tr_up");
                if (!(Input.GetAxis("Vertical") >= -0.1f) && !(moveairplane.speed >= 600)) animation.CrossFade("tr_trnade1");

                if (!(Mathf.Abs(Input.GetAxis("Vertical")) <= 0.1f))
                {
                    if (moveairplane.speed >= 600) animation.CrossFade("tr_dnA");
                    else animation.CrossFade("run");
                }

                if (Input.GetButtonDown("Jump")) animation.CrossFade("tr_dnA");
                else
                {
                    animation.CrossFade("idle");
                    animation.CrossFade("tr_ntl");
                }

                if (hitR == 1) StartCoroutine(LateCrossFade("R_hit"));
                else if (hitL == 1) StartCoroutine(LateCrossFade("L_hit"));
                if (moveairplane.gameover == 1) animation.CrossFade("dead");

                if (Input.GetButtonDown("Fire5"))
                {
                    animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                    if (!(animation["run"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_left"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_right"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_up"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow); 
                    else animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                }
                if (Input.GetButtonDown("Fire6")) animation.CrossFade("furinuki");
            }

            // Magic, Magic1 and Magic_reverse set the static attackMode to 1, after which these
            // instances steer by NPCdirection and shoot on Shotflag; Jump is still read from
            // input.
            if (moveairplane.attackMode != 0)
            {
                if (!(NPCdirection.x <= 0.03f)) animation.CrossFade("tr_left");
                if (!(NPCdirection.x >= -0.03f)) animation.CrossFade("tr_right");
                if (!(NPCdirection.y >= -0.1f)) animation.CrossFade("tr_up");
                if (!(NPCdirection.y >= -0.1f) && !(moveairplane.speed >= 600)) animation.CrossFade("tr_trnade1");

                // Only positive y is tested here, so a downward y gives tr_up or tr_trnade1 but
                // not run.
                if (!(NPCdirection.y <= 0.1f))
                {
                    if (moveairplane.speed >= 600) animation.CrossFade("tr_dnA");
                    else animation.CrossFade("run");
                }

                if (Input.GetButtonDown("Jump")) animation.CrossFade("tr_dnA");
                else
                {
                    animation.CrossFade("idle");
                    animation.CrossFade("tr_ntl");
                }

                if (hitR == 1) StartCoroutine(LateCrossFade("R_hit"));
                else if (hitL == 1) StartCoroutine(LateCrossFade("L_hit"));
                if (moveairplane.gameover == 1) animation.CrossFade("dead");

                if (Shotflag == 1)
                {
                    animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                    if (!(animation["run"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_left"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_right"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    if (!(animation["tr_up"].weight <= 0.1f)) animation.CrossFadeQueued("shootUpperBody", 0.3f, QueueMode.PlayNow);
                    else animation.CrossFadeQueued("shoot", 0.3f, QueueMode.PlayNow);
                }
            }
        }
    }

    /// <summary>
    /// Type must be a string clip name; both hit flags clear one second after it starts.
    /// </summary>
    public virtual IEnumerator LateCrossFade(object Type)
    {
        animation.CrossFade((string)Type);
        yield return new WaitForSeconds(1f);
        hitR = 0;
        hitL = 0;
    }

    /// <summary>
    /// Sets moveairplane.attackMode to 1 and plays magic; after delay seconds it releases magicFlag
    /// so Update resumes, and clears magicEnable. delay is unboxed as a float.
    /// </summary>
    public virtual IEnumerator Magic(object delay)
    {
        moveairplane.attackMode = 1;
        animation.CrossFade("magic");
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(delay));
        magicFlag = 0;
        magicEnable = 0;
    }

    /// <summary>
    /// Like Magic, but sets dontShot at once, so Fire5 becomes Attack for StartPlayer 10 until
    /// Magic_reverse.
    /// </summary>
    public virtual IEnumerator Magic1(object delay)
    {
        dontShot = true;
        moveairplane.attackMode = 1;
        animation.CrossFade("magic");
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(delay));
        magicFlag = 0;
        magicEnable = 0;
    }

    /// <summary>
    /// Plays the reversed state, then re-arms Magic1 and restores shooting; Update passes 0, so the
    /// flags change on a later frame.
    /// </summary>
    public virtual IEnumerator Magic_reverse(object delay)
    {
        moveairplane.attackMode = 1;
        animation.CrossFade("magic_rev");
        yield return new WaitForSeconds(RuntimeServices.UnboxSingle(delay));
        magicFlag = 0;
        magicEnable = 1;
        dontShot = false;
    }

    /// <summary>
    /// 0 plays attack1, 1 plays attack2, any other value attack3 and resets attackCue, so repeated
    /// presses give attack1, attack2, attack3, attack1.
    /// </summary>
    public virtual void Attack(object Cue)
    {
        if (RuntimeServices.EqualityOperator(Cue, 0))
        {
            animation.CrossFadeQueued("attack1", 0.1f, QueueMode.PlayNow);
            attackCue = attackCue + 1;
        }
        else if (RuntimeServices.EqualityOperator(Cue, 1))
        {
            animation.CrossFadeQueued("attack2", 0.1f, QueueMode.PlayNow);
            attackCue = attackCue + 1;
        }
        else
        {
            animation.CrossFadeQueued("attack3", 0.1f, QueueMode.PlayNow);
            attackCue = 0;
        }
    }

    /// <summary>
    /// Keeps animmode at 1 for four seconds after one animCheck roll.
    /// </summary>
    public virtual IEnumerator animmodeCheck()
    {
        animmode = 1;
        animCheck();
        yield return new WaitForSeconds(4);
        animmode = 0;
    }

    /// <summary>
    /// Random.value above 0.98 is about a 2 percent chance per roll; integer Range(1, 5) excludes
    /// 5, so dec is 1 to 4, each equally likely.
    /// </summary>
    public virtual void animCheck()
    {
        if (!(UnityEngine.Random.value <= 0.98f))
        {
            int dec = UnityEngine.Random.Range(1, 5);
            if (dec == 1) animation.CrossFade("furimuki");

            if (dec == 2) animation.CrossFade("action1");

            if (dec == 3) animation.CrossFade("action2");

            if (dec == 4) animation.CrossFade("action3");
        }
    }

    public virtual void Main()
    {
    }
}
