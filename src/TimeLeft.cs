/*
 * Stage timer. Counts the stage seconds down to 0, then, once the boss is out, the boss seconds.
 * timeLeft_mes holds a second count only on the frame the countdown reaches it (-1 otherwise), so
 * GameFlowController starts each message once. msgprint pauses the countdown with timerStop and
 * resumes it with timerRestart. Everything resets when a stage scene loads.
 */
using UnityEngine;

[System.Serializable]
public class TimeLeft : MonoBehaviour
{
	public int stageSeconds = 150;
	public float bossSeconds = 60f;
	public static int timeLeft;
	public static int timeLeft_mes;
	public static float bossTimer;
	public static int timerStop;
	public static int timerRestart;
	public static int bossAwake;
	private float secondTimer;
	
	public virtual void Awake()
	{
		timeLeft = stageSeconds;
		timeLeft_mes = -1;
		bossTimer = bossSeconds;
		timerStop = 0;
		timerRestart = 0;
		bossAwake = 0;
		secondTimer = 0;
	}
	
	public virtual void Update()
	{
		timeLeft_mes = -1;
		if (timerRestart == 1)
		{
			timerStop = 0;
			timerRestart = 0;
		}
		if (timerStop == 1)
			return;
		// The boss timer stops once the stage is cleared, when GameFlowController lowers its flag.
		if (bossAwake == 1 && GameFlowController.BossAwakeFlg)
			bossTimer -= Time.deltaTime;
		if (timeLeft <= 0)
			return;
		secondTimer += Time.deltaTime;
		if (secondTimer >= 1f)
		{
			secondTimer -= 1f;
			timeLeft = timeLeft - 1;
			timeLeft_mes = timeLeft;
		}
	}
}
