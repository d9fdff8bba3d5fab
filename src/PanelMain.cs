/*
 * Builds and drives the main menu: on Start it finds its child buttons by name, wires their click
 * handlers and sounds, and keeps a static instance for other panels. The play, tutorial, boost,
 * settings and leaderboard handlers hide the menu buttons and bring in a sub-panel, creating it
 * from its prefab the first time and reusing it afterwards; Back dismisses those panels and
 * restores the buttons. The leaderboard path runs through chained Facebook callbacks (login,
 * publish permission, own profile, app scores), fills GameController's parallel name and score
 * lists and renders them into a scroll list. A message panel is created on demand, and its OK
 * action is set per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelMain : MonoBehaviour 
{

    public PanelInfo InfoPanel;
    public GameObject MessagePanelPrefab,
                      SettingsPanelPrefab,
                      PanelBoostPrefab,
                      PanelGameWorldPrefab,
                      GameWldIndicatePrefab,
                      LBPanelPrefab,
                      LBScrollItemPrefab;

    #region Private Varaibles
    /// <summary>
    /// Filled in SetProerties by matching direct child names; any of these stays null if no child
    /// has that name.
    /// </summary>
    private UIButton m_BtnPlay,
                     m_BtnBackground,
                     m_BtnSocialConnect,
                     m_BtnBack,
                     m_BtnBoost;

    /// <summary>
    /// Each of these re-anchors its button on screen when restoring the menu; m_BtnBackPlacement is
    /// instead added at run time by HideUIButtons.
    /// </summary>
    private EZScreenPlacement   m_BtnPlayPlacement,
                                m_BtnBoostPlacement,
                                m_BtnLBPlacement,
                                m_BtnSettingsPlacement,
                                m_BtnBackPlacement;

    private UIButton m_BtnSettings;
    /// <summary>
    /// Tracks whether the settings panel is open so SettingsPanelBringInAndDismiss can toggle it;
    /// PanelSettings flips it through ChangeSettingsBtnState when it closes itself.
    /// </summary>
    private bool m_IsSettingsEnable;

    private UIButton m_BtnLeaderBoard;
    private GameController m_GameContRef;
    /// <summary>
    /// Set to the number of returned score entries, counting those later skipped, and reset with
    /// leaderboardCount on each leaderboard response.
    /// </summary>
    private int leaderboardTotal;
    private int leaderboardCount;
    private List<Texture2D> userListAvatars = new List<Texture2D>();

    /// <summary>
    /// Scratch references reused for each row while DisplayLeaderBoard builds the scroll list.
    /// </summary>
    private GameObject  m_LBItemTempHolder;
    private SpriteText  m_LBItemTempNameHolder,
                        m_LBItemTempScoreHolder;

    private UIPanel m_MsgPanel;
    private UIButton m_MsgBtnOK,
                     m_MsgBtnCancel;
    private SpriteText m_Message;

    private PanelSettings m_SettingsPanelRef;

    private UIScrollList m_LBScroll;
    private UIPanel m_LBPanel;
    /// <summary>
    /// Guards BringInLBPanel and DismissLBPanel so the panel is only brought in when marked hidden
    /// and only dismissed when marked shown.
    /// </summary>
    private bool m_IsLBPanelEnable;

    private Transform m_DeTopBckTransform,
                      m_DeBottomBckTransform; //disable Background color

    private ScrollListBoostItems m_ScrollBoostPanelRef;
    private PanelGameWorlds m_GameWorldPanelRef;

    private Transform m_LogoTransformRef;
    private UIAudioController m_UIAudioContRef;

    #endregion

    #region Static member variables

    /// <summary>
    /// Assigned in SetProerties, so Instance is null until this object's Start has run.
    /// </summary>
    static private PanelMain m_Instance = null;
    static public PanelMain Instance { get { return m_Instance; } }

    #endregion

    #region Private Methods
    /// <summary>
    /// Only direct children are scanned, so renamed or nested buttons are silently left unwired.
    /// The methodToInvoke strings must match a method name in this class exactly, and
    /// m_UIAudioContRef must already be set because every wired button reads its click sound from
    /// it.
    /// </summary>
    private void SetProerties()
    {
        m_Instance = this;
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject go = transform.GetChild(i).gameObject;
            switch (go.name)
            {
                case "BtnPlay":
                    m_BtnPlay = go.GetComponent<UIButton>();
                    m_BtnPlayPlacement = go.GetComponent<EZScreenPlacement>();
                    m_BtnPlay.scriptWithMethodToInvoke = this;
                    m_BtnPlay.methodToInvoke = "OnSelectBtnPlay";
                    m_BtnPlay.soundOnClick = m_UIAudioContRef.BtnClickSound;

                    // The tutorial button is a child of BtnPlay and is looked up under it rather
                    // than in the main loop.
                    UIButton tempTutBtn = go.transform.FindChild("TutBtn").gameObject.GetComponent<UIButton>();
                    tempTutBtn.scriptWithMethodToInvoke = this;
                    tempTutBtn.methodToInvoke = "OnSelectTuteButton";
                    tempTutBtn.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;
                case "BtnBack":
                    m_BtnBack = go.GetComponent<UIButton>();
                    m_BtnBack.scriptWithMethodToInvoke = this;
                    m_BtnBack.methodToInvoke = "OnSelectBtnBack";
                    m_BtnBack.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;
               
                case "BtnSettings":
                    m_BtnSettings = go.GetComponent<UIButton>();
                    m_BtnSettingsPlacement = go.GetComponent<EZScreenPlacement>();

                    m_BtnSettings.scriptWithMethodToInvoke = this;
                    m_BtnSettings.methodToInvoke = "OnSelectBtnSettings";
                    m_BtnSettings.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;

                case "BtnBoost":
                    m_BtnBoost = go.GetComponent<UIButton>();
                    m_BtnBoostPlacement = go.GetComponent<EZScreenPlacement>();

                    m_BtnBoost.scriptWithMethodToInvoke = this;
                    m_BtnBoost.methodToInvoke = "OnSelectBtnBoost";
                    m_BtnBoost.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;

                case "BtnBackground":
                    m_BtnBackground = go.GetComponent<UIButton>();
                    break;

                case "BtnLeaderBoard":
                    m_BtnLeaderBoard = go.GetComponent<UIButton>();
                    m_BtnLBPlacement = go.GetComponent<EZScreenPlacement>();
                    m_BtnLeaderBoard.scriptWithMethodToInvoke = this;
                    m_BtnLeaderBoard.methodToInvoke = "OnSelectBtnLeaderBoard";
                    m_BtnLeaderBoard.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;
            }
        }

        // Requires an object tagged Logo in the scene; HideUIButtons and DiscloseUIButtons move it
        // in and out by position.
        m_LogoTransformRef = GameObject.FindWithTag("Logo").GetComponent<Transform>();
    }

    /// <summary>
    /// The audio controller is looked up before SetProerties because the button wiring reads its
    /// click sound.
    /// </summary>
    private void Start()
    {
        m_GameContRef = GameController.GetInstance;
        m_UIAudioContRef = GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>() ;
        SetProerties();
        FacebookManager.DisableFaceBookEvents();
        FacebookAndroid.init(true);
    }

    /// <summary>
    /// Sets ShouldPlayTutorial to 1, where the tutorial button sets 0; otherwise both handlers are
    /// identical. The world panel and the indicator prefab are created together, only when no world
    /// panel exists yet.
    /// </summary>
    private void OnSelectBtnPlay()
    {
        m_GameContRef.ShouldPlayTutorial = 1;
        HideUIButtons();

        if (!m_GameWorldPanelRef)
        {
            Instantiate(GameWldIndicatePrefab);
            GameObject TempGameObj = (GameObject)Instantiate(PanelGameWorldPrefab);
            TempGameObj.transform.parent = UIManager.instance.gameObject.transform;
            TempGameObj.transform.localPosition = new Vector3(40f, 1f, 0f);
		
            m_GameWorldPanelRef = TempGameObj.GetComponent<PanelGameWorlds>();
            m_GameWorldPanelRef.SetProperties();
        }

        m_GameWorldPanelRef.BringIn();
    }

    /// <summary>
    /// Same flow as OnSelectBtnPlay with ShouldPlayTutorial set to 0 instead of 1.
    /// </summary>
    private void OnSelectTuteButton()
    {
        HideUIButtons();
        m_GameContRef.ShouldPlayTutorial = 0;

        if (!m_GameWorldPanelRef)
        {
            Instantiate(GameWldIndicatePrefab);
            GameObject TempGameObj = (GameObject)Instantiate(PanelGameWorldPrefab);
            TempGameObj.transform.parent = UIManager.instance.gameObject.transform;
            TempGameObj.transform.localPosition = new Vector3(40f, 1f, 0f);

            m_GameWorldPanelRef = TempGameObj.GetComponent<PanelGameWorlds>();
            m_GameWorldPanelRef.SetProperties();
        }

        m_GameWorldPanelRef.BringIn();
    }
	
    /// <summary>
    /// Chooses the next Facebook step from the session state. No valid session starts a
    /// read-permission login, answered by FaceBookLoginSucceed or FaceBookLoginFail; a session
    /// without publish_actions asks for it, answered by the reauthorization handlers; a session
    /// that has it requests the user's own profile only when the stored id and name are both empty,
    /// and otherwise does nothing further here.
    /// </summary>
    private void AndroidFaceBookLogin()
    {
        FacebookDelegateSet();

        if (FacebookAndroid.isSessionValid())
        {

            List<object> permisions = FacebookAndroid.getSessionPermissions();
			
            if (permisions.Contains("publish_actions"))
            {
                if (string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[0]) && string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[1]))
                {
                    Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
                }
            }
            else
            {
                FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_actions", "manage_friendlists" }, FacebookSessionDefaultAudience.EVERYONE);
            }
        }
        else
        {
            FacebookAndroid.loginWithReadPermissions(new string[] { "email", "user_birthday" });
        }
    }

    /// <summary>
    /// The manager's event-disabling call runs before the handlers are added, on every login
    /// attempt.
    /// </summary>
    private void FacebookDelegateSet()
    {
        FacebookManager.DisableFaceBookEvents();

        FacebookManager.sessionOpenedEvent += FaceBookLoginSucceed;
        FacebookManager.loginFailedEvent += FaceBookLoginFail;

        FacebookManager.reauthorizationSucceededEvent += FbReathorozationWithPublishPermissionSucceed;
        FacebookManager.reauthorizationFailedEvent += FbReathorozationWithPublishPermissionFail;

        FacebookManager.dialogCompletedWithUrlEvent += facebokDialogCompleted;
        FacebookManager.dialogFailedEvent += facebookDialogDidntComplete;
    }

    private void IOSFaceBookLogin()
    {

    }

    /// <summary>
    /// Fills the lists with 100 generated rows, scores 10, 20 up to 1000, and renders them without
    /// any network call.
    /// </summary>
    private void TestingFBOnEditor()
    {
        ClearLBLists();
        for (int i = 1; i <= 100; i++)
        {
            m_GameContRef.UserListNames.Add("NortaNia - " + i);
            m_GameContRef.UserListScores.Add(i * 10d);
        }
        DisplayLeaderBoard();
    }

    /// <summary>
    /// Concatenating with string.Empty turns each returned object into a string, a null value
    /// becoming empty. The id and name are stored first, then the app's score list is requested, so
    /// the own-entry check in OnLeaderboardComplete can match.
    /// </summary>
    void AfterMyFacebookDetailsAreReceived(string error, object result)
    {
        if (error != null)
        {
            Debug.LogError(error);
            return;
        }

        var dict = result as Dictionary<string, object>;
        string myfbName = dict["name"] + string.Empty;
        string myfbId = dict["id"] + string.Empty;

        m_GameContRef.SetMyFaceBookDetails(myfbId, myfbName);

        string leaderboardQuery = "/" + m_GameContRef.FACEBOOK_APP_ID + "/scores";
        Facebook.instance.graphRequest(leaderboardQuery, OnLeaderboardComplete);
    }

    /// <summary>
    /// Called after a successful login; requests the profile when publish_actions was granted and
    /// asks for it otherwise.
    /// </summary>
    private void FaceBookLoginSucceed()
    {
        List<object> permisions = FacebookAndroid.getSessionPermissions();
        if (permisions.Contains("publish_actions"))
        {
            Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
        }
        else
        {
            FacebookAndroid.reauthorizeWithPublishPermissions(new string[] { "publish_actions", "manage_friendlists" }, FacebookSessionDefaultAudience.EVERYONE);
        }
    }

    private void FaceBookLoginFail(string error)
    {
        Debug.Log("Facebook login failed with error   : " + error);
    }

    /// <summary>
    /// With no stored details the profile is fetched, which then chains to the scores request; with
    /// details present the scores are requested directly.
    /// </summary>
    private void FbReathorozationWithPublishPermissionSucceed()
    {
        if (string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[0]) && string.IsNullOrEmpty(m_GameContRef.ReturnMyFaceBookDetails()[1]))
        {
            Facebook.instance.graphRequest("me", AfterMyFacebookDetailsAreReceived);
        }
        else
        {
            Facebook.instance.graphRequest("/" + m_GameContRef.FACEBOOK_APP_ID + "/scores", OnLeaderboardComplete);
        }
    }
	
    private void FbReathorozationWithPublishPermissionFail(string error)
    {
    }
	

    private void facebokDialogCompleted(string url)
    {
    }

    private void facebookDialogDidntComplete(string error)
    {
    }

    /// <summary>
    /// Goes straight to the scores request only when the session is valid and already holds
    /// publish_actions; every other case runs the login flow, which reaches the scores through its
    /// callbacks.
    /// </summary>
    private void OnSelectBtnLeaderBoard()
    {
        string leaderboardQuery = "/" + m_GameContRef.FACEBOOK_APP_ID + "/scores";
        if (FacebookAndroid.isSessionValid())
        {
            List<object> permisions = FacebookAndroid.getSessionPermissions();
            if (permisions.Contains("publish_actions"))
            {
                Facebook.instance.graphRequest(leaderboardQuery, OnLeaderboardComplete);
            }
            else
            {
                AndroidFaceBookLogin();
            }
        }
        else
        {
            AndroidFaceBookLogin();
        }
    }

    /// <summary>
    /// Rebuilds the parallel name and score lists from the response's data array; index i of
    /// UserListNames always matches index i of UserListScores. Each score is unboxed as a double,
    /// so a differently typed value throws here.
    /// </summary>
    private void OnLeaderboardComplete(string error, object result)
    {
        if (error != null)
        {
            Debug.LogError(error);
            return;
        }

        var dict = result as Dictionary<string, object>;
        object entities = dict["data"];
        IList entitiesList = entities as IList;

        ClearLBLists();
        leaderboardTotal = entitiesList.Count;
        leaderboardCount = 0;

        for (int i = 0; i < entitiesList.Count; i++)
        {
            Dictionary<string, object> entityDict = entitiesList[i] as Dictionary<string, object>;
            Dictionary<string, object> entityUser = entityDict["user"] as Dictionary<string, object>;
            double entityScore = (double)entityDict["score"];

            // Entries with a score of zero or less are dropped, so the list can end up shorter
            // than leaderboardTotal.
            if (entityScore <= 0)
                continue;

            string entityId = entityUser["id"] as string;
            string entityUsername = entityUser["name"] as string;

            // Keeps only the first word of the name, for example Jane Doe becomes Jane, and
            // appends (me) when the entry id equals the stored id at index 0.
            string[] tokens = entityUsername.Split(' ');
            entityUsername = tokens[0];

            if (m_GameContRef.ReturnMyFaceBookDetails()[0] == entityId)
            {
                entityUsername += " (me)";
            }

            m_GameContRef.UserListNames.Add(entityUsername);
            m_GameContRef.UserListScores.Add(entityScore);
        }

		DisplayLeaderBoard();
    }

    /// <summary>
    /// Appends one row per stored name to the scroll list and does not clear it first, so callers
    /// clear with ClearLBLists before refilling the lists. Scores are cast to int, so 123.7 shows
    /// as 123. The panel is created once, parked off screen.
    /// </summary>
    public void DisplayLeaderBoard()
    {
        if (!m_LBPanel)
        {
            GameObject TempLBPanelObj = (GameObject)Instantiate(LBPanelPrefab);
            TempLBPanelObj.transform.parent = UIManager.instance.gameObject.transform;
            TempLBPanelObj.transform.localPosition = new Vector3(-1000f, -1.5f, 0f);
            m_LBPanel = TempLBPanelObj.GetComponent<UIPanel>();
            m_LBScroll = TempLBPanelObj.transform.FindChild("LBScroll").gameObject.GetComponent<UIScrollList>();
        }

        int t = 0;
        foreach (string name in m_GameContRef.UserListNames)
        {
            m_LBItemTempHolder = (GameObject)Instantiate(LBScrollItemPrefab);
            m_LBItemTempNameHolder = (m_LBItemTempHolder.transform.FindChild("Lb_FrndName")).gameObject.GetComponent<SpriteText>();
            m_LBItemTempScoreHolder = (m_LBItemTempHolder.transform.FindChild("Lb_FrndScore")).gameObject.GetComponent<SpriteText>();

            m_LBItemTempNameHolder.Text = name;
            m_LBItemTempScoreHolder.Text = (int)m_GameContRef.UserListScores[t] + string.Empty;

            m_LBScroll.AddItem(m_LBItemTempHolder);

            t++;
        }

        // With no rows nothing is shown and the menu stays as it was. Dismissing first resets
        // m_IsLBPanelEnable, so BringInLBPanel brings the panel in again even if it was already
        // showing.
        if (t != 0 )
        {
            DismissLBPanel();
            HideUIButtons();
            BringInLBPanel();
        }
    }

    /// <summary>
    /// Empties both GameController lists and the avatar list, and the scroll rows once the
    /// leaderboard panel exists.
    /// </summary>
    private void ClearLBLists()
    {
		m_GameContRef.UserListNames.Clear();
        m_GameContRef.UserListScores.Clear();
		userListAvatars.Clear();

		if (m_LBScroll)
        {
            m_LBScroll.ClearList(true);
        }
    }

    /// <summary>
    /// Hides the menu by moving its objects to far off-screen positions rather than deactivating
    /// them. The Back button's placement component is added on the first call, anchored to the
    /// screen's bottom-left, and re-applied on every call to bring Back on screen.
    /// </summary>
    public void HideUIButtons()
    {
        m_LogoTransformRef.position = new Vector3(-6000f, 1.5f, 1f);
        
        m_BtnPlay.transform.localPosition = new Vector3(-700f, -700f, -0.2f);
        m_BtnSettings.transform.localPosition = new Vector3(-800f, -800f, -0.2f);
        m_BtnLeaderBoard.gameObject.transform.localPosition = new Vector3(-6000, m_BtnLeaderBoard.gameObject.transform.localPosition.y, m_BtnLeaderBoard.gameObject.transform.localPosition.z);
        m_BtnBoost.transform.localPosition = new Vector3(-1000f, -1000f, -0.2f);

        // shall enable BACK button
        if (m_BtnBackPlacement == null)
        {
            m_BtnBackPlacement = m_BtnBack.gameObject.AddComponent<EZScreenPlacement>();
            m_BtnBackPlacement.screenPos = new Vector3(0f, 0f, 95f);
            m_BtnBackPlacement.ignoreZ = true;
            m_BtnBackPlacement.relativeTo.horizontal = EZScreenPlacement.HORIZONTAL_ALIGN.SCREEN_LEFT;
            m_BtnBackPlacement.relativeTo.vertical = EZScreenPlacement.VERTICAL_ALIGN.SCREEN_BOTTOM;
        }

        m_BtnBackPlacement.PositionOnScreen();

        if (m_DeTopBckTransform != null)
            m_DeTopBckTransform.localPosition = new Vector3(-6000f, 9f, 0f);
        if (m_DeBottomBckTransform != null)
            m_DeBottomBckTransform.localPosition = new Vector3(-6000f, -9f, 0f);
    }

    /// <summary>
    /// The boost list is looked up under a BoostList child of the instantiated panel. The Tapjoy
    /// display ad is hidden while the panel is open; OnSelectBtnBack shows it again.
    /// </summary>
    private void OnSelectBtnBoost()
    {
        HideUIButtons();

        if (!m_ScrollBoostPanelRef)
        {
            GameObject TempGameObj = (GameObject)Instantiate(PanelBoostPrefab);
            TempGameObj.transform.parent = UIManager.instance.gameObject.transform;
            TempGameObj.transform.localPosition = new Vector3(250f, 0.5f, 0f);
            m_ScrollBoostPanelRef = TempGameObj.transform.FindChild("BoostList").gameObject.GetComponent<ScrollListBoostItems>();
            m_ScrollBoostPanelRef.SetProperties();
        }

        TapjoyPlugin.HideDisplayAd();
        m_ScrollBoostPanelRef.BringIn();
    }

    private void BringInLBPanel()
    {
        if (!m_IsLBPanelEnable)
        {
            m_LBPanel.BringIn();
            m_IsLBPanelEnable = true;
        }
    }

    public void DismissLBPanel()
    {
        if (m_IsLBPanelEnable)
        {
            m_LBPanel.Dismiss();
            m_IsLBPanelEnable = false;
        }
    }

    /// <summary>
    /// Undoes HideUIButtons: the logo returns to a fixed position, the four menu buttons re-anchor
    /// through their placement components and Back is moved off screen. Needs SetProerties to have
    /// found all four placements.
    /// </summary>
    public void DiscloseUIButtons()
    {
        m_LogoTransformRef.position = new Vector3(-104f, 1.5f, 1f);

        m_BtnPlayPlacement.PositionOnScreen();
        m_BtnSettingsPlacement.PositionOnScreen();

        m_BtnBoostPlacement.PositionOnScreen();
        m_BtnLBPlacement.PositionOnScreen();

        m_BtnBack.transform.localPosition = new Vector3(-600f, -600f, -5f);


        if (m_DeTopBckTransform != null)
            m_DeTopBckTransform.localPosition = new Vector3(-6000f, 9f, 0f);
        if (m_DeBottomBckTransform != null)
            m_DeBottomBckTransform.localPosition = new Vector3(-6000f, -9f, 0f);
    }

    /// <summary>
    /// Dismisses every sub-panel that has been created, whether or not it is open, then restores
    /// the menu. The ad is shown again only once a boost panel has been created. The settings panel
    /// is not touched here.
    /// </summary>
    private void OnSelectBtnBack()
    {
        if (InfoPanel)
            InfoPanel.Dismiss();

        if (m_GameWorldPanelRef)
            m_GameWorldPanelRef.Dismiss();

        if (m_ScrollBoostPanelRef)
        {
            m_ScrollBoostPanelRef.Dismiss();

            TapjoyPlugin.ShowDisplayAd();
        }

        if (m_LBPanel)
            DismissLBPanel();

        DiscloseUIButtons();
    }

    /// <summary>
    /// The OK button's action is reassigned on every call, so only the method value Quit makes OK
    /// close the application and any other value, including null, makes it close the panel; Cancel
    /// always just closes it.
    /// </summary>
    public void MsgBringIn(string msg, string method)
    {
        if (!m_MsgPanel)
        {
            SetMessagePanelProperties();
        }

        m_Message.Text = msg;

        switch (method)
        {
            case "Quit":
                m_MsgBtnOK.methodToInvoke = "OnSelectAppQuit";
                break;
            default:
                m_MsgBtnOK.methodToInvoke = "MsgDismiss";
                break;
        }

        m_MsgPanel.BringIn();
    }

    private void OnSelectAppQuit()
    {
        Application.Quit();
    }

    private void MsgDismiss()
    {
        m_MsgPanel.Dismiss();
    }

    /// <summary>
    /// Searches all descendants by name, unlike SetProerties, and wires both buttons to MsgDismiss
    /// until MsgBringIn overrides OK.
    /// </summary>
    private void SetMessagePanelProperties()
    {
        GameObject MessageObj = (GameObject)Instantiate(MessagePanelPrefab);
        MessageObj.transform.parent = UIManager.instance.gameObject.transform;
        MessageObj.transform.localPosition = new Vector3(-500, 0, -15);
        m_MsgPanel = MessageObj.GetComponent<UIPanel>();
        Transform[] ts = MessageObj.GetComponentsInChildren<Transform>();

        foreach (Transform t in ts)
        {
            switch (t.name)
            {
                case "BtnCorrect":
                    m_MsgBtnOK = t.gameObject.GetComponent<UIButton>();
                    m_MsgBtnOK.scriptWithMethodToInvoke = this;
                    m_MsgBtnOK.methodToInvoke = "MsgDismiss";
                    m_MsgBtnOK.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;
                case "BtnWrong":
                    m_MsgBtnCancel = t.gameObject.GetComponent<UIButton>();
                    m_MsgBtnCancel.scriptWithMethodToInvoke = this;
                    m_MsgBtnCancel.methodToInvoke = "MsgDismiss";
                    m_MsgBtnCancel.soundOnClick = m_UIAudioContRef.BtnClickSound;
                    break;
                case "MsgTxt":
                    m_Message = t.gameObject.GetComponent<SpriteText>();
                    m_Message.Text = string.Empty;
                    break;
            }
        }
    }

    private void OnSelectBtnSettings() 
    {
		if (!m_SettingsPanelRef)
		{
			GameObject TempSettingsObj = (GameObject)Instantiate(SettingsPanelPrefab);
			// The settings panel is parented to the settings button so it moves with it, and is
			// hidden along with it by HideUIButtons.
			TempSettingsObj.transform.parent = m_BtnSettings.gameObject.transform;
			TempSettingsObj.transform.localPosition = new Vector3(1.05f, -3f, 2f);
			m_SettingsPanelRef = TempSettingsObj.GetComponent<PanelSettings>();
			m_SettingsPanelRef.SetProperties();
		}
		
		SettingsPanelBringInAndDismiss();
    }

    /// <summary>
    /// Each call flips between bring-in and dismiss based on m_IsSettingsEnable, then inverts the
    /// flag.
    /// </summary>
    public void SettingsPanelBringInAndDismiss()
    {
        if (!m_IsSettingsEnable)
        {
            m_SettingsPanelRef.BringIn();
        }
        else
        {
            m_SettingsPanelRef.Dismiss();
        }

        m_IsSettingsEnable = !m_IsSettingsEnable;
    }

    /// <summary>
    /// Flips the flag without moving the panel, for when the settings panel has already closed
    /// itself, so the next settings click brings it in again.
    /// </summary>
    public void ChangeSettingsBtnState()
    {
        m_IsSettingsEnable = !m_IsSettingsEnable;
    }
    #endregion
}
