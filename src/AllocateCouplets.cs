/*
 * Links the non-"Group" children of this object into a chain from an inspector toggle. Ticking Do
 * makes the next gizmo draw collect the children in hierarchy order. It then sets each Couplet's
 * High to the previous child and Low to the next one, and joins every child after the first to its
 * predecessor's rigidbody with an added CharacterJoint.
 */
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
	void OnDrawGizmos(){
		if(Do){
			// Cleared at once so the chain is built one time per tick of Do; each further tick
			// adds more joints to the same children.
			Do = false;
			System.Collections.Generic.List<Transform> children = new System.Collections.Generic.List<Transform>();
			foreach(Transform eachChild in transform){
				if(eachChild.name !="Group"){
					children.Add(eachChild);
				}
			}
			allChilds = children.ToArray();
			for(var i=0;i<allChilds.Length;i++){

				Couplet couplet = allChilds[i].GetComponent<Couplet>();

				// With children A, B and C: A gets High null and Low B, B gets High A, Low C and a
				// joint to A, and C gets High B, Low null and a joint to B.
				if (i == 0)
                 {
                     couplet.High = null;									
                     couplet.Low =  allChilds[i+1] ;
                 }
                 else if (i == allChilds.Length -1)
                 {
                     couplet.High =allChilds[i-1];
                     couplet.Low =null;
					CharacterJoint joint = allChilds[i].gameObject.AddComponent<CharacterJoint>();
					joint.connectedBody = allChilds[i-1].rigidbody;
                 }
                 else 
                 {
                     couplet.High =allChilds[i-1];											
                     couplet.Low =  allChilds[i+1] ;
					CharacterJoint joint = allChilds[i].gameObject.AddComponent<CharacterJoint>();
					joint.connectedBody = allChilds[i-1].rigidbody;
                 }
		
				
			}
		}
	}
}
