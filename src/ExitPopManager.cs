/*
 * Shows and hides the exit confirmation. PopUpExit activates the transparent backdrop and the
 * popup, PopDownExit hides both, and ExitTheGame quits the application. BackToGame hides only the
 * backdrop after 0.3 seconds and sets the shared status to "SplashScreen".
 */
using UnityEngine;

public class ExitPopManager : MonoBehaviour {
	public Transform MainPopUp;
	public GameObject TranspernetBG;
	public Transform TargetScale;
	 Vector3 StartPos;
	
	// Use this for initialization
	public static bool shown = false;
	void Start () {
	}
	void EnableInput(){
	}
	
	void OffTheCollider(){
	}
	void OnTheCollider(){
	}
	public void PopUpExit(){
		
		OffTheCollider();
		TranspernetBG.SetActive(true);
		MainPopUp.gameObject.SetActive(true);
		
	}
	void SetYesNo(){
	
	}
	
	public void PopDownExit(){
		MainPopUp.gameObject.SetActive(false);
		TranspernetBG.SetActive(false);
		OnTheCollider();
		
	}
	void DisableTransBG(){
		AndroidHardwareBack.CurrentGameStatus = "SplashScreen";
		TranspernetBG.SetActive(false);
		OnTheCollider();
	}
	public void ExitTheGame(){
		Application.Quit();
		print("Quit");
	}
	public void BackToGame(){
		// Invoked by method name, so renaming DisableTransBG stops this delayed call from finding
		// it.
		Invoke("DisableTransBG",0.3f);
	}
}
