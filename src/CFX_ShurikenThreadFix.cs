/*
 * Turns off emission on every particle system in this object and its children during Awake. One
 * frame later it turns emission back on and restarts each system together with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void Awake()
    {
        systems = GetComponentsInChildren<ParticleSystem>();
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = false;
        }

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = true;

            // WARNING : don't do this with ShurikenParticles that don't use emitters
            ps.Play(true);
        }
    }
}
