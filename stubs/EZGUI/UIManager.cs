// Stand-in for EZ GUI's UIManager (AnBSoft's EZ GUI, a Unity UI package): the object each scene's UI hangs under.
using UnityEngine;

public class UIManager : MonoBehaviour {

	public enum POINTER_TYPE {
		TOUCHPAD
	}

	public static UIManager instance;

	public POINTER_TYPE pointerType;
	public EZCameraSettings[] uiCameras = new EZCameraSettings[] { new EZCameraSettings() };
	public Camera rayCamera;

	private void Awake() {
		instance = this;
	}
}

// Stand-in for EZ GUI's camera entry of UIManager.uiCameras.
public class EZCameraSettings {
	public Camera camera;
}
