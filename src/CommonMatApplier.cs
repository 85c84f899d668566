/*
 * One second after start, assigns mat to every MeshRenderer under this object. It then copies
 * mat's properties and shader into each instanced material slot of that renderer, up to the slot
 * count read before the assignment.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CommonMatApplier : MonoBehaviour {
	public Material mat;
	public List<Material> changedIt = new List<Material>();
	
	IEnumerator Start(){
		yield return new WaitForSeconds(1);
		MeshRenderer[] allRen = GetComponentsInChildren<MeshRenderer>();
		print("Have to change : "+allRen.Length);
		foreach(MeshRenderer r in allRen){
			int count =r.sharedMaterials.Length;
			r.material =mat;
			for(int i=0;i<count;i++){
				r.renderer.materials[i].CopyPropertiesFromMaterial(mat);
				r.renderer.materials[i].shader = mat.shader;
			}			
		}
	}

	void Update(){
	}
	
}
