using UnityEngine;

/// <summary>
/// The count over a fallen fighter: shows 1 to 10, one a second. At 10 every fighter hears
/// countDownReached. Hidden until shown.
/// </summary>
public class CountDownController : MonoBehaviour {

	public static CountDownController Instance;
	public TextMesh CountText;
	public PlayerController[] Fighters;
	private int count;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	public void ShowAndStartCountDown()
	{
		gameObject.SetActive(true);
		CancelInvoke();
		count = 0;
		Count();
	}

	void Count()
	{
		count++;
		CountText.text = count.ToString();
		if(count < 10)
		{
			Invoke("Count", 1f);
			return;
		}
		foreach(PlayerController fighter in Fighters)
			fighter.healthManager.countDownReached();
	}

	public void HideAndStopCounter()
	{
		CancelInvoke();
		gameObject.SetActive(false);
	}
}
