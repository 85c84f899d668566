// Stand-in for the promotion service's scene object (scene PRIDALIN_PromotionUpdated): kept across
// loads, it loads scene 0. Its pages can't be had here, so opening them is logged. While its
// interaction is enabled, a tap on a collider seen through that camera goes to ProcessInput upwards.
using UnityEngine;

public class PRIDALINPromotionV2 : MonoBehaviour
{
	public static PRIDALINPromotionV2 Instance;
	public static GameObject MoreButton;
	Camera interactionCamera;

	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		Application.LoadLevel(0);
	}

	public static void SetMoreBtn(GameObject button)
	{
		MoreButton = button;
	}

	public void MoreAction()
	{
		Debug.Log("Promotion: the more-games page opens");
	}

	public void ShowHomeAlert()
	{
		Debug.Log("Promotion: home alert");
	}

	public bool IsPromotionalInputDisabled { get { return !interactionCamera; } }

	public void EnablePromotionalInteraction(Camera camera)
	{
		interactionCamera = camera;
	}

	public void DisablePromotionInteraction()
	{
		interactionCamera = null;
	}

	void Update()
	{
		RaycastHit hit;
		if (interactionCamera && Input.GetMouseButtonUp(0) && Physics.Raycast(interactionCamera.ScreenPointToRay(Input.mousePosition), out hit, 100f))
			hit.transform.SendMessageUpwards("ProcessInput", hit.transform);
	}
}
