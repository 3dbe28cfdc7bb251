/*
 * Reacts to the kill event of the linked Car_. It subscribes in OnEnable and unsubscribes in
 * OnDisable, so Killed runs only while this component is enabled. On a true argument two CzDomek
 * pieces fly off, and when Nuke is set a bomb, particles, a sound, a Plamka decal and either slow
 * motion or camera shake follow.
 */
using UnityEngine;
using PathologicalGames;

public class WozZCzyms : MonoBehaviour
{
    public Car_ CarSkr;
    public bool Nuke;

    void OnEnable()
    {
        CarSkr.KillEvent += new Car_.Kill(Killed);
    }

    void OnDisable()
    {
        // Removing a newly created delegate works because delegates compare by target and method,
        // so this detaches the handler added in OnEnable.
        CarSkr.KillEvent -= new Car_.Kill(Killed);
    }

    void Killed(bool isitKill)
    {
        if (isitKill)
        {
            Transform czd1 = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek, transform.position, Quaternion.identity);
            // Each piece moves at 1.5 times Kulka's current x velocity, e.g. 40 becomes 60. Its
            // upward speed is a random 50 to 299, because the integer Range overload excludes its
            // maximum.
            czd1.rigidbody2D.velocity = new Vector2(Kulka.instance.rigidbody2D.velocity.x * 1.5f, Random.Range(50, 300));
            czd1.rigidbody2D.angularVelocity = Random.Range(-300, 300);
            Transform czd2 = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.CzDomek, transform.position, Quaternion.identity);
            czd2.rigidbody2D.velocity = new Vector2(Kulka.instance.rigidbody2D.velocity.x * 1.5f, Random.Range(50, 300));
            czd2.rigidbody2D.angularVelocity = Random.Range(-300, 300);
            if (Nuke)
            {
                Master.instance.BSkala = 500f;
                Master.instance.BTime = 1f;
                PoolManager.Pools["P"].Spawn(ObiektyManager.instance.BombaNuke, transform.position, Quaternion.identity);
                Master.instance.PartKol = Color.yellow;
                Master.instance.PartSize = 250f;
                PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, transform.position, Quaternion.identity);
                PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartiklePExplo2, transform.position, Quaternion.identity);
                AudioManager.instance.Audio3FromString("explo2", UnityEngine.Random.Range(0.29f, 0.52f), 1f);
                Master.instance.SizePlamka = 30f;
                Transform Kaluz = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(transform.position.x, transform.position.y, -20f), Quaternion.identity);
                // The decal sits at z -20 with a random z rotation of 0 to 359 whole degrees.
                Kaluz.eulerAngles = new Vector3(Kaluz.eulerAngles.x, Kaluz.eulerAngles.y, Random.Range(0, 360));
                // Each nuke kill runs exactly one of slow motion or camera shake, chosen by
                // ExtRandom.
                if (ExtRandom<bool>.Chance(70, 30))
                {
                    Master.instance.SlowMotion(0.3f, 0.1f, 0.1f, 0.25f);
                }
                else
                {
                    Camera_T.instance.Shake(0.8f, 15f);
                }
            }
        }
    }
}
