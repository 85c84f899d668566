/*
 * An empty MonoBehaviour component; attaching it adds no behavior.
 */
using UnityEngine;


public class ChartBoostGUIManager : MonoBehaviour
{
}
