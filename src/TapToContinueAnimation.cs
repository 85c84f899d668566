/*
 * While the renderer is visible, swaps the shared material's main texture between tex[0] and
 * tex[1] every delay seconds, so all renderers using that material change too; becoming invisible
 * cancels the loop.
 */
using UnityEngine;

public class TapToContinueAnimation : MonoBehaviour {

	private Material SharedMaterial;
	public Texture2D[] tex;
	private int i;
	public float delay = 0.5f;	

	void Start () 
	{
		enabled=true;
		SharedMaterial = renderer.sharedMaterial; 		
	}
	
	void OnBecameVisible()
	{
		enabled = true;
		Invoke ("Animate", delay);
	}
	
	void OnBecameInvisible()
	{
		enabled = false;	
		CancelInvoke();		
	}
	
	private void Animate()
	{
		SharedMaterial.mainTexture = tex[i];
		i++;
		i = i % 2;
		Invoke ("Animate", delay);
		
	}
	
}
