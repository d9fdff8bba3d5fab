// Stand-in for EZ GUI's UIPanel, its show modes and EZTransition (AnBSoft's EZ GUI): a panel is out of view
// until BringIn(); its transitions end at once.
using System.Collections.Generic;
using UnityEngine;

public static class UIPanelManager {
	public enum SHOW_MODE {
		BringInForward,
		DismissForward
	}
}

public class EZTransition {

	public delegate void OnTransitionEndDelegate(EZTransition transition);

	private List<OnTransitionEndDelegate> m_EndDelegates = new List<OnTransitionEndDelegate>();

	public void AddTransitionEndDelegate(OnTransitionEndDelegate del) {
		m_EndDelegates.Add(del);
	}

	internal void End() {
		foreach(OnTransitionEndDelegate del in m_EndDelegates.ToArray())
			del(this);
	}
}

public class UIPanel : MonoBehaviour {

	private bool m_Showing;
	private EZTransition m_BringInForward = new EZTransition();
	private EZTransition m_DismissForward = new EZTransition();

	public bool IsShowing {
		get {
			return m_Showing;
		}
	}

	public EZTransition GetTransition(UIPanelManager.SHOW_MODE mode) {
		return mode == UIPanelManager.SHOW_MODE.BringInForward ? m_BringInForward : m_DismissForward;
	}

	public void BringIn() {
		m_Showing = true;
		m_BringInForward.End();
	}

	public void Dismiss() {
		m_Showing = false;
		m_DismissForward.End();
	}
}
