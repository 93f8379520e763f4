/// <summary>
/// Keeps this object alive across scene loads, alongside the static CurrentPlayer.
/// </summary>
[System.Serializable]
public class CopyValue : UnityEngine.MonoBehaviour
{
	
	public static int CurrentPlayer;
	
	
	public virtual  void  Awake (){
		UnityEngine.Object.DontDestroyOnLoad(this);
	}
	
	public virtual void Main (){
	}
}
