/*
 * Runs the game's persistent session: one instance survives scene loads and reacts to each scene
 * change by setting up the menu, a gameplay world or the end screen. In gameplay it feeds tilt and
 * touch input to the fox, picks and times which egg the hen lays, and tracks runs, lives, gold,
 * chickens and booster timers on the HUD. When lives run out, the game-over panel transition leads
 * to the end scene, where the kept runs and chicken counts are animated into gold and high score.
 * Persistent values go through PlayerRecords on quit, on pause and after end-of-game scoring, and
 * Tapjoy callbacks add earned points and show ads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Works as a singleton: the constructor is private and Awake publishes the instance, so
/// GetInstance stays null until this component has awoken.
/// </summary>
public class GameController : MonoBehaviour{
	
	
	#region getters and setters

	/// <summary>
	/// Gold kept across games and saved by CallSaveData; in-game pickups and Tapjoy points both add
	/// to it.
	/// </summary>
	public int PersistantGoldCount;
	public int PersistantHighScore;

	public bool ShouldMultiply = false;
	public bool IsFoxFreezed = false;

	public Camera CameraComponent;

	public int UmbrellaCount = 0;
	public int BucketCount = 0;
	public GameObject UmbrellaPrefab;
	public GameObject BucketPrefab;

	public GameObject FreezeTimerPrefab;
	public GameObject ScoreMulTimerPrefab;

	public GameObject SFXPrefab;

	public List<string> UserListNames = new List<string>();
	public List<double> UserListScores = new List<double>();

	public int EffectSoundOn;
	public int BackGroundSoundOn;
	public bool IsGamePausedByPlayer;

	public AudioSource BackGroundSound;

	#endregion


	#region object declarations

	/// <summary>
	/// Set in Awake rather than a constructor because Unity creates the component.
	/// </summary>
	private static GameController m_Instance; 
	/// <summary>
	/// Scene index that gates Update: 0 splash, 1 menu, 2 to 4 gameplay worlds, anything else the
	/// end or chicken screens. For gameplay it is set only after the fox and hen references exist.
	/// </summary>
	private int m_LoadedLevel;
	/// <summary>
	/// Scene that was active before the current load; the end screen uses it to pick the world
	/// animation.
	/// </summary>
	private int m_PreviousLoadedLevel;

	private Fox m_FoxObjRef;
	private Transform m_FoxObjTransform;
	private Hen m_HenObjRef;
	private Transform m_HenObjTransform;

	/// <summary>
	/// A forced egg is laid once the missed-roll count exceeds this, so after five misses.
	/// </summary>
	private int m_MaxWaitCountToLayEgg = 4;
	private int m_EggLayingMissedCount = 0;
	/// <summary>
	/// Seconds between egg rolls; Update lowers it from 2 to 1.5 and then to 1 as play goes on.
	/// </summary>
	private float m_EggLayFrequency = 2;
	private float m_EggLayingTime = 0;

	public Vector3 EggDefaultPosition = new Vector3(-6000, -6000, 0);
	public Queue<GameObject> EggPoolQueue = new Queue<GameObject>();

	/// <summary>
	/// Maps an egg tag to five weights used by GetAnEggToBeDropped: base, high-score, off-screen,
	/// on-screen and low-lives factors, read by index 0 to 4.
	/// </summary>
	public Dictionary<int, int[]> EggWeightDictionary = new Dictionary<int, int[]>();
	private int m_PrevDroppedEggTag = 0;

	public Queue<SFX> SFXQueue = new Queue<SFX>();

	private bool m_IsNewHighScore = false;
	/// <summary>
	/// Runs above this switch on the high-score factor in the egg weighting.
	/// </summary>
	private int m_DefalutHighScore = 1000;

	private int m_Lives = 3;
	private int m_Runs = 0;
	private int m_CurrentRuns = 0;
	/// <summary>
	/// Runs value currently shown on the HUD; it steps toward m_Runs so the counter rolls up
	/// instead of jumping.
	/// </summary>
	private int m_PreviousRuns = 0;
	private int m_RunsDifferent = 0;
	private float m_RunsIncrementTime = 0;
	private float m_TempRuns = 0;
	private int m_GoldCount = 0;

	public int ScoreMultiplyRateLevel = 3;
	public int ScoreMultiplyLevel = 3;
	public int FoxFrozenLevel =3;
	public int ShouldPlayTutorial = 1;

	public GameObject gameOverPanelPrefab;

	private int m_ChickenCount = 0;

	private SpriteText m_RunsTxt;
	private SpriteText m_GoldCountTxt;
	private SpriteText m_LivesTxt;
	private heartAni m_HeartAniRef = null;
	public GameObject HartAniPrefab;

	private SpriteText m_FinalRunsTxt;
	private SpriteText m_FinalChickCntTxt;
	private SpriteText m_FinalPerDolCntTxt;
	private SpriteText m_FinalHighScoreTxt;
	private SpriteText m_EndHighScoreTxt;

	private string m_MyFaceBookId = string.Empty;
	private string m_MyFaceBookName = string.Empty;

	public string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";

	/// <summary>
	/// Half-width in world units of the band around the fox where the hen counts as on screen;
	/// derived from the screen's aspect in Awake.
	/// </summary>
	private int m_CameraScreenLimit;

	private GameObject m_UmbrellaObj; 
	private SpriteText m_UmbCntTxt;

	private GameObject m_BucketObj; 
	private SpriteText m_BktCntTxt;

	private bool m_IsUmbrellaSelected = false;
	/// <summary>
	/// Hits the umbrella can still absorb; reset to 3 whenever the umbrella runs out or the game is
	/// cleared.
	/// </summary>
	private int m_ShitSavedCount = 3;

	/// <summary>
	/// Slot 0 holds the freeze timer, slot 1 the score multiplier timer; each is created on first
	/// use and then only toggled active.
	/// </summary>
	private GameObject[] m_TimerObjs = new GameObject[2];
	private SpriteText[] m_TimerValTxts = new SpriteText[2];

	private SpriteText m_ScoreRateTxt;

	private GameObject m_TutorialObj; 
	public GameObject TutorialPrefab;

	private bool autoRefresh = false;
	private bool m_IsUpdatingRuns = true;

	/// <summary>
	/// Points for each egg kind, indexed as ReturnScoreOfEgg maps tags.
	/// </summary>
	public int[] EggScores = new int[5];

	/// <summary>
	/// True while a Tapjoy view is open, so no display ad is shown over it.
	/// </summary>
	private bool openingFullScreenAd = false;

	#endregion

	private GameController() {}
	
	public static GameController GetInstance{
		get{ return m_Instance;}
	}

	void Awake(){

		Application.targetFrameRate = 60;
		m_Instance = this;
		DontDestroyOnLoad(gameObject);
		CameraComponent = GetComponent<Camera>();

		// Screen.height/10 is an integer division before the float conversion. For 1280x720: 72,
		// then 1280/72 = 17.78, /6 = 2.96, rounded to a limit of 3.
		float fScreenHorSize = Screen.height/10;
		float fResolution = Screen.width / fScreenHorSize;
		float fLimit =  ((fResolution/6));
		m_CameraScreenLimit = Mathf.RoundToInt(fLimit);

		m_LoadedLevel = 0;
		// Facebook and save data are read here once, since this object lives for the whole
		// session.
		FacebookAndroid.init(true);

		PlayerRecords.GetInstance().ReadData();
		ActivateTapJoy(); 
	}

	/// <summary>
	/// The splash scene stays up for two seconds before the menu loads.
	/// </summary>
	void Start () {
		StartCoroutine("CompanyLogoDisplay");
	}

	/// <summary>
	/// Folds the current run into the high score first, because CallSaveData writes only the
	/// persistent fields.
	/// </summary>
	void OnApplicationQuit() {
		if(m_Runs > PersistantHighScore) {
			PersistantHighScore = m_Runs;
		}
		CallSaveData();
	}
	
	/// <summary>
	/// The previous scene is recorded before any branch changes m_LoadedLevel; for gameplay,
	/// m_LoadedLevel still holds the menu value until InitializeGameProperties runs, so Update
	/// skips gameplay code during that first fixed-update wait.
	/// </summary>
	void OnLevelWasLoaded(int level) {

		m_PreviousLoadedLevel = m_LoadedLevel;

		SetUIMngPointerType();

		if(level == 1){ // Main menu
			Screen.sleepTimeout = SleepTimeout.SystemSetting;

			// m_LoadedLevel is 0 only on the first menu load after the splash, so that load shows
			// no display ad.
			if(m_LoadedLevel != 0) {
				TapjoyPlugin.ShowDisplayAd();
			}
			m_LoadedLevel = level;

			// Sound flags use 0 for on.
			if(BackGroundSoundOn == 0) {
				if(!audio.isPlaying) {
					audio.Play();
				}
			}
		}
		else if(level == 2 || level == 3 || level == 4) { 

			Screen.sleepTimeout = SleepTimeout.NeverSleep;

			// The HUD UI must render and raycast through this persistent camera, since the scene's
			// own UI manager does not reference it.
			UIManager.instance.uiCameras[0].camera = CameraComponent;
			UIManager.instance.rayCamera = CameraComponent;
			StartCoroutine("InitializeGameProperties", level);

			TapjoyPlugin.HideDisplayAd();

		} else{ // GAME OVER OR CHICKEN INFO

			m_LoadedLevel = level;
			m_IsNewHighScore = false;
			int tmpPreviousHighScore = PersistantHighScore;

			//Add Chicken count to Gold Count
			PersistantGoldCount = PersistantGoldCount + (m_ChickenCount*3);

			if(m_Runs > PersistantHighScore) {
				m_IsNewHighScore = true;
				PersistantHighScore = m_Runs;
			}

			SetFinalScoreDisplayProperties();

			m_FinalRunsTxt.Text = m_Runs +"";
			m_FinalChickCntTxt.Text ="x    "+m_ChickenCount;
			m_FinalPerDolCntTxt.Text ="x  "+(PersistantGoldCount-(m_ChickenCount*3));
			m_EndHighScoreTxt.Text = tmpPreviousHighScore +"";

			StartCoroutine("SetFinalAnimationAndScore");
			TapjoyPlugin.ShowDisplayAd();
		}
	}

	/// <summary>
	/// Loads the menu after the splash; ChangeScenes stops all coroutines, but this one is already
	/// at its end.
	/// </summary>
	IEnumerator CompanyLogoDisplay() {
		yield return new WaitForSeconds(2);
		ChangeScenes("Menu");
	}

	/// <summary>
	/// Waits one fixed update so the new scene's UI, fox and hen have initialized before they are
	/// looked up.
	/// </summary>
	IEnumerator InitializeGameProperties(int loadedLevel) {

		
		//Ensure all the cameras are initialized and ready for scene
		yield return new WaitForFixedUpdate();

		SetScoreDisplayProperties();

		m_FoxObjRef = Fox.Instance;
		m_FoxObjTransform = m_FoxObjRef.gameObject.transform;

		m_HenObjRef = Hen.GetInstance;
		m_HenObjTransform = m_HenObjRef.gameObject.transform;

		// The first speed-up of egg laying happens 60 seconds into the level.
		m_EggLayingTime = Time.time + 60; 
		m_LoadedLevel = loadedLevel;

		SetEggScoresAccordingToWorld();
		SetEggWeightDictionary(m_LoadedLevel);

		// A value of 0 means the tutorial still has to be played; egg laying then starts only once
		// the tutorial ends.
		if(ShouldPlayTutorial == 0) {
			m_TutorialObj = (GameObject)Instantiate(TutorialPrefab);
			StartCoroutine("StartTutorial");
		} else {
			StartCoroutine("StartEggLaying");
		}

		UIAudioController uiAudioContRef = GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>();

		// Booster buttons appear only if the player owns at least one; their count labels are kept
		// so later presses can update them.
		if(UmbrellaCount>0) { 
			m_UmbrellaObj = (GameObject)Instantiate(UmbrellaPrefab);
			UIButton umbrellaBtn = m_UmbrellaObj.transform.FindChild("UmbBtn").gameObject.GetComponent<UIButton>();
			umbrellaBtn.soundOnClick = uiAudioContRef.BtnClickSound;
			m_UmbCntTxt = m_UmbrellaObj.transform.FindChild("UmbCntTxt").gameObject.GetComponent<SpriteText>();
			m_UmbCntTxt.Text = UmbrellaCount+""; 
			umbrellaBtn.SetValueChangedDelegate(OnUmbrellaBtnSelected);
		}

		if(BucketCount > 0) { 
			m_BucketObj = (GameObject)Instantiate(BucketPrefab);
			UIButton bucketBtn = m_BucketObj.transform.FindChild("BukBtn").gameObject.GetComponent<UIButton>();
			bucketBtn.soundOnClick = uiAudioContRef.BtnClickSound;
			m_BktCntTxt = m_BucketObj.transform.FindChild("BukCntTxt").gameObject.GetComponent<SpriteText>();
			m_BktCntTxt.Text = BucketCount+"";
			bucketBtn.SetValueChangedDelegate(OnBucketBtnSelected);
 		}
		// The HUD runs counter ticks ten times a second until ChangeScenes cancels invokes.
		InvokeRepeating("UpdateRunsDisplay",0.1f,0.1f);
	}

	/// <summary>
	/// Levels 2 and 3 map to worlds 1 and 2; anything else, including level 4, gives world 0.
	/// Animation -1 is used when no runs were scored, 1 when chickens were saved, otherwise 0.
	/// After two seconds the chicken count-down starts, and two seconds later the gold count-up.
	/// </summary>
	IEnumerator SetFinalAnimationAndScore() {
		int worldId = 0;
		if(m_PreviousLoadedLevel == 2) {
			worldId = 1;
		} else if(m_PreviousLoadedLevel == 3) {
			worldId = 2;
		} else {
			worldId = 0;
		}
		finAnimation.GetInstance.setWorldID(worldId);

		if(m_Runs == 0) {
			finAnimation.GetInstance.setAnimationID(-1);
		} else if(m_ChickenCount != 0) {
			finAnimation.GetInstance.setAnimationID(1);
		} else {
			finAnimation.GetInstance.setAnimationID(0);
		}
		yield return new WaitForSeconds(2);
		if(m_ChickenCount >0) {
			StartCoroutine("IncrementFinalChickenCount");
		}

		yield return new WaitForSeconds(2);
		StartCoroutine("IncrementFinalRuns");
	}

	void Update () {

		if(m_LoadedLevel == 2 || m_LoadedLevel == 3 || m_LoadedLevel == 4){
			m_FoxObjRef.AccelerationX = Input.acceleration.x;
			m_FoxObjRef.TouchCount = Input.touchCount;

			// The difference is hen minus fox on x. With a limit of 3, a difference of -5 gives 0,
			// -2 or 2 gives 2, and 5 gives 1.
			if(m_HenObjTransform.position.x-m_FoxObjTransform.position.x < -1*m_CameraScreenLimit) {
				m_FoxObjRef.EyeDirection = 0;
			} else if(m_HenObjTransform.position.x-m_FoxObjTransform.position.x < m_CameraScreenLimit) {
				m_FoxObjRef.EyeDirection = 2;
			} else {
				m_FoxObjRef.EyeDirection = 1;
			}

			if(Input.GetKeyDown(KeyCode.Escape)) {
				HudControl.Instance.OnSelectBtnPause();
			}

			// Once the frequency reaches 1 it no longer changes, so the timing check is skipped.
			if(m_EggLayFrequency == 1) { 
				return;
			}
			// From 2, the first expiry at 60 s drops it to 1.5 and moves the deadline 120 s on; at
			// that deadline the else branch drops it to 1 without moving the time again.
			if(Time.time > m_EggLayingTime) {
				if(m_EggLayFrequency == 2) { 
					m_EggLayingTime = Time.time + 120f; 
					m_EggLayFrequency = m_EggLayFrequency - 0.5f;
				} else {
					m_EggLayFrequency = m_EggLayFrequency - 0.5f;
				}
			}
		} else if(m_LoadedLevel == 0){
			if(Input.GetKeyDown(KeyCode.Escape)) {
				Application.Quit();
			}
		} else if(m_LoadedLevel == 1) {
			if(Input.GetKeyDown(KeyCode.Escape)) {		
				PanelMain.Instance.MsgBringIn("Do you want to quit the game ?", "Quit");
			}
		} else { // Game end, chickens scene
			if(Input.GetKeyDown(KeyCode.Escape)) {
				ChangeScenes("Menu");
			}
		}
	}

	/// <summary>
	/// Seven 4-second cycles: cycle 0 and cycle 6 only animate, cycles 1 to 5 also lay eggs with
	/// tags 3, 4, 1, 0 and 2 in turn.
	/// </summary>
	IEnumerator StartTutorial() {
		int cycleCount = 0;
		while(cycleCount < 7) {
			if(cycleCount == 0) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(-1);
			} else if(cycleCount == 1) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(3);
				m_HenObjRef.LayAnEgg(3);
			} else if(cycleCount == 2) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(4);
				m_HenObjRef.LayAnEgg(4);
			} else if(cycleCount == 3) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(1);
				m_HenObjRef.LayAnEgg(1);
			} else if(cycleCount == 4) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(0);
				m_HenObjRef.LayAnEgg(0);
			} else if(cycleCount == 5) {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(2);
				m_HenObjRef.LayAnEgg(2);
			} else {
				m_TutorialObj.GetComponent<tutorialAnimation>().SetAnimation(5);
			}

			cycleCount++;
			yield return new WaitForSeconds(4);
		}
			
		// Lives are reset after the tutorial so anything lost during it does not carry into the
		// real game.
		Destroy(m_TutorialObj);
		m_Lives = 3;
		SetLifeText(3);

		StartCoroutine("StartEggLaying");
	}

	/// <summary>
	/// Each roll lays an egg with 60% chance; misses pile up, and the miss count is reset only by a
	/// forced lay, so the forced egg comes after five misses in total, not five in a row.
	/// </summary>
	IEnumerator StartEggLaying() {
		while(true){
			if(ShouldLayAnEgg()) {
				m_HenObjRef.LayAnEgg(GetAnEggToBeDropped()); // Event driven by Chance
			} else {
				m_EggLayingMissedCount++;
			}
			if(m_EggLayingMissedCount > m_MaxWaitCountToLayEgg) {
				m_HenObjRef.LayAnEgg(GetAnEggToBeDropped()); // Event driven by Chance
				m_EggLayingMissedCount = 0;
			}
			yield return new WaitForSeconds(m_EggLayFrequency);
		}
	}

	/// <summary>
	/// Stopped by name so the hen lays nothing during the one-second pause before the end scene.
	/// </summary>
	IEnumerator WaitBeforeEnd() {
		StopCoroutine("StartEggLaying");
		yield return new WaitForSeconds(1);
		ChangeScenes("End");
	}

	/// <summary>
	/// Going into the background saves progress; coming back asks Tapjoy for points, which may
	/// arrive through HandleTapPointsEarned.
	/// </summary>
	void OnApplicationPause(bool isPaused) {
		if(!isPaused) {
			TapjoyPlugin.GetTapPoints();
		} else {
			CallSaveData();
		}
	}

	void SetBackGroundSoundPitch(float pitch) {
		audio.pitch = pitch;
	}

	public void MuteBackGroundSound(){
		audio.Stop();
	}

	public void UnMuteBackGroundSound(){
		audio.Play();
	}

	private void SetUIMngPointerType() {
		UIManager.instance.pointerType = UIManager.POINTER_TYPE.TOUCHPAD;
	}

	/// <summary>
	/// Unregisters Facebook events, stops this object's coroutines and repeating invokes, and
	/// empties the pools before loading. Gameplay values survive only on the way to "End", so the
	/// end screen can still read runs and chickens.
	/// </summary>
	public void ChangeScenes(string sceneName){
		FacebookManager.DisableFaceBookEvents();
		StopAllCoroutines();
		CancelInvoke();
		ResetPools();
		if(sceneName != "End") {
			ClearVariables();
		}
		SetBackGroundSoundPitch(1f);
		Application.LoadLevel(sceneName);
	}
	
	/// <summary>
	/// The panel is placed under the UI manager; when its bring-in transition ends, WaitBeforeEnd
	/// moves to the end scene.
	/// </summary>
	public void BringGameOverPanel() {
		GameObject obj = (GameObject)Instantiate(gameOverPanelPrefab);
		obj.transform.parent=UIManager.instance.gameObject.transform;
		obj.transform.localPosition=new Vector3(100,0,-5);
		UIPanel panel=obj.GetComponent<UIPanel>();
		panel.GetTransition(UIPanelManager.SHOW_MODE.BringInForward).AddTransitionEndDelegate(OnGameOverPanelBringIn);
		panel.BringIn();
	}

	private void OnGameOverPanelBringIn(EZTransition ezTransition) {
		StartCoroutine("WaitBeforeEnd");
	}	

	/// <summary>
	/// Empties the pools so no queued effect or egg from the outgoing scene gets reused.
	/// </summary>
	private void ResetPools(){
		SFXQueue.Clear();
		EggPoolQueue.Clear(); 
	}

	private void ClearVariables() {
		IsFoxFreezed = false;
		m_IsUmbrellaSelected = false;
		m_ShitSavedCount = 3;
		ShouldMultiply = false;
		m_EggLayFrequency = 2;
		m_Runs = 0;
		m_ChickenCount = 0;
		m_GoldCount = 0;
		m_Lives = 3;
		m_IsUpdatingRuns = true;
		m_CurrentRuns = 0;
		m_PreviousRuns = 0;
		m_RunsDifferent = 0;
		m_RunsIncrementTime = 0;
		m_TempRuns = 0;
		m_EggLayingMissedCount = 0;
	}

	public int ReturnPreviousLoadedLevel() {
		return m_PreviousLoadedLevel;
	}

	/// <summary>
	/// Packs the boosters, sound flags and tutorial flag into arrays in a fixed order for
	/// PlayerRecords.SaveData.
	/// </summary>
	public void CallSaveData() {

		int[] boosterLevels = {ScoreMultiplyRateLevel,ScoreMultiplyLevel, FoxFrozenLevel, UmbrellaCount, BucketCount};
		int[] soundStates = {EffectSoundOn, BackGroundSoundOn};
		int[] tutorialState = {ShouldPlayTutorial};

		PlayerRecords.GetInstance().SaveData(PersistantHighScore, PersistantGoldCount, boosterLevels, soundStates, tutorialState);
	}

	/// <summary>
	/// Same aspect-based formula as in Awake.
	/// </summary>
	private int CalculateCamLimits() {
		float fScreenHorSize = Screen.height/10;
		float fResolution = Screen.width / fScreenHorSize;
		float fLimit =  fResolution/6; 
		int retVal=Mathf.RoundToInt(fLimit);
		return retVal;
	}

	/// <summary>
	/// Range(0, 10000) is at least 4000 about 60% of the time.
	/// </summary>
	private bool ShouldLayAnEgg() {
		float eggDropWeight =  UnityEngine.Random.Range(0f, 10000f);
		if(eggDropWeight >= 4000) {
			return true;
		}
		return false;
	}

	/// <summary>
	/// In the first 10 seconds each egg gets only its base weight. Later each starts at 1 and is
	/// multiplied by the low-lives factor when under 2 lives, by the high-score factor above 1000
	/// runs, by the on-screen or off-screen factor, by 12 for the previous tag or 22 for any other,
	/// and finally by the base weight.
	/// </summary>
	private int GetAnEggToBeDropped() {
		long[] eggDecisionWeights = new long[] {1, 1, 1, 1, 1 };
		long sumOfAllWeights = 0;
		int k = 0;
		// Slot k follows the dictionary's enumeration, and the returns below (2, 1, 3, 4, 0) match
		// the order in which SetEggWeightDictionary adds the keys.
		foreach( KeyValuePair<int, int[]> kvp in EggWeightDictionary ) {
			int[] weights = kvp.Value;
			int eggTag = kvp.Key;

			if(Time.timeSinceLevelLoad < 10) {
				eggDecisionWeights[k] = weights[0];
				k++;
			} else {
				if(m_Lives <2) {
					eggDecisionWeights[k] *= weights[4];
				}
				if(m_Runs>m_DefalutHighScore) {
					eggDecisionWeights[k] *= weights[1];
				}
				if(m_HenObjTransform.position.x-m_FoxObjTransform.position.x < m_CameraScreenLimit && m_HenObjTransform.position.x-m_FoxObjTransform.position.x > -1*m_CameraScreenLimit) {
					eggDecisionWeights[k] *= weights[3];
				} else {
					eggDecisionWeights[k] *= weights[2];
				}
				if(m_PrevDroppedEggTag == eggTag) {
					eggDecisionWeights[k] *= 12;
				} else if(m_PrevDroppedEggTag != eggTag) {
					eggDecisionWeights[k] *= 22;
				}
				eggDecisionWeights[k] *= weights[0];
				k++;
			}
		}

		foreach ( long weights in eggDecisionWeights ) {
			sumOfAllWeights += weights;
		}

		// Weights are scaled into cumulative bounds out of 10000. Early in level 2 the bases 5,
		// 20, 40, 20 and 15 give bounds 500, 2500, 6500, 8500 and 10000, so a selector of 3000
		// returns tag 3. Selectors of 10000 or more, or bounds shortened by integer rounding, fall
		// through to -1.
		int selector = UnityEngine.Random.Range(0, 10500);

		int zero = (int)((eggDecisionWeights[0] * 10000) / sumOfAllWeights);
		int one = zero + (int)((eggDecisionWeights[1] * 10000) / sumOfAllWeights);
		int two = one + (int)((eggDecisionWeights[2] * 10000) / sumOfAllWeights);
		int three = two + (int)((eggDecisionWeights[3] * 10000) / sumOfAllWeights);
		int four = three + (int)((eggDecisionWeights[4] * 10000) / sumOfAllWeights);

		if(selector >= 0 && selector < zero) 
			return 2;
		else if(selector >= zero && selector < one) 
			return 1;
		if(selector >= one && selector < two) 
			return 3;
		if(selector >= two && selector < three) 
			return 4;
		if(selector >= three && selector < four) 
			return 0;

		return -1;
	}

	/// <summary>
	/// Called when the hen's dropping lands on the fox. With the umbrella up, each hit uses one of
	/// three charges. At zero the umbrella closes and its button is destroyed if none remain, or
	/// hidden for 10 seconds otherwise. Without the umbrella the fox is frozen with heavy drag,
	/// unless it already is.
	/// </summary>
	public void SetHenWickedState() {
		if(m_IsUmbrellaSelected) {
			m_ShitSavedCount--;
			SetUmbrellaProgBar(m_ShitSavedCount);
			if(m_ShitSavedCount == 0) {
				m_ShitSavedCount = 3;
				m_IsUmbrellaSelected = false;
				if(UmbrellaCount == 0) {
					Destroy(m_UmbrellaObj);
				} else {
					StartCoroutine("DelayInActivatingUmbBtn");
				}
				m_FoxObjRef.ActivateUmbrella(false);
			}	
		} else {
			m_HenObjRef.LaughtAtFox();

			SFXInit(m_HenObjRef.transform.position.x -1.0f, m_HenObjRef.transform.position.y +0.5f, m_LoadedLevel);

			if(!IsFoxFreezed) {
				IsFoxFreezed = true;
				m_FoxObjRef.rigidbody.drag=10;
				StartCoroutine("FrozenProgBarTimer");
			}
		}
	}

	/// <summary>
	/// Keeps the umbrella from being used again at once after one runs out.
	/// </summary>
	IEnumerator DelayInActivatingUmbBtn() {
		m_UmbrellaObj.SetActive(false);
		yield return new WaitForSeconds(10);
		m_UmbrellaObj.SetActive(true);
	}
	
	void SetUmbrellaProgBar(int imageIndex) {
		UmbrellaTimer.GetInstance.SetTimerCircule(imageIndex);
	}

	/// <summary>
	/// The timer object is created once and reused. The booster value is divided by 10 to get whole
	/// seconds, so 50 would show "5S". Counting stops early when IsFoxFreezed is cleared.
	/// </summary>
	IEnumerator FrozenProgBarTimer() {

		if(m_TimerObjs[0] == null) {
			m_TimerObjs[0] = (GameObject)Instantiate(FreezeTimerPrefab);
			m_TimerValTxts[0] = m_TimerObjs[0].transform.FindChild("FreezTimeProTxt").gameObject.GetComponent<SpriteText>();
		} else {
			m_TimerObjs[0].SetActive(true);
		}

		int frozenTime = BoostUtil.GetFreezeTime(FoxFrozenLevel)/10;
		m_TimerValTxts[0].Text = frozenTime+"S";

		while(frozenTime>0 && IsFoxFreezed) {
			yield return new WaitForSeconds(1);
			frozenTime--;
			m_TimerValTxts[0].Text = frozenTime+"S";
		}
		m_TimerObjs[0].SetActive(false);
	}

	/// <summary>
	/// Level 2 and level 4 each have their own table, and every other level uses the last set. Each
	/// array is the five factors for one egg tag, keyed 2, 1, 3, 4, 0.
	/// </summary>
	private void SetEggWeightDictionary(int loadedLevel) {
		int[] zero, one, two, three, four;

		if(loadedLevel == 2) {
			zero = new int[] {  5,  11,  30,  10,  65 };
			one = new int[] {  20,   6,  23,   2,   9 };
			two = new int[] {  40,  30,  20,  11,   8 };
			three = new int[] {  20,  11,   7,  43,   8 };
			four = new int[] {  15,  42,  20,  37,  10 };
		} else if(loadedLevel == 4) {
			zero = new int[] {  2,  16,  16,  28,  33 };
			one = new int[] {  30,   5,  28,   2,  10 };
			two = new int[] {  40,  21,  23,  10,  19 };
			three = new int[] {  20,  26,   3,  25,  19 };
			four = new int[] {   8,  32,  30,  35,  19 };
		} else {
			zero = new int[] {  3,  10,   6,  17,  76 };
			one = new int[] {  3,   4,  67,   4,   7 };
			two = new int[] {  53,   7,  13,   8,  6 };
			three = new int[] {  20,  65,   3,  58,  3 };
			four = new int[] {  21,  14,  11,  13,  8 };
		}
		EggWeightDictionary.Clear();
		EggWeightDictionary.Add(2, zero);
		EggWeightDictionary.Add(1, one);
		EggWeightDictionary.Add(3, two);
		EggWeightDictionary.Add(4, three);
		EggWeightDictionary.Add(0, four);
	}

	/// <summary>
	/// The values are the same for every world.
	/// </summary>
	private void SetEggScoresAccordingToWorld() {
		EggScores[0] = 3;
		EggScores[1] = 15;
		EggScores[2] = 20;
		EggScores[3] = 5;
		EggScores[4] = 0;
	}

	/// <summary>
	/// Tag 2 scores EggScores[0], tag 1 [1], tag 3 [2], tag 0 [3]; tag 4 and any other tag fall to
	/// [4].
	/// </summary>
	public int ReturnScoreOfEgg(int eggTag) {
		if(eggTag == 2) {
			return EggScores[0];
		} else  if( eggTag == 1) {
			return EggScores[1];
		}else if( eggTag == 3) {
			return EggScores[2];
		}else if( eggTag == 0) {
			return EggScores[3];
		}
		return EggScores[4];
	}

	/// <summary>
	/// Runs 10 times a second. It steps by 5 while the gap is 10 or more, then by 1. From 0 toward
	/// 23: 5, 10, 15, 20, 21, 22, 23.
	/// </summary>
	private void UpdateRunsDisplay() {
		if( m_PreviousRuns < m_Runs) {
			
			if(m_Runs-m_PreviousRuns < 10) {
				m_PreviousRuns++;
			}else {
				m_PreviousRuns = m_PreviousRuns + 5;
			}
			SetRunText(m_PreviousRuns);
		}else {
			SetRunText(m_Runs);
		}
		
	}
	
	public int ReturnRuns() {
		return m_Runs;
	}

	/// <summary>
	/// While the multiplier is active, runs are scaled by the rate for the current booster level
	/// before they are added.
	/// </summary>
	public void IncrementRuns(int runs) {
		if(ShouldMultiply) {
			runs *= BoostUtil.GetScoreMultiplyRate(ScoreMultiplyRateLevel);
		}
		m_Runs += runs;
	}	

	/// <summary>
	/// Animates only the chicken gold bonus. 7 chickens give a bonus of 21, shown in ten steps of 2
	/// (20). The label is then set to the full total so the leftover 1 appears at the end. Totals
	/// under 10 count up one at a time.
	/// </summary>
	IEnumerator IncrementFinalRuns() {
		if(m_ChickenCount > 0) {
			int currentChickenCount = m_ChickenCount*3;
			int runsIncrementTime = 0;
			int tempRuns  = 0;
			int loopLimit = 10;
			int incrementVal = currentChickenCount/10;

			if(EffectSoundOn == 0) {
				finAnimation.GetInstance.audio.Play();
			}

			if(currentChickenCount < 10) {
				loopLimit = currentChickenCount;
				incrementVal = 1;
			}

			while(runsIncrementTime < loopLimit) {
				runsIncrementTime++;
				tempRuns = tempRuns + incrementVal;
				m_FinalPerDolCntTxt.Text = "x  "+(PersistantGoldCount-currentChickenCount+tempRuns);
				yield return new WaitForSeconds(0.2f);
			}

			finAnimation.GetInstance.setAnimationID(0);
			m_FinalPerDolCntTxt.Text = "x  "+PersistantGoldCount;

		} 

		// A new high score opens the high-score panel; otherwise the leaderboard is shown. The
		// results are saved in both cases.
		if(m_IsNewHighScore) {
			PanelEnd.Instance.BringInHighScorePanel(m_Runs);
			m_EndHighScoreTxt.Text = PersistantHighScore+"";
		} else {
			UIManager.instance.gameObject.GetComponent<PanelEnd>().DisplayLeaderBoard();
		}
	
		CallSaveData();
	}

	/// <summary>
	/// Leaving the last life restores normal music pitch and stops the heart animation. The heart
	/// object is created on first need and reused.
	/// </summary>
	public void IncrementLives(int lives) {
		if(m_Lives == 1 && lives>0) {
			SetBackGroundSoundPitch(1f);
			if(!m_HeartAniRef) {
				GameObject gObj = (GameObject)Instantiate(HartAniPrefab);
				gObj.transform.parent =  m_LivesTxt.transform.parent;
				gObj.transform.localPosition = new Vector3(-0.1f,0.1f,-1f);
				m_HeartAniRef = gObj.GetComponent<heartAni>();
				m_HeartAniRef.StartUp();
			}
			m_HeartAniRef.activateAnimation(false);
		}
		m_Lives += lives;
		// The lives label exists only in gameplay scenes, so other scenes skip the text update.
		if(m_LoadedLevel == 2 || m_LoadedLevel == 3 || m_LoadedLevel == 4){
			SetLifeText(m_Lives);
		}
	}

	/// <summary>
	/// Dropping to exactly one life raises the music pitch to 1.3 and starts the heart warning.
	/// </summary>
	public void DecrementLives(int lives) {
		m_Lives -= lives;

		if(m_Lives == 1) {
			SetBackGroundSoundPitch(1.3f);
			if(!m_HeartAniRef) {
				GameObject gObj = (GameObject)Instantiate(HartAniPrefab);
				gObj.transform.parent =  m_LivesTxt.transform.parent;
				gObj.transform.localPosition = new Vector3(-0.1f,0.1f,-1f);
				m_HeartAniRef = gObj.GetComponent<heartAni>();
				m_HeartAniRef.StartUp();
			}
			m_HeartAniRef.activateAnimation(true);
		}

		if(m_LoadedLevel == 2 || m_LoadedLevel == 3 || m_LoadedLevel == 4){
			SetLifeText(m_Lives);
		}
	}

	public int ReturnLives() {
		return m_Lives;
	}

	/// <summary>
	/// Gold is added to both this game's count, shown on the HUD, and the saved total.
	/// </summary>
	public void IncrementGoldCount(int gold) {
		m_GoldCount += gold;
		PersistantGoldCount += gold;
		if(m_LoadedLevel == 2 || m_LoadedLevel == 3 || m_LoadedLevel == 4){
			SetGoldCountText(m_GoldCount);
		}
	}

	public void DecrementPersistantGoldCount(int gold){
		PersistantGoldCount -= gold;
	}

	public int ReturnPersistantGoldCount() {
		return PersistantGoldCount;
	}

	public void IncrementChickenCount(int chicken) {
		m_ChickenCount += chicken;
	}

	public void DecrementChickenCount(int chicken) {
		m_ChickenCount -= chicken;
	}

	/// <summary>
	/// Counts the shown chickens down to zero as the gold counts up. 25 chickens go in ten steps of
	/// 2 (23 down to 5), and a color-tagged 0 is then shown.
	/// </summary>
	IEnumerator IncrementFinalChickenCount() {
		
		int currentChickenCount = m_ChickenCount;
		int chickenIncrementTime = 0;
		int tempChickenCount = 0;

		int loopLimit = 10;
		int incrementVal = currentChickenCount/10;

		if(currentChickenCount<10) {
			loopLimit = currentChickenCount;
			incrementVal = 1;
		}

		while(chickenIncrementTime<loopLimit) {
			chickenIncrementTime++;
			tempChickenCount += incrementVal;
			SetFinalChickenCountDisplay(m_ChickenCount-tempChickenCount);
			yield return new WaitForSeconds(0.1f);
		}

		SetFinalChickenCountDisplayDisabled();

	}

	public int ReturnChickenCount() {
		return m_ChickenCount;
	}

	/// <summary>
	/// Works like the freeze timer in slot 1, showing the rate and remaining seconds.
	/// ShouldMultiply is always cleared at the end, whether time ran out or it was switched off
	/// elsewhere.
	/// </summary>
	IEnumerator StartMultiplyRunsTimer() {

		if(m_TimerObjs[1] == null) {
			m_TimerObjs[1] = (GameObject)Instantiate(ScoreMulTimerPrefab);
			m_TimerValTxts[1] = m_TimerObjs[1].transform.FindChild("ScoreMulProTxt").gameObject.GetComponent<SpriteText>();
			m_ScoreRateTxt = m_TimerObjs[1].transform.FindChild("TimeAmnt").gameObject.GetComponent<SpriteText>();

		} else {
			m_TimerObjs[1].SetActive(true);
		}

		m_ScoreRateTxt.Text = BoostUtil.GetScoreMultiplyRate(ScoreMultiplyRateLevel)+"X";
		int scoreMulTime = (int)BoostUtil.GetScoreMultiplyingTime(ScoreMultiplyLevel);
		m_TimerValTxts[1].Text = scoreMulTime+"S";

		while(scoreMulTime>0 && ShouldMultiply) {
			yield return new WaitForSeconds(1);
			scoreMulTime--;
			m_TimerValTxts[1].Text = scoreMulTime+"S";
		}
		ShouldMultiply = false;
		m_TimerObjs[1].SetActive(false);
	}

	/// <summary>
	/// The HUD labels are found by child name under the UI manager; the runs label is drawn twice
	/// as large as lives and gold.
	/// </summary>
	private void SetScoreDisplayProperties() {

		HudControl hudConRef = UIManager.instance.gameObject.GetComponent<HudControl>();
		hudConRef.SetDisplayProperties();

		Transform[] UiChilds = UIManager.instance.gameObject.GetComponentsInChildren<Transform>();
		
		foreach(Transform child in UiChilds) {
			switch(child.name){
			case "GoldTxt":
				m_GoldCountTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			case "LivesTxt":
				m_LivesTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			case "RunsTxt":
				m_RunsTxt= child.gameObject.GetComponent<SpriteText>();
				break;
			}
		}

		float fTmpCharSize = SetScoreCharSize(false);
		m_RunsTxt.SetCharacterSize(fTmpCharSize*2);
		m_LivesTxt.SetCharacterSize(fTmpCharSize);
		m_GoldCountTxt.SetCharacterSize(fTmpCharSize);
	}
	
	/// <summary>
	/// Pads to three digits: 7 shows "007", 42 shows "042".
	/// </summary>
	public void SetRunText(int runs) {
		if(runs<10)
			m_RunsTxt.Text = "00"+runs;
		else if(runs<100) {
			m_RunsTxt.Text = "0"+runs;
		} else {
			m_RunsTxt.Text = ""+runs;
		}
	}

	public void SetLifeText(float lives) {
		m_LivesTxt.Text = "x    "+lives;
	}

	public void SetGoldCountText(float gold) {
		m_GoldCountTxt.Text = gold+"    x";
	}

	/// <summary>
	/// Finds the end-screen labels by name and sizes them relative to the runs label.
	/// </summary>
	private void SetFinalScoreDisplayProperties() {

		Transform[] UiChilds = UIManager.instance.gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform child in UiChilds) {
			switch(child.name){
			case "FinalChickTxt":
				m_FinalChickCntTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			case "FinalRunsTxt":
				m_FinalRunsTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			case "PerDollCntTxt":
				m_FinalPerDolCntTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			case "HSValTxt":
				m_EndHighScoreTxt = child.gameObject.GetComponent<SpriteText>();
				break;
			}
		}

		float fCharacterSize = SetScoreCharSize(true);
		m_FinalRunsTxt.SetCharacterSize(fCharacterSize);
		m_FinalPerDolCntTxt.SetCharacterSize(fCharacterSize*0.8f);
		m_FinalChickCntTxt.SetCharacterSize(fCharacterSize*0.5f);
		m_EndHighScoreTxt.SetCharacterSize(fCharacterSize*0.5f);
	}
	
	public void SetFinalChickenCountDisplay(float chicken) {
		m_FinalChickCntTxt.Text = "x   "+chicken;
	}

	private void SetFinalChickenCountDisplayDisabled() {
		m_FinalChickCntTxt.Text = "x   [#8DC63F]0";
	}

	public void SetFinalRunsDisplay(float runs) {
		m_FinalRunsTxt.Text = runs+"";
	}

	/// <summary>
	/// The integer Screen.height/20 is taken first. For 1280x720: 1280/36 = 35.56, so the end scene
	/// gets 3.56 and the HUD gets (35.56-2)/20 = 1.68.
	/// </summary>
	public float SetScoreCharSize(bool EndScene) {
		float fScreenHorSize = Screen.height/20;
		float fResolution = Screen.width / fScreenHorSize;

		if(EndScene) {
			fResolution = fResolution/10;
		} else {
			fResolution = (fResolution-2)/20;
		}
		return fResolution;
	}

	/// <summary>
	/// Reuses a pooled effect when one is queued; otherwise a new one is created in front at z -5.
	/// The new instance is not queued here.
	/// </summary>
	public void SFXInit(float x, int eggTag, bool isGround)
	{
		if(SFXQueue.Count == 0)
		{
			GameObject gObj = (GameObject)Instantiate(SFXPrefab, new Vector3(0,0,-5), Quaternion.identity);
			SFX sfxObjRef =  gObj.GetComponent<SFX>();
			sfxObjRef.ApplyEffect( x, eggTag, isGround);
		}
		else
		{
			SFX sfxObjRef = SFXQueue.Dequeue();
			sfxObjRef.ApplyEffect( x, eggTag, isGround);
		}
	}

	/// <summary>
	/// Same pooling as the other overload, for effects placed at an x,y position with an effect
	/// tag; SetHenWickedState passes the level as that tag.
	/// </summary>
	public void SFXInit(float x, float y, int sfxTag)
	{
		if(SFXQueue.Count == 0)
		{
			GameObject gObj = (GameObject)Instantiate(SFXPrefab, new Vector3(0,0,-5), Quaternion.identity);
			SFX sfxObjRef =  gObj.GetComponent<SFX>();
			sfxObjRef.ApplyEffect(  x,  y,  sfxTag);
		}
		else
		{
			SFX sfxObjRef = SFXQueue.Dequeue();
			sfxObjRef.ApplyEffect(  x,  y,  sfxTag);
		}
	}

	public void SetMyFaceBookDetails(String fbId, String fbName) {
		m_MyFaceBookId = fbId;
		m_MyFaceBookName = fbName;
	}

	public string[] ReturnMyFaceBookDetails() {
		string[] details = {m_MyFaceBookId, m_MyFaceBookName};
		return details;
	}

	/// <summary>
	/// Ignored while an umbrella is already up, so one press uses one umbrella and fills three
	/// charges.
	/// </summary>
	private void OnUmbrellaBtnSelected(IUIObject iuiObj) {
		if(m_IsUmbrellaSelected) { return; }
		UmbrellaCount--;
		m_IsUmbrellaSelected = true;
		m_FoxObjRef.ActivateUmbrella(m_IsUmbrellaSelected);
		m_UmbCntTxt.Text = UmbrellaCount+"";
		SetUmbrellaProgBar(m_ShitSavedCount);
	}

	/// <summary>
	/// Works only while the fox is frozen. It washes the fox, stops and hides the freeze timer, and
	/// removes the button's parent object once no buckets are left.
	/// </summary>
	private void OnBucketBtnSelected(IUIObject iuiObj) {
		if(IsFoxFreezed == true) {
			m_FoxObjRef.WashFox();
			StopCoroutine("FrozenProgBarTimer");
			m_TimerObjs[0].SetActive(false);
			BucketCount--;
			m_BktCntTxt.Text = BucketCount+"";
			if(BucketCount == 0) {
				Destroy(iuiObj.gameObject.transform.parent.gameObject);
			}
		} 
	}

	/// <summary>
	/// On Android the thread is attached to the JVM before the plugin is used. Delegates are hooked
	/// up before connecting so no callback is missed.
	/// </summary>
	private void ActivateTapJoy() {
		if(Application.platform == RuntimePlatform.Android){
			AndroidJNI.AttachCurrentThread();
		}
		
		SetTapJoyDelegates();

		if(Application.platform == RuntimePlatform.Android){
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		}else if(Application.platform == RuntimePlatform.IPhonePlayer){
			Dictionary<string, string> flags = new Dictionary<string, string>();
			flags.Add ("TJC_OPTION_COLLECT_MAC_ADDRESS","1");
			TapjoyPlugin.RequestTapjoyConnect("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", flags);
		}
		
		TapjoyPlugin.GetDisplayAd();
		TapjoyPlugin.GetTapPoints();

	} 

	private void SetTapJoyDelegates() {
		TapjoyPlugin.connectCallSucceeded += HandleTapjoyConnectSuccess;
		TapjoyPlugin.connectCallFailed += HandleTapjoyConnectFailed;
		TapjoyPlugin.getTapPointsSucceeded += HandleGetTapPointsSucceeded;
		TapjoyPlugin.getTapPointsFailed += HandleGetTapPointsFailed;	
		TapjoyPlugin.spendTapPointsSucceeded += HandleSpendTapPointsSucceeded;
		TapjoyPlugin.spendTapPointsFailed += HandleSpendTapPointsFailed;
		TapjoyPlugin.awardTapPointsSucceeded += HandleAwardTapPointsSucceeded;
		TapjoyPlugin.awardTapPointsFailed += HandleAwardTapPointsFailed;
		TapjoyPlugin.tapPointsEarned += HandleTapPointsEarned;
		TapjoyPlugin.getFullScreenAdSucceeded += HandleGetFullScreenAdSucceeded;
		TapjoyPlugin.getFullScreenAdFailed += HandleGetFullScreenAdFailed;
		TapjoyPlugin.getDisplayAdSucceeded += HandleGetDisplayAdSucceeded;
		TapjoyPlugin.getDisplayAdFailed += HandleGetDisplayAdFailed;
		TapjoyPlugin.videoAdStarted += HandleVideoAdStarted;
		TapjoyPlugin.videoAdFailed += HandleVideoAdFailed;
		TapjoyPlugin.videoAdCompleted += HandleVideoAdCompleted;		
		TapjoyPlugin.viewOpened += HandleViewOpened;
		TapjoyPlugin.viewClosed += HandleViewClosed;
		TapjoyPlugin.showOffersFailed += HandleShowOffersFailed;
	}

	private void HandleTapjoyConnectSuccess() {
		Debug.Log("Connet Tapjoy Success");
	}
	
	private void HandleTapjoyConnectFailed() {
		Debug.Log("Connet Tapjoy Fail");
	}
	
	private void HandleGetTapPointsSucceeded(int points) {
		Debug.Log("Get Tap Points Successeed   "+ points);
	}

	private void HandleGetTapPointsFailed() {
	}	

	private void HandleSpendTapPointsSucceeded(int points) {
	}		

	private void HandleSpendTapPointsFailed() {
	}			
	
	private void HandleAwardTapPointsSucceeded() {
	}				
	
	private void HandleAwardTapPointsFailed() {
	}				
	
	/// <summary>
	/// Earned points become gold right away and are saved.
	/// </summary>
	private void HandleTapPointsEarned(int points) {
		PersistantGoldCount += points;
		TapjoyPlugin.ShowDefaultEarnedCurrencyAlert();
		CallSaveData();
	}
	
	private void HandleGetFullScreenAdSucceeded() {
		TapjoyPlugin.ShowFullScreenAd();
	}
	
	private void HandleGetFullScreenAdFailed() {
	}
					
	/// <summary>
	/// Display ads are shown only on the menu or on level 5, and never while a Tapjoy view is open.
	/// </summary>
	private void HandleGetDisplayAdSucceeded() {
		
		Debug.Log("Get Display Ad Succeeded");
		if(openingFullScreenAd == false) {
			if(m_LoadedLevel == 1 || m_LoadedLevel == 5) {
				Debug.Log("Show Display Ad");
				TapjoyPlugin.ShowDisplayAd();
			} else {
				Debug.Log("No Ad");
			}	
		}
	}
	
	private void HandleGetDisplayAdFailed() {
		Debug.Log("Get Display ad Fail");
	}
	
	private void HandleVideoAdStarted() {
	}	
	
	private void HandleVideoAdFailed() {
	}		
	
	private void HandleVideoAdCompleted() {
	}		
						
	private void HandleViewOpened(TapjoyViewType viewType) {
		openingFullScreenAd = true;
	}						
	
	private void HandleViewClosed(TapjoyViewType viewType){
		openingFullScreenAd = false;
	}						
	
	private void HandleShowOffersFailed() {
	}
	
}
