/*
 * Switches scene content for testing. Awake uses stage (1 to 3) to activate one StageLevel entry,
 * deactivate all nine EnemyBoss entries, pick currentBoss and choose which EnemySub groups and
 * clouds start on; any other stage value leaves the scene as authored. Update then reads input
 * buttons each frame to cycle sub-enemy groups, stage levels and bosses one step at a time, toggle
 * clouds and flip the shared Name_tag_script.tagFlag. Each cycle keeps its own index, and each
 * step deactivates only the entry that index last pointed to.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Gameobject_on : MonoBehaviour
{
	public GameObject[] StageLevel;
	
	public GameObject[] EnemyBoss;
	
	public GameObject[] EnemySub;
	
	public GameObject clowds;
	
	public GameObject seagull;
	
	/// <summary>
	/// Read only in Awake. StageLevel needs at least 3 entries, EnemyBoss 9 and EnemySub 5 for the
	/// branches below.
	/// </summary>
	public int stage = 1;
	
	public Transform BossRoot;
	
	/// <summary>
	/// Static, so other scripts can read the boss chosen for the stage without a reference to this
	/// component.
	/// </summary>
	public static GameObject currentBoss;
	
	private int currentLevel = 0;
	/// <summary>
	/// Index into EnemyBoss for the Fire10 cycle. It starts at 0 whatever the stage, independent of
	/// currentBoss.
	/// </summary>
	private int currentEnemy = 0;
	
	private int currentEnemySub = 0;
		
	private bool clowd_on = true;
	
	public GameObject[] Bosses;
	
	public virtual void Awake()
	{
		currentEnemy = 0;	
		
		if(stage == 1){
		StageLevel[0].gameObject.SetActiveRecursively(true);
		StageLevel[1].gameObject.SetActiveRecursively(false);
		StageLevel[2].gameObject.SetActiveRecursively(false);			
		
		EnemyBoss[0].gameObject.SetActiveRecursively(false);
		EnemyBoss[1].gameObject.SetActiveRecursively(false);
		EnemyBoss[2].gameObject.SetActiveRecursively(false);
		EnemyBoss[3].gameObject.SetActiveRecursively(false);
		EnemyBoss[4].gameObject.SetActiveRecursively(false);
		EnemyBoss[5].gameObject.SetActiveRecursively(false);
		EnemyBoss[6].gameObject.SetActiveRecursively(false);
		EnemyBoss[7].gameObject.SetActiveRecursively(false);
		EnemyBoss[8].gameObject.SetActiveRecursively(false);			
		
		currentBoss = EnemyBoss[0];
		
		EnemySub[0].gameObject.SetActiveRecursively(false);
		EnemySub[1].gameObject.SetActiveRecursively(false);
		EnemySub[2].gameObject.SetActiveRecursively(false);
		EnemySub[3].gameObject.SetActiveRecursively(true);
		EnemySub[4].gameObject.SetActiveRecursively(true);
		
		clowds.gameObject.SetActiveRecursively(true);
		seagull.gameObject.SetActiveRecursively(false);
		}
		
		if(stage == 2){
		StageLevel[0].gameObject.SetActiveRecursively(false);
		StageLevel[1].gameObject.SetActiveRecursively(true);
		StageLevel[2].gameObject.SetActiveRecursively(false);			
		
		EnemyBoss[0].gameObject.SetActiveRecursively(false);
		EnemyBoss[1].gameObject.SetActiveRecursively(false);
		EnemyBoss[2].gameObject.SetActiveRecursively(false);
		EnemyBoss[3].gameObject.SetActiveRecursively(false);
		EnemyBoss[4].gameObject.SetActiveRecursively(false);
		EnemyBoss[5].gameObject.SetActiveRecursively(false);
		EnemyBoss[6].gameObject.SetActiveRecursively(false);
		EnemyBoss[7].gameObject.SetActiveRecursively(false);
		EnemyBoss[8].gameObject.SetActiveRecursively(false);			
		
		currentBoss = EnemyBoss[1];
		
		EnemySub[0].gameObject.SetActiveRecursively(false);
		EnemySub[1].gameObject.SetActiveRecursively(true);
		EnemySub[2].gameObject.SetActiveRecursively(false);
		EnemySub[3].gameObject.SetActiveRecursively(false);
		EnemySub[4].gameObject.SetActiveRecursively(false);
		
		clowds.gameObject.SetActiveRecursively(true);
		seagull.gameObject.SetActiveRecursively(false);
		}
		
		if(stage == 3){
		StageLevel[0].gameObject.SetActiveRecursively(false);
		StageLevel[1].gameObject.SetActiveRecursively(false);
		StageLevel[2].gameObject.SetActiveRecursively(true);			
		
		EnemyBoss[0].gameObject.SetActiveRecursively(false);
		EnemyBoss[1].gameObject.SetActiveRecursively(false);
		EnemyBoss[2].gameObject.SetActiveRecursively(false);
		EnemyBoss[3].gameObject.SetActiveRecursively(false);
		EnemyBoss[4].gameObject.SetActiveRecursively(false);
		EnemyBoss[5].gameObject.SetActiveRecursively(false);
		EnemyBoss[6].gameObject.SetActiveRecursively(false);
		EnemyBoss[7].gameObject.SetActiveRecursively(false);
		EnemyBoss[8].gameObject.SetActiveRecursively(false);			
		
		currentBoss = EnemyBoss[2];
		
		EnemySub[0].gameObject.SetActiveRecursively(false);
		EnemySub[1].gameObject.SetActiveRecursively(false);
		EnemySub[2].gameObject.SetActiveRecursively(true);
		EnemySub[3].gameObject.SetActiveRecursively(false);
		EnemySub[4].gameObject.SetActiveRecursively(false);
		
		clowds.gameObject.SetActiveRecursively(false);
		clowd_on = false;
		seagull.gameObject.SetActiveRecursively(false);
		}		
		
		
	
	}
	
	public virtual void Update()
	{
		
		if(Input.GetButtonDown("Fire12")){
			// Example with 5 entries: index 4 becomes 5 and wraps to 0, so entry 0 is switched on
			// and entry 4 off. From 2 it becomes 3, switching 3 on and 2 off.
			currentEnemySub = currentEnemySub+1;
			if(currentEnemySub > EnemySub.Length -1) currentEnemySub = 0;
			
			if(currentEnemySub != 0 && currentEnemySub <= EnemySub.Length-1){
				
					EnemySub[currentEnemySub].gameObject.SetActiveRecursively(true);
					EnemySub[currentEnemySub-1].gameObject.SetActiveRecursively(false);
			}else if(currentEnemySub == 0){
				
					EnemySub[0].gameObject.SetActiveRecursively(true);
					EnemySub[EnemySub.Length-1].gameObject.SetActiveRecursively(false);
					
			}
						
		}			
		
		if(Input.GetButtonDown("Fire11")){
			
			print(currentLevel);
			currentLevel = currentLevel+1;
			if(currentLevel > StageLevel.Length -1) currentLevel = 0;
			
			if(currentLevel == 0){		
				StageLevel[0].gameObject.SetActiveRecursively(true);
				StageLevel[StageLevel.Length -1].gameObject.SetActiveRecursively(false);
				
			}else if(currentLevel <= (StageLevel.Length -1)){
				
				StageLevel[currentLevel].gameObject.SetActiveRecursively(true);
				StageLevel[currentLevel-1].gameObject.SetActiveRecursively(false);
			}
			
			
		}
		
		if(Input.GetButtonDown("Fire10")){
			
			// The current boss is switched off before the index moves, so this cycle leaves
			// exactly one of its bosses active.
			EnemyBoss[currentEnemy].SetActiveRecursively(false);
			currentEnemy = currentEnemy+1;
			if(currentEnemy > EnemyBoss.Length -1) currentEnemy = 0;
			
			EnemyBoss[currentEnemy].SetActiveRecursively(true);
						
		}

		if(Input.GetKeyDown("o")){
			// Any value other than 0 is reset to 0, so the toggle always lands on 0 or 1.
			if(Name_tag_script.tagFlag == 0){
				Name_tag_script.tagFlag = 1;
			}else{
				Name_tag_script.tagFlag = 0;	
			}	
		}
		
		if(Input.GetButtonDown("Fire9")){
			clowd_on = !clowd_on;
		}
		
		// Applied every frame rather than only on the toggle, so the clouds are forced back to the
		// chosen state each frame.
		if(clowd_on){
				clowds.gameObject.SetActiveRecursively(true);
			}else{
				clowds.gameObject.SetActiveRecursively(false);
		}
		// Also forced on every frame, so the seagull that Awake switched off is active from the
		// first Update onward.
		seagull.gameObject.SetActiveRecursively(true);
	}
	
	public virtual void ObjDisable()
	{
		// Iterating a Transform visits only direct children. Each child's descendants are switched
		// off with it by the recursive call.
		foreach(Transform i in transform){
				i.gameObject.SetActiveRecursively(false);
		}
	}
	/// <summary>
	/// Waits one frame, then clones the first five EnemyBoss entries at their current positions and
	/// rotations into Bosses. Bosses must already hold at least five slots.
	/// </summary>
	public virtual IEnumerator BossAwaker()
	{
		yield return null;
	
		for (int i = 0; i < 5; i++)
		{
			Bosses[i] = (GameObject)Instantiate(EnemyBoss[i], EnemyBoss[i].transform.position, EnemyBoss[i].transform.rotation);
		}
		
		yield return null;
		
	}
	
	public virtual void Main()
	{
	
	}
}
