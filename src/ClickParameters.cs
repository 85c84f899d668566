using UnityEngine;

/// <summary>
/// What a tapped button calls back once its press effect has played: the method named on the
/// screen script that saw the tap.
/// </summary>
public class ClickParameters {

	public MonoBehaviour script;
	public string methodName;

	public ClickParameters(MonoBehaviour _script, string _methodName)
	{
		script = _script;
		methodName = _methodName;
	}
}
