/*
 * When a collider on layer 11 enters, takes the KulaOgon two parents above it and, if its Zajete
 * is set, calls WyalKsiezunia with this object.
 */
using UnityEngine;

public class Lina : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 11)
        {
            KulaOgon KulaSkr = other.gameObject.transform.parent.parent.GetComponent<KulaOgon>();

            if(KulaSkr != null)
            {
                if (KulaSkr.Zajete)
                {
                    KulaSkr.WyalKsiezunia(gameObject);
                }
            }
        }
    }
}
