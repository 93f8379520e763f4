/*
 * Cycles a GUITexture through the first 30 LoadingAnim frames, one every 0.05 seconds, forever, so
 * the array needs at least 30 entries.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class LoadingAnimatior : MonoBehaviour
{
	public Texture2D[] LoadingAnim;
	
	public virtual void Start()
	{
		StartCoroutine(animateTex());
	}
	
	public virtual IEnumerator animateTex()
	{
		for (int i = 0; ; i++)
		{
			GetComponent<GUITexture>().texture = LoadingAnim[i % 30];
			yield return new WaitForSeconds(0.05f);
		}
	}
	
	public virtual void Main()
	{
	}
}
