/*
 * Drives one stage's flow from a single MonoBehaviour. Awake publishes the stage number and name
 * through static fields, Start resets the cameras, skybox blend and BGM, and Update polls static
 * state on other classes (remaining time, clear, game over, damage, boss timer) to launch timed
 * coroutines. Those coroutines slide GUITexture messages on and off screen by moving their
 * pixelInset, animate a small camera viewport, fade overlays and finally load scenes. All
 * coordination with other scripts goes through their static flags, such as timerStop, stageclear
 * and PlayAudioNum.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameFlowController : MonoBehaviour {
	
	public Camera MainCamera;
	/// <summary>
	/// Indexed by the msgnum passed to msgprint; the calls here use 1, 2, 4, 18 and 20, so the
	/// array must reach index 20.
	/// </summary>
	public GUITexture[] msgtext;
	
	/// <summary>
	/// Indexed by the number passed to ArertMessage (1 to 3) and by ClearMessage at index 0.
	/// </summary>
	public GUITexture[] msgarert;
	public GUITexture[] msgresult;
	/// <summary>
	/// Indexed by the windowNum passed to msgprint; the calls use 0 and 1.
	/// </summary>
	public GUITexture[] msgMovie;
	
	public GUITexture blackTexture;
	public GUITexture whiteTexture;
	
	public Camera msgCam;
	
	public int textNum = 4;
	
  public GameObject Maincamera;
  public GameObject FinishCamera;
  public GameObject raderCamera;

  public Material Skybox_stage1Mat;

  public GameObject hitFilter_A;
  public AudioClip ErrorClip;
  //レベル：ボスオブジェクト。レベル添え字自体が
  //レベル値のため、アプリケーション起動時にレベル番号に
  //よって該当レベルのボスオブジェクトをセットする
  public GameObject[] EnemyBoss;
  public int BossNumber;

  public static bool BossAwakeFlg = false;

  //レベル：ザコオブジェクト
  public GameObject[] EnemySub;
  public int EnemyNumber;

  //レベル：BGM
  public int[] stageBGM;

  public string[] StageName;
  public int currentStage;

  /// <summary>
  /// Mirrors currentStage, which is 1-based: stage 1 reads StageName[0].
  /// </summary>
  public static int CurrentStage;	//現在のレベルを取得
  public static string CurrentStageName;	//現在のレベル名を取得
  
  /// <summary>
  /// Set on the first line of WaitingInput, so the damage and time-limit checks in Update start it
  /// only once.
  /// </summary>
  bool waitingInput = false;

  /// <summary>
  /// currentStage must lie between 1 and StageName.Length, or the name lookup throws.
  /// </summary>
  public void Awake () {
  	//現在のレベルを取得
  	//public static変数にセット
  	CurrentStage = currentStage;
  	//現在のステージ名を取得する
  	CurrentStageName = StageName[currentStage-1];

	// Effect objects are found by name; when one is missing the result is null and it is skipped.
	GameObject effect_ripple = GameObject.Find("effectCube_ripple");
	GameObject effect_blood = GameObject.Find("effectCube_blood");
  	if(effect_ripple){
  		effect_ripple.renderer.enabled = false;
  	}
  	if(effect_blood){
  		effect_blood.renderer.enabled = false;
  	}
  }

	public void Start () {
		
		Maincamera.camera.enabled = true;
		FinishCamera.camera.enabled = false;
		raderCamera.camera.enabled = true;
		
    // Starts the blend at 0 so fadeSkybox can ramp it to 1 when time runs out.
    Skybox_stage1Mat.SetFloat("_Blend",0f);
    //スカイを暗くするよ
    moveairplane_NeuroiRootControl.neuroiRootOfset = 0;
    //ネロイ根も暗くするよ
    Changeaudio.PlayAudioNum = stageBGM[currentStage-1];
    //いい感じのBGMにかえるよ
	}

//====================================================
// msg　　メッセージプリント処理
//====================================================
	
	public void Update () {

		// Timed events fire only while neither clear nor game over is set. Each one compares the
		// message timer to an exact value, so it runs on every frame that value holds.
		if((moveairplane.stageclear == 0) && (moveairplane.gameover == 0)){
		
			if (TimeLeft.timeLeft_mes == 120){
  				StartCoroutine(ArertMessage(3));//バリア出現アラート 3
			}

			if (TimeLeft.timeLeft_mes == 80){
  				StartCoroutine(msgprint(2,0));
  				// The 80 mark also deactivates the minor enemies.
  				StartCoroutine(DestroyAllSubEnemy());
			}
			
			if (TimeLeft.timeLeft_mes == 60){//60秒になったら
  				StartCoroutine(msgprint(1,1));//ボス出現アナウンス 1
			}
			if (TimeLeft.timeLeft_mes == 20){
  				StartCoroutine(msgprint(4, 0));
			}
			// At 0 the skybox fades over about 50 frames, and NeuroiHeightUp runs 3 seconds later
			// to clear enemies and start BossAwake.
			if(TimeLeft.timeLeft_mes == 0){
				StartCoroutine(fadeSkybox());
     		Invoke("NeuroiHeightUp",3);
			}
		}
		
		// Moving stageclear from 1 to 2 inside this block starts the clear sequence on one frame
		// only and also halts the timed events above.
		if(moveairplane.stageclear == 1){//もし、ログが１てたったら。。
			BossAwakeFlg = false;

  			if (hitFilter_A){
  				hitFilter_A.renderer.enabled = false;
  			}
			
			Changeaudio.PlayAudioNum = 1;
			// Copies the remaining time for the result screen before ResultMessage shows it.
			Result_score.Copytime = TimeLeft.timeLeft;
			StartCoroutine(ClearMessage());//クリアアナウンス
			StartCoroutine(ChangeCamera()); // カメラ移動。。
			moveairplane.stageclear = 2;//ゲームクリア

  			Name_tag_script.tagFlag = 0;
			
			StartCoroutine(ResultMessage());//リザルトテキスト
			
		}
		
		
		if(moveairplane.DamageFull == 1 && !waitingInput){
  			Name_tag_script.tagFlag = 0;
			StartCoroutine(WaitingInput());
		}
		
//============
//タイムリミット
//============
		if(TimeLeft.bossTimer<=0 && !waitingInput){
			StartCoroutine(ArertMessage(2));//バリア消滅アラート
			// Setting stageclear to 2 and gameover to 1 ends the timed events and keeps the clear
			// block from running.
			moveairplane.stageclear = 2;
			moveairplane.gameover = 1;

  			Name_tag_script.tagFlag = 0;

  			StartCoroutine(WaitingInput());
		}
	}
	
	/// <summary>
	/// Pauses the timer, then shows msgtext[msgnum] at inset (-400, -240) while the camera and
	/// movie windows open, for 3.8 s. Afterwards it moves the text off screen to x -2000 and closes
	/// both windows. Arguments arrive as object and are unboxed with (int), so they must be boxed
	/// ints. A null entry skips the display but still stops and restarts the timer.
	/// </summary>
	public IEnumerator msgprint(object msgnum, object windowNum ) {
		//メッセージが表示されているときはタイマストップ
		TimeLeft.timerStop = 1;

		if( msgtext[(int)msgnum] != null ) {
			Rect inset = msgtext[(int)msgnum].pixelInset;
			inset.x = -400;
			inset.y = -240;
			msgtext[(int)msgnum].pixelInset = inset;
			StartCoroutine(CameraWindowOpen());			
			StartCoroutine(MovieWindowOpen((int)windowNum));
			yield return new WaitForSeconds(3.8f);
		
			//表示終了
			inset = msgtext[(int)msgnum].pixelInset;
			inset.x = -2000;
			msgtext[(int)msgnum].pixelInset = inset;
			StartCoroutine(CameraWindowClose());
			StartCoroutine(MovieWindowClose((int)windowNum));
		}

		//メッセージが表示終了したらタイマ再開
		TimeLeft.timerRestart = 1;
	}
	
	
//pixelInsetのheight値を40pxずつ上昇させる→結果、下から上に上がって見える
	public IEnumerator MovieWindowOpen( int ii ){
		int i = 0;
		// Heights go 0, 40, 80, 120, 160: five steps, each waiting at least one frame.
		while (i <= 160) {
			Rect inset = msgMovie[ii].pixelInset;
			inset.height = i;
			msgMovie[ii].pixelInset = inset;
			yield return new WaitForSeconds(0.001f);
			i+=40;
		}
	}
//pixelInsetのheight値を40pxずつ減少させる→結果、上から下に下がって見える
	public IEnumerator MovieWindowClose( int ii ){
		int i = 160;
		// Mirrors the opening: 160 down to 0 in five steps, one frame apart.
		while (i >= 0) {
			Rect inset = msgMovie[ii].pixelInset;
			inset.height = i;
			msgMovie[ii].pixelInset = inset;
			yield return null;
			i-=40;
		}
	}
	
	public IEnumerator CameraWindowOpen(){
		float i = 0;
		// Grows the viewport height in 0.04 steps toward 0.2 while the lower-left corner stays at
		// (0.02, 0.78), so the window opens upward near the top-left of the screen.
		while (i <= 0.2f) {
			msgCam.rect = new Rect (0.02f, 0.78f, 0.2f, i);
			yield return null;
			i+= 0.04f;
		}
	}

	public IEnumerator CameraWindowClose(){
		float i = 0.2f;
		while (i >= 0) {
			msgCam.rect = new Rect (0.02f, 0.78f, 0.2f, i);
			yield return new WaitForSeconds(0.001f);
			i-=0.04f;
		}
	}
	
///====================================
///クリア時のアナウンス
///====================================
	public IEnumerator ClearMessage() {
			yield return new WaitForSeconds(2);
		// Two seconds after clear, shows alert 0 together with message 20 for 3.8 s. The final 6 s
		// wait only delays the end of the coroutine.
		if(msgarert[0] != null ) {
			Rect inset = msgarert[0].pixelInset;
			inset.x = -200;
			inset.y = 100;
			msgarert[0].pixelInset = inset;
			StartCoroutine(msgprint(20,0));
		yield return new WaitForSeconds(3.8f);
			//表示終了
			inset = msgarert[0].pixelInset;
			inset.x = -2000;
			msgarert[0].pixelInset = inset;
		yield return new WaitForSeconds(6);
		}
	}
	
///====================================
///リザルトのアナウンス
///====================================
	public IEnumerator ResultMessage() {
	yield return new WaitForSeconds(6);
		
		Result_score.visible_flg = 1;
	yield return new WaitForSeconds(3);
		// Counts the displayed score up by 100 per frame, then snaps it to the target because the
		// last step can pass it: a target of 1250 goes 1200, 1300, then 1250. A score already
		// above the target skips the loop and is set directly.
		while (moveairplane.Total_Score < System.Convert.ToInt32(Result_score.Total_ScoreTMP)) {
			moveairplane.Total_Score+=100;
			yield return null;
		}
		moveairplane.Total_Score = System.Convert.ToInt32(Result_score.Total_ScoreTMP);
		
	yield return new WaitForSeconds(5);
	

	// fadeWhite needs about 100 steps of 0.1 s, so the scenes load after 8 s while the overlay is
	// still fading.
	StartCoroutine(fadeWhite());//フェードアウトスタート

	yield return new WaitForSeconds(8);

	//レベルを二回に分けてロードして、コルーチンを抜ける
	Application.LoadLevel(0);//コールドブート先へのロード
	// Because currentStage is 1-based, StageName[currentStage] is the entry after the current
	// stage's own name, so StageName must hold that entry.
	Application.LoadLevel(StageName[currentStage]);
	
	// Removes only this component, which also ends its running coroutines.
	Destroy(this);//このスクリプトの実行から抜ける。
}
//
// BossAwake　アラート 
//
// ================	
	public IEnumerator ArertMessage(  object Num ) {
		// Blinks the alert: shown for 0.3 s, hidden for 0.3 s, then shown for 3 s, with the sound
		// stopped after the first second, then moved off screen. That is about 3.6 s in all, and
		// it needs an AudioSource on this object.
		if( msgarert[(int)Num] != null ) {
			Rect inset = msgarert[(int)Num].pixelInset;
			inset.x = -200;
			inset.y = 100;
			msgarert[(int)Num].pixelInset = inset;
			audio.PlayOneShot(ErrorClip);
		yield return new WaitForSeconds(0.3f);
			inset = msgarert[(int)Num].pixelInset;
			inset.x = -2000;
			msgarert[(int)Num].pixelInset = inset;
		yield return new WaitForSeconds(0.3f);
			inset = msgarert[(int)Num].pixelInset;
			inset.x = -200;
			msgarert[(int)Num].pixelInset = inset;
			yield return new WaitForSeconds(1);
			audio.Stop();
			yield return new WaitForSeconds(2);
			inset = msgarert[(int)Num].pixelInset;
			inset.x = -2000;
			msgarert[(int)Num].pixelInset = inset;
		}	
	} 

///====================================
///デモムービー
///====================================
	public IEnumerator ChangeCamera() {
		yield return new WaitForSeconds(1);
			
		// After 1 s, hands the view to the finish camera and raises MoveCamera's flag.
		Maincamera.camera.enabled = false;
		FinishCamera.camera.enabled = true;
		MoveCamera.MoveCamera_flg = 1;
	}

///====================================
///ボス出現処理
///====================================
	public IEnumerator BossAwake(){

  		// Sets the flags first, then plays BGM 5 for 1.5 s before switching to 2. It shows message
  		// 18 and alert 1, and 2 s later activates the current boss, 3.5 s after the start.
  		BossAwakeFlg = true;
  		TimeLeft.bossAwake = 1;

  		Changeaudio.PlayAudioNum = 5;
  		yield return new WaitForSeconds(1.5f);
  		Changeaudio.PlayAudioNum = 2;

      ChangeaudioEffect.PlayAudioNum=0;
      
      StartCoroutine(msgprint(18,0));
      StartCoroutine(ArertMessage(1));
      yield return new WaitForSeconds(2);
      Gameobject_on.currentBoss.SetActiveRecursively(true);
	}
///====================================
///雑魚削除
///====================================
	public IEnumerator DestroyAllSubEnemy(){
		// Only the first EnemySub entry is deactivated, along with its children.
		EnemySub[0].gameObject.SetActiveRecursively( false );
		yield return null;
	}

///====================================
///FadeOut
///====================================	

	public IEnumerator fadeObject(){// 時間をかけてブロック消すよ
		
	float initialDelay = 1f; // ちょっと待機するよ
	float fadeSpeed = 1f; // 消える速さだよ
		
	// Works on this object's own renderer. Alpha is reset to 1 and then lerped toward 0 by
	// fadeSpeed * deltaTime of the remaining gap each frame, so it decays and stops at 0.04, since
	// Lerp never reaches 0. At fadeSpeed 1 that takes about ln 25, roughly 3.2 s.
	Color startColor = renderer.material.color;
	startColor.a = 1;
	renderer.material.color = startColor;
	yield return new WaitForSeconds(initialDelay);
	while (renderer.material.color.a > 0.04f) {

		Color color = renderer.material.color;
		color.a = 0;
		renderer.material.color = Color.Lerp(renderer.material.color, color, fadeSpeed * Time.deltaTime);
		
		yield return null;
	}
	}	
	
///====================================
///FadeBlack
///====================================	

	public IEnumerator fadeBlack(){
		// Covers the screen from inset (-800, -400) and raises alpha by 0.007 every 0.1 s up to
		// about 0.7. That is about 100 steps, roughly 10 s, leaving the scene dimmed rather than
		// fully black.
		Rect inset = blackTexture.pixelInset;
		inset.x = -800;
		inset.y = -400;
		blackTexture.pixelInset = inset;
		float alphaFadeValue = 0;
		blackTexture.color = new Color(0, 0, 0, alphaFadeValue);
		//フェードイン,フェードアウトにbeforeまでの時間をかけるよ
		while(alphaFadeValue < 0.7f){
			alphaFadeValue += 0.007f;
			blackTexture.color = new Color(0, 0, 0, alphaFadeValue);
			yield return new WaitForSeconds(0.1f);
		}
	}

///====================================
///FadeWhite
///====================================	

	public IEnumerator fadeWhite(){
		// Same as fadeBlack but white and to full opacity: 0.01 per 0.1 s, about 100 steps.
		Rect inset = whiteTexture.pixelInset;
		inset.x = -800;
		inset.y = -400;
		whiteTexture.pixelInset = inset;
		float alphaFadeValue = 0;
		whiteTexture.color = new Color(1, 1, 1, alphaFadeValue);
		//フェードイン,フェードアウトにbeforeまでの時間をかけるよ
		while(alphaFadeValue < 1){
			alphaFadeValue += 0.01f;
			whiteTexture.color = new Color(1, 1, 1, alphaFadeValue);
			yield return new WaitForSeconds(0.1f);
		}
	}

///====================================
///コンティニュー
///====================================	

	public IEnumerator WaitingInput(){
		// Set before the first yield, so Update already sees it on the next frame.
		waitingInput = true;
		StartCoroutine(fadeBlack());
		yield return new WaitForSeconds(5);
		
		// After 5 s of dimming, freezes the game with timeScale 0 and raises Continue.ContinueFlg.
		// If timeScale is anything other than 1, both are left unchanged.
		if(Time.timeScale == 1){
			Time.timeScale = 0;
			Continue.ContinueFlg = true;
		}
	}
///====================================
///クリア後
///====================================	

	public IEnumerator WaitNextStage(){
		// Waits 16 s, fades to white, returns to scene 0 after 8 s more, then removes this
		// component.
		yield return new WaitForSeconds(16);
		
	StartCoroutine(fadeWhite());//だんだん白くしていくよ
	
	yield return new WaitForSeconds(8);

	
	//フェードが終わったら、タイトル画面に戻すよ
	Application.LoadLevel(0);
	
	Destroy(this);//このスクリプトの実行から抜ける。
  }
	
	
///====================================
///FadeOut
///====================================	
	
	public IEnumerator fadeSkybox(){
		float yourBlend = 0;
		
		// At 0.02 per frame the blend goes from 0 to 1 in about 50 frames.
		while(yourBlend < 1){
			yourBlend+=0.02f;
			Skybox_stage1Mat.SetFloat("_Blend",yourBlend);
			yield return null;	
		}
	}	

	
//根っこのところが持ち上がるような処理を書きたかったけど、双方向性が
//アイデアノート上のネロイ根より機械的でアンバランスだったので、要素を除外

  public void NeuroiHeightUp(){
  	// The whole loop runs within this one call, and the offset left afterwards is 2000.
  	for(var i = 0; i <= 2000; i+=10){
  		moveairplane_NeuroiRootControl.neuroiRootOfset = i;
  	}
  	
  		//シーン内の敵をすべて破壊する
  		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			// Every object tagged Enemy is destroyed before the boss coroutine starts.
			Destroy(enemy);
		}
		//これ見よがしにボス出現処理をする
		StartCoroutine(BossAwake());

  }
}
