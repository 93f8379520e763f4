/*
 * Keeps a facial idle running: each frame cross-fades the one-shot idle on layer -1 and the
 * looping idle_Hi on layer 0 above it.
 */
using UnityEngine;

[System.Serializable]
public class MixingCrossfade_facial : MonoBehaviour
{
	public virtual void Start ()
	{
		animation.wrapMode = WrapMode.Loop;
		animation["idle"].wrapMode = WrapMode.Once;
		animation["idle_Hi"].wrapMode = WrapMode.Loop;
		animation["idle"].layer = -1;
		animation["idle_Hi"].layer = 0;
		animation.Stop();
	}
	
	public virtual void Update ()
	{
		animation.CrossFade("idle");
		animation.CrossFade("idle_Hi");
	}
	
	public virtual void Main ()
	{
	}
}
