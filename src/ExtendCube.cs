using UnityEngine;

public class ExtendCube : MonoBehaviour {
	public GameObject obj;
	// Use this for initialization
	void Start () {
		float z =0;
		// Spawns 20 copies named Cube_1 to Cube_20 at z = 1 to 20, one unit apart.
		for(int i=0;i<20;i++){
			z ++;
			GameObject temp =  Instantiate(obj) as GameObject;
			temp.name = "Cube_"+(i+1);
			temp.transform.position = new Vector3(0,0,z);
		}
	}
	
	
	// Update is called once per frame
	void Update () {

	}
}
