using UnityEngine;
using System.Collections;

/// <summary>
/// Menu button: the screens send it SendClickEffectAnimation on a tap. It grows by ScaleFactor for a
/// frame, shrinks back, then calls the named method on the calling screen.
/// </summary>
public class ClickEffect : MonoBehaviour {

	public float ScaleFactor = 1.25f;

	void SendClickEffectAnimation(ClickParameters parameters)
	{
		StartCoroutine(ClickAnimation(parameters));
	}

	IEnumerator ClickAnimation(ClickParameters parameters)
	{
		Vector3 defaultScale = transform.localScale;
		transform.localScale = defaultScale * ScaleFactor;
		yield return null;
		transform.localScale = defaultScale;
		parameters.script.SendMessage(parameters.methodName);
	}
}
