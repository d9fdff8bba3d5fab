using UnityEngine;

/// <summary>
/// Script will be used in test scene for any use.
/// </summary>
public class TestSceneScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
