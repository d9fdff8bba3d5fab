using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelEnd : MonoBehaviour {

	private GameController m_GameContRef;
	private UIAudioController m_UIAudioContRef;

	private UIButton m_BtnFbPost;


	private UIPanel m_HighScorePanel;
	private bool m_IsHighScorePanelEnable;
	private SpriteText m_HighScoreTxt;



	private UIButton m_BtnFrndFbPost;
	private UIButton m_BtnBack;
	private EZScreenPlacement m_BtnBackPlacement;
	
	private int leaderboardTotal;
	private int leaderboardCount;
	
	private GameObject m_LBItemTempHolder;
	private SpriteText m_LBItemTempNameHolder;
	private SpriteText m_LBItemTempScoreHolder;

	private bool m_IsLBScrollEnable;
	private UIPanel m_LBPanel;
	private UIScrollList m_LBScroll;

	public GameObject LBPanelPrefab;
	public GameObject LBScrollItemPrefab;
	public GameObject HighScorePanelPrefab;



	private static PanelEnd m_Instance = null;
	public static PanelEnd Instance {
		get {
			return m_Instance;
		}
	}

	// Use this for initialization
	private void Awake() {
		m_Instance = this;
		m_UIAudioContRef = GameObject.FindWithTag ("UIAudio").GetComponent<UIAudioController>();
	}

	// Use this for initialization
	private void Start () {
		m_GameContRef = GameController.GetInstance;

		#if UNITY_ANDROID
			FacebookAndroid.init (true);
		#endif

		
		Transform[] pObjs = gameObject.GetComponentsInChildren<Transform>();

		foreach (Transform pObj in pObjs) {
			switch(pObj.name) {
				case "BtnBack":
					m_BtnBack = pObj.gameObject.GetComponent<UIButton>();
					m_BtnBack.scriptWithMethodToInvoke = this;
					m_BtnBack.methodToInvoke = "DismissHighScorePanel";
					break;
				case "HomeBtn":
					UIButton pBtn = pObj.gameObject.GetComponent<UIButton>();
					pBtn.scriptWithMethodToInvoke = this;
					pBtn.methodToInvoke = "OnSelectHomeBtn";
					
					break; 
				case "RePlayBtn":
					UIButton pBtn1 = pObj.gameObject.GetComponent<UIButton>();
					
					pBtn1.scriptWithMethodToInvoke = this;
					pBtn1.methodToInvoke = "OnSelectReplayBtn";
					break; 
			}
			
		}

	}
	private void TestingFBOnEditor() {
		ClearLBLists();
		
		for (int i = 1; i <= 10; i++) {
			m_GameContRef.UserListNames.Add("NortaNia - " + i);
			m_GameContRef.UserListScores.Add(i*10);
		}
		DisplayLeaderBoard();
	}
	private void AndroidFaceBookLogin() {
		FacebookDelegateSet();
		if(FacebookAndroid.isSessionValid()) {
			List<object> sessionPerms = FacebookAndroid.getSessionPermissions();
			if(sessionPerms.Contains("publish_actions")) {
				// if Name and the user ID is empty and the FB UserID is empty, i.e the details are not already stored locally. So Get it now
				if(string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[0]) && string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[1])) {
					Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
				} 
				else {
					// if all the data are already fetched simply call for sharing the data on facebook.
					ShareDialogOnFaceBook();
				}
				
			} 
			else {
				// publish_actions are not there in the sessionPerms so get new premission...
				FacebookAndroid.reauthorizeWithPublishPermissions(new string[]{"publish_actions", "manage_friendlists"}, FacebookSessionDefaultAudience.EVERYONE);
			}
		}
		else {
			FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday" });
		}
	}
	public void BringInHighScorePanel(int highScore) {
		if(!m_IsHighScorePanelEnable) {
			// Create panel of HighScore and its items
			if(!m_HighScorePanel) {
				GameObject pHighScorePanel = (GameObject)GameObject.Instantiate(HighScorePanelPrefab);
				
				pHighScorePanel.transform.parent = this.gameObject.transform;
				pHighScorePanel.transform.localPosition = new Vector3(-1000f, 2f, -15f);
				
				m_HighScorePanel = pHighScorePanel.GetComponent<UIPanel>();
				
				Transform pBtnTransform = pHighScorePanel.transform.FindChild("BtnFbPost");
				
				UIButton pBtn = pBtnTransform.gameObject.GetComponent<UIButton>();
				pBtn.scriptWithMethodToInvoke = this;
				pBtn.methodToInvoke = "AndroidFaceBookLogin";
				pBtn.soundOnClick = m_UIAudioContRef.BtnClickSound;
				
				Transform pHighScoreTxtTransform = pHighScorePanel.transform.FindChild("HSTxt");
				
				m_HighScoreTxt = pHighScoreTxtTransform.gameObject.GetComponent<SpriteText>();
				
				m_HighScoreTxt.SetCharacterSize(m_GameContRef.SetScoreCharSize(true));
				m_HighScoreTxt.Text = "0";
			}
			m_IsHighScorePanelEnable = true;
			
			m_HighScoreTxt.Text = highScore + string.Empty;
			
			if(m_BtnBackPlacement == null) {
				m_BtnBackPlacement = m_BtnBack.gameObject.AddComponent<EZScreenPlacement>();
				m_BtnBackPlacement.screenPos = new Vector3(0f, 0f, 84f);
				m_BtnBackPlacement.ignoreZ = true;
				m_BtnBackPlacement.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.SCREEN_LEFT;
				m_BtnBackPlacement.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.SCREEN_BOTTOM;
			}
			m_BtnBackPlacement.PositionOnScreen();
			
			
			
			m_HighScorePanel.BringIn();
			
			
		}
	}
	public void DismissHighScorePanel() {
		if(m_IsHighScorePanelEnable) {
			m_IsHighScorePanelEnable = false;
			m_HighScorePanel.Dismiss();
			
			m_BtnBack.gameObject.transform.localPosition = new Vector3(-600f, -10f, -16f);
		}
	}
	
	// Lb-Scroll Panel show/hide :::
	private void BringInLBScrollPanel() {
		if(!m_IsLBScrollEnable) {
			m_IsLBScrollEnable = true;
			m_LBPanel.BringIn();
		}
	}
	private void DismissLBScrollPanel() {
		if(m_IsLBScrollEnable) {
			m_IsLBScrollEnable = false;
			m_LBPanel.Dismiss();
		}
	}

	private void OnSelectHomeBtn() {
		m_GameContRef.ChangeScenes("Menu");
	}
	
	private void OnSelectReplayBtn() {
		int pLevel	= m_GameContRef.ReturnPreviousLoadedLevel();
		string pStr = "Menu";
		switch(pLevel) {
			case 2:
				pStr 	= "Game1";
				break;
			case 3:
				pStr 	= "Game2";
				break;
			case 4:
				pStr 	= "Game3";
				break;
		}
		
		m_GameContRef.ChangeScenes(pStr);
	}
	
	// Facebook Regarding Scripts Here o.........

	private void FacebookDelegateSet() {
		FacebookManager.DisableFaceBookEvents();		
		FacebookManager.sessionOpenedEvent		  += FaceBookLoginSucceed;
		FacebookManager.loginFailedEvent			  += FaceBookLoginFail;
		
		// reatherization delegates ::
		FacebookManager.reauthorizationSucceededEvent += FbReathorozationWithPublishPermissionSucceed;
		FacebookManager.reauthorizationFailedEvent	  += FbReathorozationWithPublishPermissionFail;
		
		// Facebook Dialog Listner :: 
		FacebookManager.dialogCompletedWithUrlEvent	  += facebokDialogCompleted;
		FacebookManager.dialogFailedEvent				 += facebookDialogDidntComplete;
	}

	private void AfterMyFacebookDetailsAreReceived(string error, object result) {	
		if (error != null)
			Debug.LogError(error);
		else {
			var dict = result as Dictionary<string, object>;
			
			string name 	= dict["name"] + string.Empty;
			string userId	= dict["id"] + string.Empty;
			
			// store the data in local data storage
			m_GameContRef.SetMyFaceBookDetails(userId, name);
			// Disable the panel to avoid more asynchronous calls
			DismissHighScorePanel();
			
			ShareDialogOnFaceBook();
		}	
	}
	
	private void ShareDialogOnFaceBook() {
		
		var pDialog = new Dictionary<string, string>()	{
			{ "link", "http://nortaniagames.example/" },
			{ "name", m_GameContRef.ReturnMyFaceBookDetails()[1] + " has reached to a high score of " + m_GameContRef.PersistantHighScore },
			{ "picture", "http://nortaniagames.example/icon512.png" },
			{ "caption", "nortaniagames.example" },
			{ "description", m_GameContRef.ReturnMyFaceBookDetails()[1] + "'s \"Glum Tom\" has scored \"" + m_GameContRef.PersistantHighScore + "\". Come and Play to help your \"Glum Tom\"!!!" }
		};
		
		FacebookAndroid.showDialog("stream.publish", pDialog);



		DismissHighScorePanel();
		
	}

	public void PostScoreOnFacebook() {
		if(FacebookAndroid.isSessionValid()) {
			Facebook.instance.postScore(m_GameContRef.PersistantHighScore, PostScoreComplete);
		}
	}

	void OnLeaderboardComplete( string error, object result ) {
		if (error != null) {
			Debug.LogError(error);
			return;
		}

		var resultDict = result as Dictionary<string, object>;
		
		var scoresList = resultDict["data"] as IList;
		ClearLBLists();




		
		leaderboardTotal = scoresList.Count;
		leaderboardCount = 0;
		for(int i = 0; i < scoresList.Count; i++) {
			var row = scoresList[i] as Dictionary<string, object>;
			var user = row["user"] as Dictionary<string, object>;
			
			double scr = (double)row["score"];
			if(scr <= 0)
				continue;
			
			string id = user["id"] as string;
			string name = user["name"] as string;
			
			name = name.Split(' ')[0];
			if(m_GameContRef.ReturnMyFaceBookDetails()[0] == id) {
				name += " (me)";
			}


			m_GameContRef.UserListNames.Add(name);
			m_GameContRef.UserListScores.Add(scr);
		}
		
		DisplayLeaderBoard();
	}

	
	
	private void ClearLBLists() {
		m_GameContRef.UserListNames.Clear();
		m_GameContRef.UserListScores.Clear();
		if(m_LBScroll) m_LBScroll.ClearList(true);
	}
	
	
	public void DisplayLeaderBoard() {
		if(!m_LBScroll) {
			
			GameObject pLBPanel = (GameObject)GameObject.Instantiate(LBPanelPrefab);
			pLBPanel.transform.parent = this.gameObject.transform;
			pLBPanel.transform.localPosition = new Vector3(-1000f, -6.5f, 0f);
			
			m_LBPanel = pLBPanel.GetComponent<UIPanel>();
			
			Transform pLBScrollTransform = pLBPanel.transform.FindChild("LBScroll");
			
			m_LBScroll = pLBScrollTransform.gameObject.GetComponent<UIScrollList>();
		}
		int pCnt = 0;
		m_LBScroll.ClearList(true);

		foreach(string pStr in m_GameContRef.UserListNames) {

			m_LBItemTempHolder = (GameObject)GameObject.Instantiate(LBScrollItemPrefab);

			m_LBItemTempNameHolder = m_LBItemTempHolder.transform.FindChild("Lb_FrndName").gameObject.GetComponent<SpriteText>();
			m_LBItemTempScoreHolder = m_LBItemTempHolder.transform.FindChild("Lb_FrndScore").gameObject.GetComponent<SpriteText>();
			
			m_LBItemTempNameHolder.Text = pStr;
			m_LBItemTempScoreHolder.Text = (int)m_GameContRef.UserListScores[pCnt] + string.Empty;
			
			m_LBScroll.AddItem(m_LBItemTempHolder);
			
			pCnt++;
		}
		if(pCnt != 0) {
			// Bring In Panel ::
			BringInLBScrollPanel();
		}
	}

	//=========================================
	#region Facebook Delegate Implementation
	//=========================================
	
	private void FaceBookLoginSucceed() {
		List<object> sessionPerms = FacebookAndroid.getSessionPermissions();
		if(sessionPerms.Contains("publish_actions")) {
			Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
		} else {
			// publish_actions are not there in the sessionPerms so get new premission...
			FacebookAndroid.reauthorizeWithPublishPermissions(new string[]{"publish_actions", "manage_friendlists"}, FacebookSessionDefaultAudience.EVERYONE);
		}
	}
	
	private void FaceBookLoginFail( string error ) {
	}

	private void FbReathorozationWithPublishPermissionSucceed() {
		if(string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[0]) && string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[1])) {
			Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
		} else {
			ShareDialogOnFaceBook();
		}
	}
	private void FbReathorozationWithPublishPermissionFail( string error ) {
	}

	
	// Facebook Dialog Launcher :::
	
	private void facebokDialogCompleted( string url ) {
		if(!string.IsNullOrEmpty(url)) {
			PostScoreOnFacebook();
		} else {
			Debug.Log("FaceBook Dialog Fail with UR L  : " + url);
		}
	}
	
	private void facebookDialogDidntComplete( string error ) {
		Debug.Log("dialogFailedEvent: " + error);
		DismissHighScorePanel();
	}

	// Post-LeaderBoard Data:: ==============================
	
	private void PostScoreComplete( bool postedScore ) {
		if(postedScore) {
			Debug.Log("True executed");
		}
		// Posted or not (it wasn't a high score), fetch the leaderboard info
		string path = "/" + m_GameContRef.FACEBOOK_APP_ID + "/scores";

		Facebook.instance.graphRequest(path, OnLeaderboardComplete);
	}

	#endregion
}
