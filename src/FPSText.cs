using UnityEngine;

/// <summary>
/// Script to show FPS on gui.
/// </summary>
public class FPSText : MonoBehaviour  {
    //making an singleton instance
    private static FPSText m_Instance;

    public static FPSText Instance{
        get{
            return m_Instance;
        }
    }
    void Awake(){
        m_Instance = this;
    }

    private string m_Text;
    /// <summary>
    /// interval of 0.5 second this will give correct result of FPS,
    /// as the interval is lowered unstable result is gotten.
    /// </summary>
    private readonly float UpdateInterval = 0.5f;
    float m_Accum = 0;
    int m_Frames = 0;
    float m_TimeLeft;
    bool m_IsFpsLow; //to determine the do not change color
    /// <summary>
    /// To enable or disable the FPS script of showinf FPS
    /// or to show Debug test text2 used to pass the message in test scene. 
    /// </summary>
    public bool ShowFPS;

    void Start(){
        guiText.material.color = Color.red;
        m_IsFpsLow = true;
    }

    void Update(){
        //TimeLeft used to reset calculation for interval of 0,5 second for calculating FPS.
        //FPS is calculated based on time ,for faster  phone higher value is obtained and for
        //slower phone lower value is obtained.
        if(ShowFPS){
            
            // m_TimeLeft starts at 0, so the first value shows after a single frame; later ones
            // every 0.5 s.
            m_TimeLeft -= Time.deltaTime;
            //normal calculation of FPS.
            //timeScale is always 1 as Time is never freez in Game.
            m_Accum += Time.timeScale/Time.deltaTime;
            m_Frames++;
            //will calculated FPS for every 0.5 seconds. 
            if(m_TimeLeft <= 0.0f){
                // Averages per-frame rates, e.g. frames of 0.02 s and 0.04 s give (50 + 25) / 2 =
                // 37.5.
                float fps = m_Accum/m_Frames;
                string format = string.Format("{0:F2}",fps);
                guiText.text = format;

                SetTextColor(fps);

                m_TimeLeft = UpdateInterval;
                m_Accum = 0.0f;
                m_Frames = 0;
            }
        }else{
            // m_Text is null until SetText is called.
            guiText.text = m_Text; // show Debug test text.
        }
    }
    /// <summary>
    /// Sets the color of the text i.e. green and red.
    /// </summary>
    /// <param name="fps">Fps.</param>
    private void SetTextColor(float fps){
        //important to set the color as green or red only once, not repeatedly
        if(fps>25){ //green color, if fps is above 25
            // m_IsFpsLow starts true to match the red set in Start; exactly 25 counts as low and
            // stays red.
            if(m_IsFpsLow){//to not set the green color again
                m_IsFpsLow = false;
                guiText.material.color = Color.green;
            }
        }else{//red color, if fps is below 25
            if(!m_IsFpsLow){//to not set the red color again
                m_IsFpsLow = true;
                guiText.material.color = Color.red;
            }
        }
    }
    /// <summary>
    /// will set the Debug Test text, which will  be used from other script.
    /// </summary>
    public void SetText(string text){
        m_Text = text;
    }
}
