/*
 * Music track: plays clip PlayAudioNum of its own list on its AudioSource whenever another
 * script changes that number. A negative number plays nothing.
 */
using UnityEngine;

[System.Serializable]
public class Changeaudio : MonoBehaviour
{
	public static int PlayAudioNum;
	public AudioClip[] audioClips;
	private int playingNum = -1;
	
	protected virtual int RequestedNum
	{
		get { return PlayAudioNum; }
	}
	
	public virtual void Update()
	{
		if (RequestedNum == playingNum)
			return;
		playingNum = RequestedNum;
		if (playingNum >= 0)
		{
			audio.clip = audioClips[playingNum];
			audio.Play();
		}
	}
}
