using UnityEngine;

/// <summary>
/// Script for Setting text on gui screen, useful in debuging time.
/// Not to be used in actual game.
/// </summary>
public class DevDebugText1 : MonoBehaviour {
    //making it singleton instance
    private static DevDebugText1 m_Instance = null;
    public static DevDebugText1 Instance {
        get {
            return m_Instance;
        }
    }

    /// <summary>
    /// Instance stays null until Awake runs; if several exist, the last one to wake replaces the
    /// earlier ones.
    /// </summary>
    void Awake () {
        m_Instance = this;
    }
    /// <summary>
    /// Sets the debug1 text.
    /// </summary>
    /// <param name="text">Text.</param>
    public void SetDebugText1(string text){
        guiText.text = text;
    }
}
