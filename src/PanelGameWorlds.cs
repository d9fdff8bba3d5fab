/*
 * Builds a scrolling list of three world buttons that load a game scene, and keeps a page
 * indicator in step with the scroll. SetProperties must run before BringIn, Dismiss or Update use
 * the panel, because it is what sets m_Panel, m_GameContRef and m_nextindicate. BringIn and
 * Dismiss show or hide the panel and the indicator together, and the m_IsPanelActive flag makes
 * repeated calls do nothing.
 */
using System;
using UnityEngine;

public class PanelGameWorlds : MonoBehaviour {

	private UIPanel m_Panel;
	private UIButton m_Back;
	private UIListItem GameWorldScrollItem;
	private bool m_IsPanelActive;
	private GameController m_GameContRef;

	private nextindicate m_nextindicate;
	private int m_currentIndex;

	private UIAudioController m_UIAudioContRef;
	


	public GameObject[] GameWorldItemPrefabs;
	public UIScrollList GameWorldScroll;

	// Use the below function instead of Awake or Start
	public void SetProperties() {
		m_Panel = GetComponent<UIPanel>();
		m_GameContRef = GameController.GetInstance;
		m_UIAudioContRef = GameObject.FindWithTag ("UIAudio").GetComponent<UIAudioController>();
		
		m_nextindicate = nextindicate.Instance;


		GameWorldScroll.renderCamera = m_GameContRef.CameraComponent;

		// Only the first three prefabs are used, and each button's Data holds its world number, 1
		// to 3.
		for(int i = 0; i < 3; i++) {
			GameObject pWorldItem  = (GameObject)GameObject.Instantiate(GameWorldItemPrefabs[i]);

			UIButton pWorldBtn = pWorldItem.transform.FindChild("BtnWorld").gameObject.GetComponent<UIButton>();
			pWorldBtn.soundOnClick = m_UIAudioContRef.BtnClickSound;
			pWorldBtn.Data = (i + 1);
			pWorldBtn.renderCamera = m_GameContRef.CameraComponent;
			pWorldBtn.SetValueChangedDelegate(OnSelectWorldBtn);

			GameWorldScroll.AddItem(pWorldItem);
		}
	}

	public void BringIn() {
		if(!m_IsPanelActive) {
			m_IsPanelActive = true;
			m_Panel.BringIn();
			// Bring in the Index 
			m_nextindicate.ShowIndex(true);
		}
	}
	
	private void OnSelectWorldBtn(IUIObject uiObj) {
		// Any value other than 1 or 2 loads Game3.
		int pWorld = (int)((IEZDragDrop)uiObj).Data;
		if(pWorld == 1) {
			m_GameContRef.ChangeScenes("Game1");
		} else if (pWorld == 2) {
			m_GameContRef.ChangeScenes("Game2");
		} else {
			m_GameContRef.ChangeScenes("Game3");
		}

	}
	
	public void Dismiss() {
		if(m_IsPanelActive) {
			m_IsPanelActive = false;
			m_Panel.Dismiss();
			// Dismiss the Index ::
			m_nextindicate.ShowIndex(false);
		}
	}

	private void Update() {
		if(m_IsPanelActive) {
			// The fraction is truncated, so a ScrollPosition of 0.5 with 3 items gives index 1.
			int pCurrentIndex = (int)(GameWorldScroll.ScrollPosition * GameWorldScroll.Count);
			
			// The indicator is only told about a change of index, and m_currentIndex starts at 0.
			if(m_currentIndex != pCurrentIndex) {
				m_nextindicate.SetIndication(pCurrentIndex);
				m_currentIndex = pCurrentIndex;
			}
		}
	}
}
