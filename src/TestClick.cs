/*
 * On each mouse release, raycasts up to 100 units from the main camera and sends
 * SendClickEffectAnimation to the hit collider with "Action_" plus its name, ignoring colliders
 * that lack the method.
 */
using UnityEngine;

public class TestClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(InputX.GetMouseButtonUp(0)) {
			var ray = Camera.main.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				Collider coll = Hit.collider;
				string name = coll.name;
				
				coll.SendMessage("SendClickEffectAnimation", new ClickParameters(this,"Action_" + name), SendMessageOptions.DontRequireReceiver);

			}
		}
	}
	void ShopScreen()
	{
	}
}
