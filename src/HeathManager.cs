/*
 * Tracks one fighter's health and energy, pushes them to a health bar on a 0–10 scale, and drives
 * knockdown, get-up and end-of-count outcomes. Attacks and blocks drain energy and received hits
 * drain health, while EvaluateEnergyIncrement, called repeatedly and scaled by Time.deltaTime,
 * refills energy and calls GetUp once a downed fighter reaches full energy. A hit that brings
 * health to zero runs PotentialSubmission, which slows time, plays the fall, blocks control and
 * starts a countdown. countDownReached then compares health with the opponent's to decide the
 * winner. plrController, plrProperties and healthBarManager must be assigned before any of this
 * runs.
 */
using UnityEngine;

public class HeathManager 
{
	public float Health;
	public float Energy;

    public HealthBarManager healthBarManager;
    public PlayerProperties plrProperties;
    public PlayerController plrController;

    private float lastHealth = 100.0f;
    private float lastEnergy = 100.0f;

    private bool _playerLost;
    private bool isGettingUp;

    public bool _cantControl;
    public int NumberOfFall = 1;

    public HeathManager()
	{
		Health = 100.0f;
		Energy = 100.0f;
	}

    public void PlayerLost()
    {
        _playerLost = true;
        plrController.enabled = false;
    }

    public void PlayerWon()
    {
        if (plrProperties.referedPlayerType == PlayerProperties.PlayerType.HUMANPLAYER)
        {
            int currentTotalGameScore = PlayerPrefs.GetInt("Score");

            // Score shrinks with elapsed time: a time of 100 gives 1000 / ln(100) ≈ 1000 / 4.605,
            // which rounds to 217.
            int score = Mathf.RoundToInt(1000f / Mathf.Log(GameTimeController.instance.GetTime()));

            currentTotalGameScore += score;
            PlayerPrefs.SetInt("Score", currentTotalGameScore);
            PlayerPrefs.Save();
        }

        plrController.enabled = false;
    }


    public bool CanBeKnocked()
    {
        // A fighter counts as knockable only when both values are at or below 20.
        if (this.Health <= 20 && this.Energy <= 20)
            return true;
        else
            return false;
    }

	public void Attack()
	{
        this.EvaluateEnergyDecrement();
    }

	public void ReceiveAttack()
	{
        this.EvaluateEnergyDecrement();

        this.Health = this.Health - 3;
		if (this.Health < 0)
			this.Health = 0;

        if (Health == 0) {
            PotentialSubmission();
        }

        // The bar works on a 0–10 scale, so health 100 shows as 10.
        this.healthBarManager.SetHealth(this.Health / 10);
    }

    public void GetUp()
    {
        CountDownController.Instance.HideAndStopCounter();

        this.isGettingUp = true;
        plrProperties.animation.CrossFade("GetUp");
        plrController.Invoke("ToggleCanControl",1.9f);
    }

    public void GotUp()
    {
        // NumberOfFall starts at 1 and rises on each fall, so the first get-up restores 100 / 2 =
        // 50 and the second 33.3. Health is then capped at the opponent's health.
        Health = 100f / NumberOfFall;
        Health = plrController.opponentHealthManager.Health < Health? plrController.opponentHealthManager.Health : Health;

        Energy = 100f / NumberOfFall;

        this.healthBarManager.SetHealth(Health / 10);
        this.healthBarManager.SetEnergy(Energy / 10);
    }

    private void PotentialSubmission() {
        // A fighter who is already down ignores further zero-health hits, so the countdown starts
        // only once.
        if (_cantControl)
            return;

        TimeScaleManager.Instance.SetTimeScale(0.1f);
        plrController.Invoke("MakeTimeSpeedNormal",0.37125f);

        NumberOfFall++;
        isGettingUp = false;
        plrProperties.animation.CrossFade("Fall");
        plrProperties.animation.CrossFadeQueued("FallenMovement");

        //Stop movements
		_cantControl = true;

        //Show contdown
        CountDownController.Instance.ShowAndStartCountDown();
    }

    public bool CanAttack() {
        return (Energy > 20)? true : false;
    }

    public void BlockAndLoseEnergy() {
        this.Energy -= 4;
        // The floor is 0.1 rather than 0 because energy is used as a divisor in both energy
        // updates.
        if (this.Energy <= 0)
            this.Energy = 0.1f;
    }

    public void EvaluateEnergyIncrement()
    {
        if (_playerLost)
            return;

        if (_cantControl)
            this.Energy += (5 * Time.deltaTime);
        else
            this.Energy += (70 / this.Energy) * Time.deltaTime;
        
        if (this.Energy > 100)
            this.Energy = 100;

        // The exact equality holds because the clamp above sets energy to exactly 100. The
        // isGettingUp check stops GetUp from being called again on every later call.
        if (!isGettingUp && _cantControl && Energy == 100.0f)
            GetUp();

        this.healthBarManager.SetEnergy(this.Energy / 10);
    }

    private void EvaluateEnergyDecrement()
    {
        // The drain grows as energy falls: it is 2 at 50 energy and 10 at 10 energy.
        this.Energy = this.Energy - (100 / this.Energy);
        if (this.Energy < 0)
            this.Energy = 0.1f;

        this.healthBarManager.SetEnergy(this.Energy / 10);
    }

	public void UpdateFields()
	{
		// The bar is refreshed only when a value changed since the last call, which also catches
		// direct writes to the public fields.
		if (this.Health != lastHealth)
		{
			lastHealth = this.Health;
            this.healthBarManager.SetHealth(this.Health / 10);
        }

		if (this.Energy != lastEnergy)
		{
			lastEnergy = this.Energy;
		    this.healthBarManager.SetEnergy(this.Energy / 10);
		}
    }

    public void countDownReached() {
        // A tie in health falls to the else branch, so this fighter loses.
        if (plrController.opponentHealthManager.Health < Health)
        {
            plrController.enabled = false;
            plrController.CancelInvoke();
            plrController.plrProperties.animation.CrossFade("FinishingMove_Act");
            plrController.plrProperties.animation.CrossFadeQueued("HandPunch");
            this.PlayerWon();
            GameOverScreen.Instance.PlayerName = plrController.myName;
            GameOverScreen.Instance.PlayerWon = this.plrProperties.gameObject;
            plrController.Invoke("ShowGameOverScreen",12f);
            SoundManager.Instance.PlayBoxingRing();
        }
        else
        {
            plrController.enabled = false;
            plrController.CancelInvoke();
            this.PlayerLost();
        }
    }
}
