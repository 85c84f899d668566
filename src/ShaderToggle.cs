using UnityEngine;

/// <summary>
/// Has no behaviour; attaching it does nothing.
/// </summary>
public class ShaderToggle : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
	
	}
}
