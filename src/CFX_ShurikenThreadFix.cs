/*
 * On enable, turns off emission on every particle system in the object and its children. It waits
 * one frame, then turns emission back on and plays each with its children.
 */
using UnityEngine;
using System.Collections;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void OnEnable()
    {
        // The list is gathered only here, so systems added later are not restarted.
        systems = GetComponentsInChildren<ParticleSystem>();
        
        // Stop emission
        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = false;
        }

        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        // Wait a frame and start emission
        yield return null;

        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }

}
