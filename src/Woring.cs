/*
 * Places the Wykrzyki transform offsetY units above this object each time it is enabled.
 */
using UnityEngine;

public class Woring : MonoBehaviour 
{
    public Transform Wykrzyki;
    public float offsetY = 20f;

    void OnEnable()
    {
        Wykrzyki.transform.position = new Vector3(transform.position.x, transform.position.y + offsetY, transform.position.z);
    }
}
