/*
 * Handles each release of Escape, the Android back key. In scene index 0 it toggles the exit
 * popup, in scenes 1, 3 and 4 it loads scene 0, and other scenes ignore it.
 */
using UnityEngine;

public class AndroidHardwareBack : MonoBehaviour {
	public ExitPopManager EPM;
public	static string CurrentGameStatus;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp(KeyCode.Escape)){
		if(Application.loadedLevel == 0){
			// The backdrop's active state serves as the popup's open flag.
			if(EPM.TranspernetBG.activeSelf){
				EPM.PopDownExit();
			}else{
				EPM.PopUpExit();
			}
			}else if(Application.loadedLevel == 1){
				Application.LoadLevel(0);
			}else if(Application.loadedLevel == 3){
				Application.LoadLevel(0);
			}else if(Application.loadedLevel == 4){
				Application.LoadLevel(0);
			}
			
		}
	}
}
