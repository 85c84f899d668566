/*
 * Acts as a Yes or No button on the exit popup and grows by ScaleFactor while pressed. A completed
 * click quits the game unless the object is named NoToExitPopUp, then hides the popup either way.
 * Escape also hides the popup while the shared status is "YesNoConfirm".
 */
using UnityEngine;

public class ExitPopUpSelecton : MonoBehaviour {
	
public float ScaleFactor= 1.25f;
	  
    public Vector3 TouchedScale;
    public Vector3 DefaultScale;

    public ExitPopManager EPM;
	string ObjectName=string.Empty;
	// Use this for initialization
	void Start () {
        ObjectName = gameObject.name;
        DefaultScale = transform.localScale;
        // With the default factor 1.25, a scale of (1,1,1) becomes (1.25,1.25,1.25) while pressed.
        TouchedScale = DefaultScale * ScaleFactor;
    }

	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape) && AndroidHardwareBack.CurrentGameStatus == "YesNoConfirm"){
			EPM.PopDownExit();
		AndroidHardwareBack.CurrentGameStatus = string.Empty;
		}
	
	}
	void OnMouseDown()
    {
        {
            transform.localScale = TouchedScale;
        }
    }
    void OnMouseUp()
    {
        {
            transform.localScale = DefaultScale;
        }
    }
    void OnMouseUpAsButton()
	{
        if (ObjectName == "NoToExitPopUp")
        {
        }
        else
        EPM.ExitTheGame();
        
       AndroidHardwareBack.CurrentGameStatus = string.Empty;
		EPM.PopDownExit();
	}
}
