/*
 * Runs the settings pop-up: SetProperties finds its buttons by name, wires the sound and info
 * handlers and sets both toggle buttons from GameController's sound flags; it must run before
 * BringIn or Dismiss, which use the panel it looks up. Each sound handler flips its flag, mutes or
 * unmutes, and resets the toggle state to match. The info button closes this panel, tells
 * PanelMain it closed, and opens a shared info panel.
 */
using UnityEngine;

public class PanelSettings : MonoBehaviour 
{
	public GameObject InfoPanelPrefab;
	
	private UIPanel m_Panel;
	private UIStateToggleBtn m_BtnSounds;
	private UIStateToggleBtn m_BtnBackground;
	private UIButton m_BtnInfo;
	private UIButton m_Back;
	
	private GameController  m_GameContRef;
	private UIAudioController m_UIAudioRef;
	private PanelInfo	m_InforPanel;
	/// <summary>
	/// Guards BringIn and Dismiss so each only acts when the panel is in the opposite state.
	/// </summary>
	private bool m_IsSettingEnable;

	public void SetProperties()
	{
		m_GameContRef = GameController.GetInstance;
		m_UIAudioRef = GameObject.FindWithTag("UIAudio").GetComponent<UIAudioController>();
		m_Panel = GetComponent<UIPanel>();
		
		Transform[] ts = gameObject.GetComponentsInChildren<Transform>();
		foreach(Transform t in ts)
		{
			switch(t.name)
			{
			case "BtnGameSounds":
				m_BtnSounds = t.GetComponent<UIStateToggleBtn>();
				break;
			case "BtnGameBackground":
				m_BtnBackground = t.GetComponent<UIStateToggleBtn>();
				break;
			case "BtnInfo":
				m_BtnInfo = t.GetComponent<UIButton>();
				m_BtnInfo.scriptWithMethodToInvoke = this;
				m_BtnInfo.methodToInvoke = "OnSelectBtnInfo";
				m_BtnInfo.soundOnClick = m_UIAudioRef.BtnClickSound;
				break;
			case "BtnBack":
				m_Back = t.GetComponent<UIButton>();
				break;
			// The value-changed delegates are set on these UIButtons, while the visible state is
			// kept on the separate toggle buttons found above.
			case "TraBckSndBtn":
               
				UIButton BackGroundButton = t.GetComponent<UIButton>();
				BackGroundButton.SetValueChangedDelegate(OnSelectBtnBackground);
				BackGroundButton.soundOnClick = m_UIAudioRef.BtnClickSound;
				
				break;
			case "TraEffSndBtn":
				
				UIButton SoundButton = t.GetComponent<UIButton>();
				SoundButton.SetValueChangedDelegate(OnSelectBtnSounds);
				SoundButton.soundOnClick = m_UIAudioRef.BtnClickSound;

				break;
			}
		}

		// Toggle state 0 is shown for a flag of 0 and state 1 for any other value.
		if(m_GameContRef.EffectSoundOn == 0)
		{
			m_BtnSounds.SetToggleState(0);        
		}
		else
		{
			m_BtnSounds.SetToggleState(1);        
		}
	   
		if(m_GameContRef.BackGroundSoundOn == 0)
		{
			m_BtnBackground.SetToggleState(0);        
		}
		else
		{
			m_BtnBackground.SetToggleState(1);        
		}
	}

	public void BringIn()
	{
		if (!m_IsSettingEnable)
		{
			m_Panel.BringIn();
			m_IsSettingEnable = true;
		}
	}

	public void Dismiss()
	{
		if (m_IsSettingEnable)
		{
			m_Panel.Dismiss();
			m_IsSettingEnable = false;
		}
	}

	/// <summary>
	/// A flag of 0 mutes effects and becomes 1, and 1 unmutes and becomes 0, so after a click 1
	/// means muted; the toggle state is set to the new flag.
	/// </summary>
	private void OnSelectBtnSounds(IUIObject iuiObj)
	{
		if(m_GameContRef.EffectSoundOn == 0)
		{
			m_UIAudioRef.MuteEffectsSound();
			m_GameContRef.EffectSoundOn = 1;
			m_BtnSounds.SetToggleState(1);
			
		}
		else
		{
			m_UIAudioRef.UnMuteEffectsSound();
			m_GameContRef.EffectSoundOn = 0;
			m_BtnSounds.SetToggleState(0);
		}
	}

	/// <summary>
	/// Follows the same flip as OnSelectBtnSounds, with the mute calls made on GameController.
	/// </summary>
	private void OnSelectBtnBackground(IUIObject iuiObj )
	{
		if(m_GameContRef.BackGroundSoundOn == 0)
		{
			m_GameContRef.MuteBackGroundSound();
			m_GameContRef.BackGroundSoundOn = 1;
			m_BtnBackground.SetToggleState(1);
		}
		else
		{
			m_GameContRef.UnMuteBackGroundSound();
			m_GameContRef.BackGroundSoundOn = 0;
			m_BtnBackground.SetToggleState(0);
		}
	}

	/// <summary>
	/// ChangeSettingsBtnState keeps PanelMain's open flag in step with this self-dismissal. The
	/// info panel is created once and handed to PanelMain so its Back button can dismiss it.
	/// </summary>
	private void OnSelectBtnInfo()
	{
		Dismiss();
		PanelMain.Instance.HideUIButtons();
		PanelMain.Instance.ChangeSettingsBtnState();

		if (!m_InforPanel)
		{
			GameObject TempInfoObj = (GameObject)Instantiate(InfoPanelPrefab);
			TempInfoObj.transform.parent = UIManager.instance.gameObject.transform;
			TempInfoObj.transform.localPosition = new Vector3(250f, 0f, 0f);
			m_InforPanel = TempInfoObj.GetComponent<PanelInfo>();
            PanelMain.Instance.InfoPanel = m_InforPanel;
		}
		
		m_InforPanel.BringIn();
	}

	/// <summary>
	/// Depends on the toggle's state names, so renaming the SoundOn state makes this return false.
	/// </summary>
	public bool IsGameSoundOn()
	{
		if(m_BtnSounds.StateName == "SoundOn")
		{
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Depends on the toggle's state names, so renaming the BackgroundOn state makes this return
	/// false.
	/// </summary>
	public bool IsGameBackgroundOn()
	{
            
		if(m_BtnBackground.StateName == "BackgroundOn")
		{
			return true;
		}
		
        return false;		
	}
}
