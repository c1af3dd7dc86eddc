/*
 * When enabled, switches off emission on every child particle system. After one frame it turns
 * emission back on and restarts each system together with its children.
 */
using UnityEngine;
using System.Collections;


public class CFX_ShurikenThreadFix : MonoBehaviour {
    ParticleSystem[] systems;

    void OnEnable()
    {
        systems = GetComponentsInChildren<ParticleSystem>();

        foreach(var ps in systems)
            ps.enableEmission = false;

        // Started by its string name, so this must match the WaitFrame method below.
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        yield return null;

        foreach(var ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }
}
