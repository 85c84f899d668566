using UnityEngine;

[AddComponentMenu("Demo Tools/Couplets")]
public class Couplet : MonoBehaviour {

	public static float FixedLength = 20;
	public Transform High;
	public Transform Low;
	public Vector3 NormalLocalPosition;
	float maxDx =0.3f;

	// Use this for initialization
	void Start () {
		// The rest position is captured at Start, before anything moves the couplet.
		NormalLocalPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
