/*
 * Builds and runs the in-game HUD as a singleton: it creates the score display and several scene
 * objects from prefab arrays, and shows a pause panel that is created on the first pause and
 * reused afterward. Buttons are wired by storing this component and a handler name, so the handler
 * names must match the methods here. Start resolves the controller, pause and audio references by
 * tag, and SetDisplayProperties reads the audio reference, so it has to be called after Start.
 */
using UnityEngine;

public class HudControl : MonoBehaviour 
{
	private static HudControl m_Instance;

	public static HudControl Instance
	{
		get { return m_Instance; }
	}

	private UIButton m_BtnPause;
	private GameController m_GameContRef;
	private float val;

	// P1 timer
	private float m_P1ElapsedTime;
	private float m_P1TotalSeconds;
	private float m_P1TickTime;
	
	// panel pause
	public GameObject PanelPausePrefab;
	private UIPanel m_PanelPause;
	private UIButton m_BtnHome;
	private UIButton m_BtnPlay;
	private UIButton m_BtnBack;
	
	private pauseAnimation m_PauseScriptRef;
	
	private UIPanel[] m_CountDownPanels = new UIPanel[3];
	private UIAudioController m_UIAudioContRef;

	public GameObject[] ScoreDisplayPrefabs;
	public GameObject[] OtherObjects;
	
	void Awake()
	{
		m_Instance = this;
	}
	void Start () 
	{
		m_GameContRef = GameController.GetInstance;

		m_PauseScriptRef = GameObject.FindWithTag("PauseObj").GetComponent<pauseAnimation>();
		m_UIAudioContRef = GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>();
	}

	public void OnSelectBtnPause()
	{
		// The flag is set before the panel appears, and it is cleared again by both the play and
		// home handlers.
		m_GameContRef.IsGamePausedByPlayer = true;
		m_PauseScriptRef.PauseGame();
		
		// The panel is built only once; later pauses just bring the existing one in.
		if(!m_PanelPause)
		{
			GameObject temp = (GameObject)Instantiate(PanelPausePrefab);
			temp.transform.parent = gameObject.transform;
			// The panel starts far to the left, at x = -3000, and BringIn moves it into view.
			temp.transform.localPosition =  new Vector3(-3000.0f, 0.0f, -2.0f);
			m_PanelPause = temp.GetComponent<UIPanel>();
			
			// Buttons in the main panel
			m_BtnPlay = temp.transform.FindChild("BtnPlay").gameObject.GetComponent<UIButton>();
			m_BtnPlay.scriptWithMethodToInvoke = this;
			m_BtnPlay.methodToInvoke = "OnSelectBtnPlay";
			m_BtnPlay.soundOnClick = m_UIAudioContRef.BtnClickSound;
			
			m_BtnHome = temp.transform.FindChild("BtnHome").gameObject.GetComponent<UIButton>();
			m_BtnHome.scriptWithMethodToInvoke = this;
			m_BtnHome.methodToInvoke = "OnSelectBtnHome";
			m_BtnHome.soundOnClick = m_UIAudioContRef.BtnClickSound;
		}
		
		m_PanelPause.BringIn();
	}

	private void OnSelectBtnPlay()
	{
		m_GameContRef.IsGamePausedByPlayer = false;
		m_PanelPause.Dismiss();
		m_PauseScriptRef.ResumeGame();
	}
	
	private void OnSelectBtnHome()
	{
		// The time scale is reset to 1 so the menu scene runs at normal speed, whatever it was
		// while paused.
		Time.timeScale = 1.0f;
		m_GameContRef.IsGamePausedByPlayer = false;
		m_GameContRef.ChangeScenes("Menu");
	}
	
	public void HideProgressBar()
	{
		
	}
	
	public void SetDisplayProperties()
	{
		// Instantiate the score display phase
		GameObject temp;
		// Expects at least 4 entries in ScoreDisplayPrefabs, in the order pause button, dollar
		// sprite, life sprite, runs text.
		for(int i = 0; i < 4; i++)
		{
			temp = (GameObject)Instantiate(ScoreDisplayPrefabs[i]);
			
			if(i == 0) // Pause Button
			{
				temp.name = "BtnPause";
				m_BtnPause = temp.GetComponent<UIButton>();
				m_BtnPause.scriptWithMethodToInvoke = this;
				m_BtnPause.methodToInvoke = "OnSelectBtnPause";
				m_BtnPause.soundOnClick = m_UIAudioContRef.BtnClickSound;
			}
			else if( i == 1) // Dollar sprite
			{
				temp.name = "DollerPic";
			}
			else if( i == 2) // Life sprite
			{
				temp.name = "LifePic";
			}
			else if( i == 3) // Runs Text
			{
				temp.name = "RunsTxt";
			}
			
			temp.transform.parent = gameObject.transform;
			
			// Setting the EZ Screen positions
			EZScreenPlacement tempScreenPlacement = temp.GetComponent<EZScreenPlacement>();
			// Screen placement is applied only to the instances that carry an EZScreenPlacement
			// component.
			if(tempScreenPlacement)
			{
				tempScreenPlacement.PositionOnScreen();
			}
		}
		
		// Instantiate Other objects
		for(int i = 0; i < 5; i++)
		{
			// Expects at least 5 entries in OtherObjects; entries 1 and 2 keep their prefab
			// positions because they have no case below.
			temp = (GameObject)Instantiate(OtherObjects[i]);
			// Setting the positions maintaining the respective aspect ratios
			switch(i) 
			{
			   case 0 : // Ground object
					temp.transform.position = new Vector3(0.0f, -5.701576f , 5.0f);
					break;
					
				case 3 : // Left BadBoi
					temp.transform.position = new Vector3(0.0f, -3.50f, 5.0f);
					break;
					
				case 4 :
					temp.transform.position = new Vector3(0.0f, +2.50f, 6.0f);
					break;	
			}
		}
		
	}


}
