/*
 * Keeps this object trailing the transform of SelectCharacter.currentPlayer. Start copies that
 * player's pose and lowers it by HeightBias. Each Update caches the player's transform in the
 * static PlayerTrans and eases toward it through TransNPC.
 */
using System;

[System.Serializable]
public class moveairplane_NeuroiRootControl : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Static, so it keeps the last transform seen even after SelectCharacter.currentPlayer turns
    /// false.
    /// </summary>
    public static UnityEngine.Transform PlayerTrans;
    public static System.Single neuroiRootOfset;
    public System.Single HeightBias;
    public System.Single RotlateBias;
    public System.Single RotatiezBias;
    public System.Single RotLateTime;
    public moveairplane_NeuroiRootControl () 
    {
        HeightBias = (5);
        RotlateBias = (10);
        RotatiezBias = 8;
        RotLateTime = (1);
    }

    static moveairplane_NeuroiRootControl () 
    {
    }

    public virtual void Start () 
    {
        neuroiRootOfset = 0;
        if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(SelectCharacter.currentPlayer, (null)))
        {
            // The copy-then-lower sequence runs twice. The second pass copies the player pose
            // again, so the final height is the player's height minus HeightBias once, not twice.
            transform.position = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
            transform.rotation = (UnityEngine.Quaternion) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
            UnityEngine.Vector3 startPos = transform.position;
            startPos.y = transform.position.y - HeightBias;
            transform.position = startPos;
            transform.position = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
            transform.rotation = (UnityEngine.Quaternion) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
            UnityEngine.Vector3 pos = transform.position;
            pos.y = transform.position.y - HeightBias;
            transform.position = pos;
        }
    }

    public virtual void Update () 
    {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(SelectCharacter.currentPlayer))
        {
            PlayerTrans = (UnityEngine.Transform) UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
        }
        // Unity's bool conversion is false for a destroyed object, so following stops once the
        // cached transform is destroyed.
        if (PlayerTrans)
            TransNPC();
    }

    public virtual void TransNPC () 
    {
        // t is 20 * deltaTime, about 0.33 at 60 fps, so a third of the gap closes each frame. The
        // offset is added after the lerp every frame, so a nonzero neuroiRootOfset o settles the
        // height near the player's plus o / t; o = 1 sits about 3 units above.
        transform.position = UnityEngine.Vector3.Lerp(transform.position, PlayerTrans.transform.position, UnityEngine.Time.deltaTime * 20F);
        UnityEngine.Vector3 pos = transform.position;
        pos.y = transform.position.y + neuroiRootOfset;
        transform.position = pos;
    }

    public virtual void Main () 
    {
    }
}
