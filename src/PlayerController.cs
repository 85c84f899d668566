using UnityEngine;

/// <summary>
/// Drives one fighter: makes its HeathManager, regenerates energy every frame and lands punches on
/// the opponent. HeathManager calls ToggleCanControl, MakeTimeSpeedNormal and ShowGameOverScreen by
/// name through Invoke.
/// </summary>
public class PlayerController : MonoBehaviour {

	public HealthBarManager healthBar;
	public PlayerController opponent;
	public PlayerProperties plrProperties;
	public HeathManager healthManager;
	public HeathManager opponentHealthManager;
	public string myName;

	void Awake()
	{
		plrProperties = GetComponent<PlayerProperties>();
		healthManager = new HeathManager();
		healthManager.healthBarManager = healthBar;
		healthManager.plrProperties = plrProperties;
		healthManager.plrController = this;
	}

	void Start()
	{
		opponentHealthManager = opponent.healthManager;
		// The human fighter is the menu's player, the other one the chosen opponent.
		if(plrProperties.referedPlayerType == PlayerProperties.PlayerType.HUMANPLAYER)
			myName = MainMenuScreen.currentPlayerData.Name;
		else
			myName = MainMenuScreen.opponentPlayerData.Name;
	}

	void Update()
	{
		healthManager.EvaluateEnergyIncrement();
	}

	/// <summary>
	/// Does nothing once the bout is decided, while down, or with energy 20 or less.
	/// </summary>
	public void Punch()
	{
		if(!enabled || healthManager._cantControl || !healthManager.CanAttack())
			return;
		plrProperties.animation.CrossFade("HandPunch");
		healthManager.Attack();
		opponentHealthManager.ReceiveAttack();
	}

	void ToggleCanControl()
	{
		healthManager._cantControl = false;
		healthManager.GotUp();
	}

	void MakeTimeSpeedNormal()
	{
		TimeScaleManager.Instance.SetTimeScale(1f);
	}

	void ShowGameOverScreen()
	{
		GameOverScreen.Instance.gameObject.SetActive(true);
	}
}
