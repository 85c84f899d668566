/*
 * When InputX reports the left button released, a ray from Camera.main through the pointer, 100
 * units long, picks a collider, and its name decides the action: Pause opens the pause screen and
 * Punch makes the player punch.
 */
using UnityEngine;

/// <summary>
/// The fight's on-screen buttons: Pause and the player's Punch.
/// </summary>
public class TheJoyStick : MonoBehaviour {

	public PlayerController player;

	void Update()
	{
		if(InputX.GetMouseButtonUp(0)) {
			var ray = Camera.main.ScreenPointToRay (InputX.mousePosition);
			RaycastHit Hit;
			if(Physics.Raycast(ray, out Hit, 100f))
			{
				string Action = Hit.collider.name;
				if(Action == "Pause")
					PauseTheGame();
				else if(Action == "Punch")
					player.Punch();
			}
		}
	}

	public void PauseTheGame()
	{
		PauseScreenController.Instance.calledFromButton = true;
		PauseScreenController.Instance.InitPauseScreen();
	}
}
