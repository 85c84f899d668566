using UnityEngine;

public class GameTimeController : MonoBehaviour {

	public static GameTimeController instance;
	private float startTime;

	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		startTime = Time.time;
	}

	/// <summary>
	/// Seconds since the bout started.
	/// </summary>
	public float GetTime()
	{
		return Time.time - startTime;
	}
}
