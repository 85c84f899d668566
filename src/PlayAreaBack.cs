using UnityEngine;

public class PlayAreaBack : MonoBehaviour {
public GameObject PauseButton,ResumeButton;
	// Use this for initialization
	public PauseScreenController PSC;
	public TheJoyStick TJS;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Back toggles pause; the resume button's visibility stands for the paused state.
		if(InputX.GetKeyUp(KeyCode.Escape)){
			
			if(!ResumeButton.activeSelf){
				TJS.PauseTheGame();
			}else if(ResumeButton.activeSelf){
				PSC.ResumeTheGame();
			}
		}
	}
}
