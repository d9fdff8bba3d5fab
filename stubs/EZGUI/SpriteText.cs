// Stand-in for EZ GUI's SpriteText and UIProgressBar (AnBSoft's EZ GUI): a text and a bar value, kept, not drawn.
using UnityEngine;

public class SpriteText : MonoBehaviour {

	public string Text = "";
	public float characterSize = 1f;

	public void SetCharacterSize(float size) {
		characterSize = size;
	}
}

public class UIProgressBar : MonoBehaviour {
	public float Value;
}
