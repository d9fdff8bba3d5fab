// Stand-in for EZ GUI's buttons (AnBSoft's EZ GUI): UIButton, UIStateToggleBtn and the control interfaces.
using UnityEngine;

public interface IUIObject {
	GameObject gameObject { get; }
}

public interface IEZDragDrop {
	object Data { get; set; }
}

public delegate void EZValueChangedDelegate(IUIObject obj);

public class UIButton : MonoBehaviour, IUIObject, IEZDragDrop {

	public enum CONTROL_STATE {
		NORMAL,
		DISABLED
	}

	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
	public AudioSource soundOnClick;
	public Camera renderCamera;
	public bool controlIsEnabled = true;

	private EZValueChangedDelegate m_ValueChangedDelegate;

	public object Data { get; set; }

	public CONTROL_STATE controlState {
		get {
			return controlIsEnabled ? CONTROL_STATE.NORMAL : CONTROL_STATE.DISABLED;
		}
	}

	public void SetValueChangedDelegate(EZValueChangedDelegate del) {
		m_ValueChangedDelegate = del;
	}

	// What a press does (host/'s tap): nothing while disabled.
	public void Tap() {
		if(!controlIsEnabled)
			return;
		if(soundOnClick)
			soundOnClick.Play();
		if(scriptWithMethodToInvoke && !string.IsNullOrEmpty(methodToInvoke))
			scriptWithMethodToInvoke.Invoke(methodToInvoke, 0);
		if(m_ValueChangedDelegate != null)
			m_ValueChangedDelegate(this);
	}
}

public class UIStateToggleBtn : MonoBehaviour {

	public string[] states = new string[0];

	private int m_State;

	public string StateName {
		get {
			return m_State < states.Length ? states[m_State] : "";
		}
	}

	public void SetToggleState(int s) {
		m_State = s;
	}
}
