using UnityEngine;

/// <summary>
/// Hands out the character models of the selection screen: one copy of each prefab per side, made on
/// the first request and reused after.
/// </summary>
public class SpawnController : MonoBehaviour {

	public static SpawnController Instance;
	public GameObject[] Characters = new GameObject[22];
	private GameObject[,] spawned = new GameObject[2,22];

	void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// side 0 is the player, 1 the opponent; index runs 0..21.
	/// </summary>
	public GameObject GetPlayer(int side, int index)
	{
		if(!spawned[side,index])
			spawned[side,index] = Instantiate(Characters[index]) as GameObject;
		return spawned[side,index];
	}
}
