using UnityEngine;

public class AllocateCouplets : MonoBehaviour {
	public bool Do;
	public Transform[] allChilds;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Runs from gizmo drawing in the editor. Ticking Do builds the chain once and clears itself.
	/// Children named "Group" are skipped, and the rest keep their hierarchy order.
	/// </summary>
	void OnDrawGizmos(){
		if(Do){
			Do = false;
			System.Collections.Generic.List<Transform> L = new System.Collections.Generic.List<Transform>();
			foreach(Transform eachChild in transform){
				if(eachChild.name !="Group"){
					L.Add(eachChild);
				}
			}
			allChilds = L.ToArray();
			for(var i=0;i<allChilds.Length;i++){

				Couplet Cc = allChilds[i].GetComponent<Couplet>();

				// Every child needs a Couplet, and there must be at least two children, because
				// the first reads index 1. Each child after the first gets a new CharacterJoint
				// tied to the previous child's rigidbody on every run.
				if (i == 0)
                 {
                     Cc.High = null;									
                     Cc.Low =  allChilds[i+1] ;
					GameObject Csjn= allChilds[i].gameObject;
                 }
                 else if (i == allChilds.Length -1)
                 {
                     Cc.High =allChilds[i-1];
                     Cc.Low =null;
					GameObject Csjn= allChilds[i].gameObject;
					CharacterJoint Cj = Csjn.AddComponent<CharacterJoint>();
					Cj.connectedBody = allChilds[i-1].rigidbody;
                 }
                 else 
                 {
                     Cc.High =allChilds[i-1];											
                     Cc.Low =  allChilds[i+1] ;
					GameObject Csjn= allChilds[i].gameObject;
					CharacterJoint Cj = Csjn.AddComponent<CharacterJoint>();
					Cj.connectedBody = allChilds[i-1].rigidbody;
                 }
		
				
			}
		}
	}
}
