/*
 * Polls every tenth of a second whether the player is near, and if so asks ArmiaSkr to attack.
 * wAtaku then blocks further attacks for three seconds. While enabled it also listens to
 * CarSkr.KillEvent and calls ArmiaSkr.Zabita when the event reports a kill.
 */
using UnityEngine;
using System.Collections;

public class AtakZaloga : MonoBehaviour
{

    public Armia ArmiaSkr;
    public Car_ CarSkr;
    public Transform trans;

    public bool wAtaku;

    void Awake()
    {
        trans = transform;
    }

    void OnEnable() 
    {
        wAtaku = false;
        StartCoroutine(CoJakisCzas());
        CarSkr.KillEvent += Killed;
    }

    void OnDisable()
    {
        CarSkr.KillEvent -= Killed;
    }

    void Killed(bool isitKill)
    {
        if (isitKill)
        {
            ArmiaSkr.Zabita();
        }
    }

    IEnumerator CoJakisCzas()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
           
            MojUpdate();
        }
    }

    void MojUpdate()
    {
        if (Master.instance.Player != null)
        {
            // Both checks together accept x between player.x - 100 and player.x + 500. For
            // example, a player at 1000 triggers objects at x from 900 to 1500.
            if (trans.position.x < Master.instance.Player.position.x + 500)
            {
                if (trans.position.x > Master.instance.Player.position.x - 100)
                {
                    if (!wAtaku)
                    {
                        StartCoroutine(Atak());
                    }
                }
            }
        }
    }

    IEnumerator Atak()
    {

        // The flag is set before the wait, so polls during the three seconds do not start a second
        // Atak.
        wAtaku = true;
        if (Kulka.instance != null)
        {
            ArmiaSkr.Atak();
        }
        yield return new WaitForSeconds(3);
        wAtaku = false;
    }

}
