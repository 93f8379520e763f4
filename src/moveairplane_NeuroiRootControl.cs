using System;

[System.Serializable]
public class moveairplane_NeuroiRootControl : UnityEngine.MonoBehaviour
{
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
            ((UnityEngine.Component) this).transform.position = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
            ((UnityEngine.Component) this).transform.rotation = (UnityEngine.Quaternion) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
            UnityEngine.Vector3 startPos = ((UnityEngine.Component) this).transform.position;
            startPos.y = ((UnityEngine.Component) this).transform.position.y - HeightBias;
            ((UnityEngine.Component) this).transform.position = startPos;
            ((UnityEngine.Component) this).transform.position = (UnityEngine.Vector3) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "position");
            ((UnityEngine.Component) this).transform.rotation = (UnityEngine.Quaternion) UnityScript.Lang.UnityRuntimeServices.GetProperty(UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform"), "rotation");
            UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
            pos.y = ((UnityEngine.Component) this).transform.position.y - HeightBias;
            ((UnityEngine.Component) this).transform.position = pos;
        }
    }

    public virtual void Update () 
    {
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(SelectCharacter.currentPlayer))
        {
            object playerTransform = UnityScript.Lang.UnityRuntimeServices.GetProperty(SelectCharacter.currentPlayer, "transform");
            if (!(playerTransform is UnityEngine.Transform))
                playerTransform = Boo.Lang.Runtime.RuntimeServices.Coerce(playerTransform, typeof(UnityEngine.Transform));
            PlayerTrans = (UnityEngine.Transform) playerTransform;
        }
        if (PlayerTrans)
            TransNPC();
    }

    public virtual void TransNPC () 
    {
        ((UnityEngine.Component) this).transform.position = UnityEngine.Vector3.Lerp(((UnityEngine.Component) this).transform.position, ((UnityEngine.Component) PlayerTrans).transform.position, UnityEngine.Time.deltaTime * 20F);
        UnityEngine.Vector3 pos = ((UnityEngine.Component) this).transform.position;
        pos.y = ((UnityEngine.Component) this).transform.position.y + neuroiRootOfset;
        ((UnityEngine.Component) this).transform.position = pos;
    }

    public virtual void Main () 
    {
    }
}
