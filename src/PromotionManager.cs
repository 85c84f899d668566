/*
 * Loads the promotion scene from Awake when no promotion instance exists yet. Otherwise Start
 * shows ads and registers the more button with the promotion.
 */
using UnityEngine;

public class PromotionManager : MonoBehaviour {

    public GameObject PRIDALINMoreButton;

    void Awake()
    {
        if (!PRIDALINPromotionV2.Instance)
        {
            Application.LoadLevel("PRIDALIN_PromotionUpdated");
            return;  
        }
    }

	// Use this for initialization
	void Start () {

        PRIDALIN.PRIDALINAdManager.ShowAds(true);
        PRIDALINPromotionV2.SetMoreBtn(PRIDALINMoreButton);
    }
}
