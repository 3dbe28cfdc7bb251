/*
 * Rocks a transform back and forth about its local Z axis. On enable it starts from a random angle
 * between MinAngle and MaxAngle; a coroutine then flips the target between the two limits every
 * speed seconds, and Update eases toward that target with the same speed as smoothing time.
 */
using UnityEngine;
using System.Collections;

public class Bujak : MonoBehaviour 
{
    /*
     * Bujak, objekty bujaj¹ siê od StartAngle do MaxAngle z prêdkoœci¹ speed
     */
    public Transform trans;
    public float StartAngle;
    public float MaxAngle;
    public float MinAngle;
    private float Angle;
    public float speed;
    float smoth;
    float Vel;

    void OnEnable()
    {
        trans = transform;

        StartAngle = UnityEngine.Random.Range(MinAngle, MaxAngle);
        Angle = MaxAngle;
        smoth = StartAngle;
        StartCoroutine(ObracajE());
    }
    IEnumerator ObracajE()
    {
        while (true)
        {
            yield return new WaitForSeconds(speed);
            // Exact float comparison holds here because Angle is only ever assigned MaxAngle or
            // MinAngle.
            Angle = Angle == MaxAngle ? MinAngle : MaxAngle;
        }
    }
    void Update()
    {
        smoth = Mathf.SmoothDampAngle(smoth, Angle, ref Vel, speed);
        trans.localEulerAngles = new Vector3(0, 0, smoth);
    }

}
