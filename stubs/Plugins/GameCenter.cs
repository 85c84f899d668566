// Stand-in for the Game Center multiplayer plugin (a native iOS service, and Prime31's base class).
// There is no peer here: each call is logged as one line (a newline in the player data as `\n`).
// A peer's message arrives the way the service delivers it, a message by name to a named object
// (the host's `send`).
using UnityEngine;

public static class GameCenterMultiplayerBinding
{
	public static void disconnectFromMatch()
	{
		Debug.Log("GameCenter: disconnect from match");
	}

	public static void sendMessageToPeers(string[] playerIds, string gameObject, string method, string param, bool reliably)
	{
		Debug.Log("GameCenter: " + gameObject + "." + method + "(" + param + ") to " + string.Join(",", playerIds));
	}

	public static void sendMessageToAllPeers(string gameObject, string method, string param, bool reliably)
	{
		Debug.Log("GameCenter: " + gameObject + "." + method + "(" + (param ?? "").Replace("\n", "\\n") + ") to all peers");
	}
}

namespace Prime31
{
	public class MonoBehaviourGUI : MonoBehaviour { }
}
