using UnityEngine;

/// <summary>
/// A fighter's two bars. Values come on a 0 to 10 scale; a full bar has x scale 1.
/// </summary>
public class HealthBarManager : MonoBehaviour {

	public Transform HealthBar;
	public Transform EnergyBar;

	public void SetHealth(float value)
	{
		SetBar(HealthBar, value);
	}

	public void SetEnergy(float value)
	{
		SetBar(EnergyBar, value);
	}

	void SetBar(Transform bar, float value)
	{
		Vector3 scale = bar.localScale;
		scale.x = value / 10f;
		bar.localScale = scale;
	}
}
