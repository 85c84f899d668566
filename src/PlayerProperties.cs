using UnityEngine;

/// <summary>
/// Who controls this fighter; its Animation component plays the fight moves.
/// </summary>
public class PlayerProperties : MonoBehaviour {

	public enum PlayerType {
		HUMANPLAYER,
		AIPLAYER
	}

	public PlayerType referedPlayerType;
}
