/*
 * Effect track: the same as Changeaudio with a number of its own, silent (-1) until a script
 * asks for a clip.
 */
[System.Serializable]
public class ChangeaudioEffect : Changeaudio
{
	public static new int PlayAudioNum = -1;
	
	protected override int RequestedNum
	{
		get { return PlayAudioNum; }
	}
	
	public virtual void Awake()
	{
		PlayAudioNum = -1;
	}
}
