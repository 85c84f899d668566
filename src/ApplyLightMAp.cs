using UnityEngine;

public class ApplyLightMAp : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Puts this renderer on the first lightmap in the scene's set at start.
		renderer.lightmapIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
