/*
 * Static access, through the last instance to run Awake, to setting Time.timeScale.
 */
using UnityEngine;

public class TimeScaleManager : MonoBehaviour {

	public static TimeScaleManager Instance;

	void Awake()
	{
		Instance = this;
	}

	public void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
	}
}
