/*
 * On a completed click, runs the promotion's more action, but only while InputX.Enabled is set.
 */
using UnityEngine;

public class OnMoreClick : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
    }

    void OnMouseUpAsButton()
    {
        if (InputX.Enabled)
        {
            PRIDALINPromotionV2.Instance.MoreAction();
        }
    }
}
