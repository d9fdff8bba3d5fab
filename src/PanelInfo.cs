/*
 * Shows an info panel whose list scrolls by itself from top to bottom over and over while the
 * panel is shown. Awake looks only at direct children, by name.
 */
using UnityEngine;

public class PanelInfo : MonoBehaviour {
	
	private UIPanel m_Panel;
	private SpriteText m_TextTitle;
	private UIButton m_Back;
	private UIScrollList m_ScrollList;
	private float m_AnchorPointY;
	private bool m_PlayAnimation;
	
	private float yPos;
	private bool m_IsInfoPanelEnable;
	
	// Use this for initialization
	private void Awake () {
		
		m_Panel = GetComponent<UIPanel>();
		
		for(int i = 0; i < transform.childCount; i++) {
			GameObject pObj = transform.GetChild(i).gameObject;

			switch(pObj.name) {
			case "BtnContainer":
				m_Back = pObj.GetComponent<UIButton>();
				break;
			case "InfoList":
				m_ScrollList = pObj.GetComponent<UIScrollList>();
				break;
			}
		}
		
	}
	
	public void BringIn() {
		if(!m_IsInfoPanelEnable) {
			m_Panel.BringIn();
			m_IsInfoPanelEnable = true;
			m_PlayAnimation = true;
			
			// Each showing starts the scroll again from the top.
			yPos = 0;
		}
	}
	public void Dismiss() {
		if(m_IsInfoPanelEnable) {
			m_Panel.Dismiss();
			m_IsInfoPanelEnable = false;
			m_PlayAnimation = false;
		}
	}

	// Update is called once per frame
	private void Update () {
		if(m_PlayAnimation) {
			// At 0.03 per second, one pass from 0 to past 1 takes about 33 seconds, and then it
			// jumps back to the top.
			yPos += 0.03f * Time.deltaTime;
			m_ScrollList.ScrollListTo(yPos);
			if(yPos > 1f) {
				yPos = 0f;
			}
		}
	}
}
