/*
 * Wraps Unity's static Input queries behind one global switch: while Enabled is false, every
 * button and key query returns false and touches returns null. Mouse position passes through
 * regardless.
 */
using UnityEngine;

public class InputX{

    /// <summary>
    /// Shared by all callers; setting it false blocks every gated query until set back to true.
    /// </summary>
    public static bool Enabled=true;
    public static Touch[] touches{
        get{
        	if(Enabled){
                return Input.touches;
            }else{
                // Callers iterating touches must handle null while input is disabled.
                return null;
            }
        }
    }
    public static bool GetMouseButton(int index){

        if(Enabled){
            return Input.GetMouseButton(index);
        }else{
            return false;
        }

    }

    public static bool GetMouseButtonUp(int index){

        if(Enabled){
            return Input.GetMouseButtonUp(index);
        }else{
            return false;
        }

    }
    public static bool GetMouseButtonDown(int index){

        if(Enabled){
            return Input.GetMouseButtonDown(index);
        }else{
            return false;
        }

    }

    public static bool GetKey(KeyCode keyCode){
        if(Enabled){
            return Input.GetKey(keyCode);
        }else{
            return false;
        }
    }
    public static bool GetKeyDown(KeyCode keyCode){
        if(Enabled){
            return Input.GetKeyDown(keyCode);
        }else{
            return false;
        }
    }
    public static bool GetKeyUp(KeyCode keyCode){
        if(Enabled){
            return Input.GetKeyUp(keyCode);
        }else{
            return false;
        }

    }
    /// <summary>
    /// Not gated by Enabled; the Vector3 from Input becomes a Vector2, dropping z.
    /// </summary>
    public static Vector2 mousePosition{
        get{
            return Input.mousePosition;
        }
    }

}
