/*
 * Steers an object toward the Npc_pos transform during attack mode and keeps it inside a square
 * field and under a height ceiling. Each LateUpdate writes its heading to the static
 * airplaneangley. Then, only while the static moveairplane.gameover is 0 and
 * moveairplane.attackMode is 1, it turns toward Npc_pos's rotation. It either closes the gap in a
 * straight line or eases onto the target once within 1.8 units. The boundary and altitude clamps
 * run every frame whatever those flags hold.
 */
using System;

[System.Serializable]
public class ec : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Static, so every instance writes the same slot and the last LateUpdate in a frame wins.
    /// </summary>
    public static System.Single airplaneangley;
    public System.Int32 crashforce;
    public System.Single rotationx;
    public System.Single rotationy;
    public System.Single rotationz;
    public System.Single positionx;
    public System.Single positiony;
    public System.Single positionz;
    public System.Single distance;
    public System.Single TransDamping;
    public System.Single speed;
    public UnityEngine.Transform PlayerTrans;
    public UnityEngine.Transform Npc_pos;
    public System.Single uplift;
    public System.Single pseudogravitation;
    public System.Single rightleftsoft;
    public System.Single rightleftsoftabs;
    public System.Single divesalto;
    public System.Single diveblocker;
    
    public ec () 
    {
        positiony = (200F);
        distance = (1F);
        TransDamping = (5);
        speed = (700F);
        pseudogravitation = (-0.3F);
    }

    static ec () 
    {
    }

    public virtual void Start () 
    {
    }

    public virtual void LateUpdate () 
    {
        airplaneangley = transform.eulerAngles.y;
        //If the enemy and the player come in contract, the movement is performed to him.
        if (moveairplane.gameover == 0 && moveairplane.attackMode == 1)
        {
            rotationx = transform.eulerAngles.x;
            rotationy = transform.eulerAngles.y;
            rotationz = transform.eulerAngles.z;
            // The Slerp fraction is 3 * deltaTime, about 0.05 per frame at 60 fps, so the rotation
            // converges gradually instead of snapping.
            transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, Npc_pos.rotation, UnityEngine.Time.deltaTime * 3F);
            System.Single dist = UnityEngine.Vector3.Distance(Npc_pos.position, transform.position);
            // Within 1.8 units the object eases onto the target; farther away it travels straight
            // at TransDamping units per second (5 by default).
            if (!(dist >= (1.8F)))
            {
                UnityEngine.Vector3 pos = transform.position;
                pos.x = UnityEngine.Mathf.Lerp(transform.position.x, Npc_pos.position.x, TransDamping * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                // Height uses a twelve-times rate: with TransDamping 5 at 60 fps, t is 5 * 12 *
                // 0.0167 = 1.0, and Mathf.Lerp clamps t at 1, so y lands on the target in one
                // frame.
                pos.y = UnityEngine.Mathf.Lerp(transform.position.y, Npc_pos.position.y, TransDamping * 12 * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                pos.z = UnityEngine.Mathf.Lerp(transform.position.z, Npc_pos.position.z, TransDamping * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                // Adding the remaining difference sets x, and z below, exactly to Npc_pos, so
                // after this block x and z equal the target and only the y step keeps an eased
                // value.
                pos.x = transform.position.x + (Npc_pos.position.x - transform.position.x);
                transform.position = pos;
                pos = transform.position;
                pos.z = transform.position.z + (Npc_pos.position.z - transform.position.z);
                transform.position = pos;
            }
            else
            {
                UnityEngine.Vector3 Direction = UnityEngine.Vector3.Normalize(Npc_pos.position - transform.position);
                transform.Translate(Direction * TransDamping * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
            }
        }
        //--------------------------------------------
        //Field boundary (Do not run out)
        if (!(transform.position.x < 2000F))
        {
            // The else-if chain clamps one horizontal axis per frame: at x = 2100, z = -2100 the x
            // clamp runs now and z is clamped on the next frame.
            UnityEngine.Vector3 pos = transform.position;
            pos.x = 2000;
            transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(transform.position.x > (-2000F)))
        {
            UnityEngine.Vector3 pos = transform.position;
            pos.x = (-2000F);
            transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(transform.position.z < 2000F))
        {
            UnityEngine.Vector3 pos = transform.position;
            pos.z = 2000;
            transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(transform.position.z > (-2000F)))
        {
            UnityEngine.Vector3 pos = transform.position;
            pos.z = (-2000F);
            transform.position = pos;
        }
        //-------------------------------------------------------
        //Altitude limit (The height)
        if (!(transform.position.y <= 2000))
        {
            // Height is tested apart from the horizontal chain, so it can be clamped in the same
            // frame as an axis.
            UnityEngine.Vector3 pos = transform.position;
            pos.y = 2000;
            transform.position = pos;
        }
    }

    public virtual void Main () 
    {
    }
}
