using UnityEngine;

/// <summary>
/// Helper script to change font in game scene.
/// </summary>
public class FontChangeHelp : MonoBehaviour {
    /// <summary>
    /// Material of the font to be given as GUIText font 
    /// to create a font.
    /// </summary>
	public Material _mat;
    /// <summary>
    /// Source file of the font i.e. it is .ttf file.
    /// </summary>
	public TextAsset _font;
	/// <summary>
    /// Button click audio source.
    /// </summary>
	public AudioSource _btnClickSource;

	// Use this for initialization
	void Start () {
	
	}
}
