/*
 * On each enable, activates one random entry of Obiekty and deactivates the rest; an empty array
 * changes nothing.
 */
using UnityEngine;

public class Losowanie : MonoBehaviour
{
    public GameObject[] Obiekty;

    void OnEnable()
    {
        if (Obiekty.Length > 0) 
        {
            // The integer Range excludes its maximum, so the index runs from 0 to Length-1.
            int Jaki = Random.Range(0, Obiekty.Length);


            for (int i = 0; i < Obiekty.Length; i++) 
            {
                if (i == Jaki) {
                    Obiekty[i].gameObject.SetActive(true);
                }
                else {
                    Obiekty[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
