/*
 * Declares an empty component deriving from Prime31's MonoBehaviourGUI.
 */
using UnityEngine;
using Prime31;


public class StoreKitGUIManager : MonoBehaviourGUI
{
}
