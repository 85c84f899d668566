/*
 * Declares an empty MonoBehaviour component that adds no behavior.
 */
using UnityEngine;


public class ChartBoostEventListener : MonoBehaviour
{
}
