using UnityEngine;

/// <summary>
/// Hidden until shown; then it names the winner.
/// </summary>
public class GameOverScreen : MonoBehaviour {

	public static GameOverScreen Instance;
	public string PlayerName;
	public GameObject PlayerWon;
	public TextMesh WinnerText;

	void Awake()
	{
		Instance = this;
		gameObject.SetActive(false);
	}

	void OnEnable()
	{
		WinnerText.text = PlayerName + " wins!";
	}
}
