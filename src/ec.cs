using System;

[System.Serializable]
public class ec : UnityEngine.MonoBehaviour
{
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
        airplaneangley = ((UnityEngine.Component) this).transform.eulerAngles.y;
        //If the enemy and the player come in contract, the movement is performed to him.
        if (moveairplane.gameover == 0 && moveairplane.attackMode == 1)
        {
            rotationx = ((UnityEngine.Component) this).transform.eulerAngles.x;
            rotationy = ((UnityEngine.Component) this).transform.eulerAngles.y;
            rotationz = ((UnityEngine.Component) this).transform.eulerAngles.z;
            ((UnityEngine.Component) this).transform.rotation = UnityEngine.Quaternion.Slerp(((UnityEngine.Component) this).transform.rotation, Npc_pos.rotation, UnityEngine.Time.deltaTime * 3F);
            System.Single dist = UnityEngine.Vector3.Distance(Npc_pos.position, ((UnityEngine.Component) this).transform.position);
            if (!(dist >= (1.8F)))
            {
                UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
                pos.x = UnityEngine.Mathf.Lerp(((UnityEngine.Component) this).transform.position.x, Npc_pos.position.x, TransDamping * UnityEngine.Time.deltaTime);
                ((UnityEngine.Component) this).transform.position = pos;
                pos = ((UnityEngine.Component) this).transform.position;
                pos.y = UnityEngine.Mathf.Lerp(((UnityEngine.Component) this).transform.position.y, Npc_pos.position.y, TransDamping * 12 * UnityEngine.Time.deltaTime);
                ((UnityEngine.Component) this).transform.position = pos;
                pos = ((UnityEngine.Component) this).transform.position;
                pos.z = UnityEngine.Mathf.Lerp(((UnityEngine.Component) this).transform.position.z, Npc_pos.position.z, TransDamping * UnityEngine.Time.deltaTime);
                ((UnityEngine.Component) this).transform.position = pos;
                pos = ((UnityEngine.Component) this).transform.position;
                pos.x = ((UnityEngine.Component) this).transform.position.x + (Npc_pos.position.x - ((UnityEngine.Component) this).transform.position.x);
                ((UnityEngine.Component) this).transform.position = pos;
                pos = ((UnityEngine.Component) this).transform.position;
                pos.z = ((UnityEngine.Component) this).transform.position.z + (Npc_pos.position.z - ((UnityEngine.Component) this).transform.position.z);
                ((UnityEngine.Component) this).transform.position = pos;
            }
            else
            {
                UnityEngine.Vector3 Direction = UnityEngine.Vector3.Normalize(Npc_pos.position - ((UnityEngine.Component) this).transform.position);
                ((UnityEngine.Component) this).transform.Translate(Direction * TransDamping * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
            }
        }
        //--------------------------------------------
        //Field boundary (Do not run out)
        if (!(((UnityEngine.Component) this).transform.position.x < 2000F))
        {
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.x = 2000;
            ((UnityEngine.Component) this).transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(((UnityEngine.Component) this).transform.position.x > (-2000F)))
        {
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.x = (-2000F);
            ((UnityEngine.Component) this).transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(((UnityEngine.Component) this).transform.position.z < 2000F))
        {
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.z = 2000;
            ((UnityEngine.Component) this).transform.position = pos;
        }
        //-------------------------------------------------------
        else if (!(((UnityEngine.Component) this).transform.position.z > (-2000F)))
        {
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.z = (-2000F);
            ((UnityEngine.Component) this).transform.position = pos;
        }
        //-------------------------------------------------------
        //Altitude limit (The height)
        if (!(((UnityEngine.Component) this).transform.position.y <= 2000))
        {
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.y = 2000;
            ((UnityEngine.Component) this).transform.position = pos;
        }
    }

    public virtual void Main () 
    {
    }
}
