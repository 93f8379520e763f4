/*
 * Drives a companion aircraft toward a slot transform. Start picks the slot: root_pos when
 * PlayerNumber equals SelectCharacter.StartPlayer, otherwise entry PlayerNumber - 1 of
 * SelectCharacter's playersPos on the GameObjectGUI object. Each LateUpdate starts flightcontrol.
 * For aircraft other than StartPlayer, and while moveairplane.attackMode is 0, it applies the same
 * turn-and-approach movement as ec and hands the travel direction to the MixingCrossfade component
 * as NPCdirection.
 */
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
    
    /// <summary>
    /// Seeded from MixingCrossfade in Start, so it holds a value before flightcontrol first writes
    /// it.
    /// </summary>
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
        NpcDirection_tmp = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(GetComponent("MixingCrossfade"), "NPCdirection");
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber))
            Npc_pos = root_pos;
        else
        {
            // The index is PlayerNumber - 1, so player 1 uses entry 0.
            Npc_pos = (UnityEngine.Transform) Boo.Lang.Runtime.RuntimeServices.GetSlice(UnityEngine.GameObject.Find("GameObjectGUI").GetComponent("SelectCharacter"), "playersPos", new object[] {PlayerNumber - 1});
        }
    }

    public virtual void LateUpdate () 
    {
        airplaneangley = transform.eulerAngles.y;
        // A new coroutine starts each frame. The code before its yield runs at once inside
        // StartCoroutine, so the movement happens in this frame.
        StartCoroutine(flightcontrol());
    }

    public virtual System.Collections.IEnumerator flightcontrol () 
    {
        //If the enemy and the player come in contract, the movement is performed to him.
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.StartPlayer, PlayerNumber) && moveairplane.attackMode == 0)
        {
            rotationx = transform.eulerAngles.x;
            rotationy = transform.eulerAngles.y;
            rotationz = transform.eulerAngles.z;
            // Same rotation easing, 1.8-unit threshold and movement steps as in ec.
            transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, Npc_pos.rotation, UnityEngine.Time.deltaTime * 3F);
            System.Single dist = UnityEngine.Vector3.Distance(Npc_pos.position, transform.position);
            if (!(dist >= (1.8F)))
            {
                UnityEngine.Vector3 pos = transform.position;
                pos.x = UnityEngine.Mathf.Lerp(transform.position.x, Npc_pos.position.x, TransDamping * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                pos.y = UnityEngine.Mathf.Lerp(transform.position.y, Npc_pos.position.y, TransDamping * 12 * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                pos.z = UnityEngine.Mathf.Lerp(transform.position.z, Npc_pos.position.z, TransDamping * UnityEngine.Time.deltaTime);
                transform.position = pos;
                pos = transform.position;
                pos.x = transform.position.x + (Npc_pos.position.x - transform.position.x);
                transform.position = pos;
                pos = transform.position;
                pos.z = transform.position.z + (Npc_pos.position.z - transform.position.z);
                transform.position = pos;
                // x and z have just been set to the target, so this direction points only along y.
                // Vector3.Normalize returns the zero vector once the remaining gap is close to
                // zero.
                NpcDirection_tmp = UnityEngine.Vector3.Normalize(Npc_pos.position - transform.position);
            }
            else
            {
                NpcDirection_tmp = UnityEngine.Vector3.Normalize(Npc_pos.position - transform.position);
                transform.Translate(NpcDirection_tmp * TransDamping * UnityEngine.Time.deltaTime, UnityEngine.Space.World);
            }
            ((MixingCrossfade) GetComponent(typeof(MixingCrossfade))).NPCdirection = NpcDirection_tmp;
            // Nothing follows the wait, so each coroutine simply ends 0.15 seconds after it
            // starts.
            yield return new UnityEngine.WaitForSeconds(0.15F);
        }
    }

    public virtual void Main () 
    {
    }
}
