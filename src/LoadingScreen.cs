/*
 * Loads a scene by name straight through Application.LoadLevel.
 */
using UnityEngine;

public class LoadingScreen {

	public static void LoadLevel(string levelName)
	{
		Application.LoadLevel(levelName);
	}
}
