/// <summary>
/// Copies the current player's hit points into a static field each frame and draws them as a
/// zero-padded four-digit readout near the bottom-right corner. CharacterDamage reads that static
/// field for its damage thresholds.
/// </summary>
[System.Serializable]
public class Damagemeter : UnityEngine.MonoBehaviour
{
	
	public UnityEngine.GUISkin mainskin;
	public static int damage;
	object previousCount;
	CharacterDamage CharacterDamage;
	
	
	public virtual  void  Start (){
	}
	
	/// <summary>
	/// Looks up the player and its CharacterDamage every frame, so a change of
	/// SelectCharacter.currentPlayer takes effect at once.
	/// </summary>
	public virtual  void  Update (){
		UnityEngine.GameObject CurrentPlayer = ((UnityEngine.GameObject)SelectCharacter.currentPlayer);
		this.CharacterDamage = (CharacterDamage)CurrentPlayer.GetComponent("CharacterDamage");
		Damagemeter.damage = this.CharacterDamage.hitPoints;
	}
	
	public virtual  void  OnGUI (){
		UnityEngine.GUI.skin = this.mainskin;
		// White at 100 and above, red below 100.
		if(Damagemeter.damage >= 100)
		{
			UnityEngine.GUI.contentColor = UnityEngine.Color.white;
		}
		else
		{
			UnityEngine.GUI.contentColor = UnityEngine.Color.red;
		}
		// Pads to four digits: 7 gives 0007, 42 gives 0042, 500 gives 0500, and 1000 or more is
		// shown as is. Every label sits at x = width - 120, y = height - 66, e.g. (1800, 1014) on
		// a 1920x1080 screen.
		if(Damagemeter.damage <= 9)
		{
			UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 120, UnityEngine.Screen.height - 144 + 78, 128f, 32f), "000" + damage);
		}
		else
		{
			if(Damagemeter.damage > 9 && Damagemeter.damage <= 99)
			{
				UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 120, UnityEngine.Screen.height - 144 + 78, 128f, 32f), "00" + damage);
			}
			else
			{
				if(Damagemeter.damage > 99 && Damagemeter.damage <= 999)
				{
					UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 120, UnityEngine.Screen.height - 144 + 78, 128f, 32f), "0" + damage);
				}
				else
				{
					if(Damagemeter.damage > 999)
					{
						UnityEngine.GUI.Label(new UnityEngine.Rect(UnityEngine.Screen.width - 120, UnityEngine.Screen.height - 144 + 78, 128f, 32f), damage + string.Empty);
					}
				}
			}
		}
	}
	
	public virtual void Main (){
	}
}
