using UnityEngine;

public class _HelpScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Any tap or Escape closes help.
		if(InputX.GetMouseButtonUp(0) || InputX.GetKeyUp(KeyCode.Escape)) {
			MenuManager.Instance.SetScreen (MenuManager.ScreenType.MainScreen);
		}
	}
}
