using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

[System.Serializable]
public class moveairplane_NpcControlA : UnityEngine.MonoBehaviour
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
    public UnityEngine.Transform root_pos;
    public System.Int32 Love_mode;
    public System.Single uplift;
    public System.Single pseudogravitation;
    public System.Single rightleftsoft;
    public System.Single rightleftsoftabs;
    public System.Single divesalto;
    public System.Single diveblocker;
    public System.Single maxTargetDistance;
    public System.Int32 shootAngle;
    public System.Object Shotflag;
    public System.Object WeaponShotflag;
    public System.Single Shootrange;
    public System.Int32 PlayerNumber;
    
    private Vector3 NpcDirection_tmp ;
    
    public moveairplane_NpcControlA () 
    {
        positiony = (700F);
        distance = (1F);
        TransDamping = (5);
        speed = (700F);
        pseudogravitation = (-0.3F);
        maxTargetDistance = (1000);
        shootAngle = (60);
        Shootrange = (300);
    }

    static moveairplane_NpcControlA () 
    {
    }

    public virtual void Start () 
    {
        NpcDirection_tmp = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(((UnityEngine.Component) this).GetComponent("MixingCrossfade"), "NPCdirection");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
            Npc_pos = root_pos;
        else
        {
            object playerPosition = Boo.Lang.Runtime.RuntimeServices.GetSlice(UnityEngine.GameObject.Find("GameObjectGUI").GetComponent("SelectCharacter"), "playersPos", new object[] {PlayerNumber - 1});
            if (!(playerPosition is UnityEngine.Transform))
                playerPosition = Boo.Lang.Runtime.RuntimeServices.Coerce(playerPosition, typeof(UnityEngine.Transform));
            Npc_pos = (UnityEngine.Transform) playerPosition;
        }
    }

    public virtual void LateUpdate () 
    {
        airplaneangley = ((UnityEngine.Component) this).transform.eulerAngles.y;
        StartCoroutine(flightcontrol());
    }

    public virtual System.Collections.IEnumerator flightcontrol () 
    {
        //If the enemy and the player come in contract, the movement is performed to him.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber) && moveairplane.attackMode == 0)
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
                pos.y = UnityEngine.Mathf.Lerp(((UnityEngine.Component) this).transform.position.y, Npc_pos.position.y, TransDamping * (12) * UnityEngine.Time.deltaTime);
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
                UnityEngine.Vector3 Direction = UnityEngine.Vector3.Normalize(Npc_pos.position - ((UnityEngine.Component) this).transform.position);
                NpcDirection_tmp = Direction;
            }
            else
            {
                UnityEngine.Vector3 Direction1 = UnityEngine.Vector3.Normalize(Npc_pos.position - ((UnityEngine.Component) this).transform.position);
                NpcDirection_tmp = Direction1;
                ((UnityEngine.Component) this).transform.Translate(Direction1 * TransDamping * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
            }
            ((MixingCrossfade) ((UnityEngine.Component) this).GetComponent(typeof(MixingCrossfade))).NPCdirection = NpcDirection_tmp;
            yield return new UnityEngine.WaitForSeconds(0.15F);
        }
    }

    public virtual void Main () 
    {
    }
}
