/*
 * Every half second after being enabled, checks whether the particle system or any of its children
 * is still alive. Once all have finished, it deactivates the object or destroys it.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;

    void OnEnable()
    {
        // Started from OnEnable, so an object that was only deactivated starts checking again when
        // it is re-enabled.
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.5f);
            if (!particleSystem.IsAlive(true))
            {
                if (OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else {
                    GameObject.Destroy(gameObject);
                }
                break;
            }
        }
    }
}
