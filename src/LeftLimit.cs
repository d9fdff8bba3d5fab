/*
 * Places its object just past the left edge of the screen, at z = 5, using the same screen-size
 * estimate as the hen's turn limits.
 */
using UnityEngine;

public class LeftLimit : MonoBehaviour {

	public LeftLimit()
	{
		
	}
	
	void Awake () {
	
		transform.position = new Vector3(CalculateCamLimits(), 0.0f, 5.0f);
	}
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	int CalculateCamLimits()
	{
		float height = Screen.height/10;
		float width = Screen.width / height;
		
		int max_lim = Mathf.RoundToInt(width/2);
		
		// For an 800×480 screen the half-width rounds to 8, so the object sits at x = -9.
		return -1 * (max_lim + 1);
	}
}
