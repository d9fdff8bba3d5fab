using UnityEngine;

/// <summary>
/// Script to show velocity of Fox on GUI Screen. 
/// not to be used in release build.
/// </summary>
public class VelocityText : MonoBehaviour {
    //Making it singleton
    private static VelocityText m_Instance = null;
    public static VelocityText Instance {
        get {
            return m_Instance;
        }
    }

    /// <summary>
    /// Instance stays null until Awake runs; the last instance to wake replaces earlier ones.
    /// </summary>
    void Awake () {
        m_Instance = this;
    }
    /// <summary>
    /// will take velocity as float value and print that value in string format on GUI screen
    public void SetVelocityText(float velocity){
        // ToString uses the current culture, so the decimal separator can differ between devices.
        guiText.text = "Vel :" + velocity.ToString();
    }
}
