/*
 * Moves its object back and forth along the forward axis. After a 3-second wait it travels at 20
 * units per second for 0.6 seconds, about 12 units, then flips direction and starts the coroutine
 * again, repeating indefinitely.
 */
using UnityEngine;
using System.Collections;

public class MoveTargetDemo : MonoBehaviour
{
    Transform xform;
    bool moveForward = true;
    float speed = 20.0f;
    float duration = 0.6f;
    float delay = 3f;
 
    void Start()
    {
        xform = transform;
        StartCoroutine(MoveTarget());
    }

    IEnumerator MoveTarget()
    {
        yield return new WaitForSeconds(delay);
 
   
        float savedTime = Time.time;
        while (Time.time - savedTime < duration)
        {
            if (moveForward) 
			{
                xform.Translate(Vector3.forward* Time.deltaTime * speed);
            } 
			else 
			{
                xform.Translate(Vector3.back * Time.deltaTime * speed);
            }
            yield return null;
        }
        moveForward = !moveForward;
   
        StartCoroutine(MoveTarget());
    }
}
