// Stand-in for EZ GUI's EZScreenPlacement (AnBSoft's EZ GUI): places its object by screen pixels from a screen
// edge, at Screen.height/10 pixels to a unit, the camera looking at world (0, 0).
using UnityEngine;

public class EZScreenPlacement : MonoBehaviour {

	public enum HORIZONTAL_ALIGN {
		SCREEN_LEFT,
		SCREEN_CENTER,
		SCREEN_RIGHT
	}

	public enum VERTICAL_ALIGN {
		SCREEN_BOTTOM,
		SCREEN_CENTER,
		SCREEN_TOP
	}

	public struct RelativeTo {
		public HORIZONTAL_ALIGN horizontal;
		public VERTICAL_ALIGN vertical;
	}

	public Vector3 screenPos;
	public bool ignoreZ;
	public RelativeTo relativeTo;

	public void PositionOnScreen() {
		float pixelsPerUnit = Screen.height / 10f;

		float px = screenPos.x;
		if(relativeTo.horizontal == HORIZONTAL_ALIGN.SCREEN_CENTER)
			px += Screen.width / 2f;
		else if(relativeTo.horizontal == HORIZONTAL_ALIGN.SCREEN_RIGHT)
			px += Screen.width;

		float py = screenPos.y;
		if(relativeTo.vertical == VERTICAL_ALIGN.SCREEN_CENTER)
			py += Screen.height / 2f;
		else if(relativeTo.vertical == VERTICAL_ALIGN.SCREEN_TOP)
			py += Screen.height;

		float z = ignoreZ ? transform.position.z : screenPos.z;
		transform.position = new Vector3((px - Screen.width / 2f) / pixelsPerUnit, (py - Screen.height / 2f) / pixelsPerUnit, z);
	}
}
