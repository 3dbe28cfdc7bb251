/*
 * Every half second after being enabled, checks whether the particle system and all its children
 * have finished. It then deactivates or destroys the object and stops checking.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    /// <summary>
    /// When true, the object is deactivated for reuse instead of destroyed.
    /// </summary>
    public bool OnlyDeactivate;

    void OnEnable()
    {
        StartCoroutine("CheckIfAlive");
    }

    IEnumerator CheckIfAlive ()
    {
        while(true) {
            yield return new WaitForSeconds(0.5f);
            if(!GetComponent<ParticleSystem>().IsAlive(true)) {
                if(OnlyDeactivate) { this.gameObject.SetActive(false); }
                else { GameObject.Destroy(this.gameObject); }
                break;
            }
        }
    }
}
