/*
 * An empty MonoBehaviour component; the imported Prime31 namespace goes unused.
 */
using UnityEngine;
using Prime31;


public class GameCenterMultiplayerEventListener : MonoBehaviour
{
}
