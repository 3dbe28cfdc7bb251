/*
 * At each spawn, schedules a return to pool NamePool after a random delay between the two times;
 * ZabijF despawns at once.
 */
using UnityEngine;
using PathologicalGames;

public class Zabij : MonoBehaviour
{

    // Use this for initialization
    public string NamePool;
    public float TimeDoZabiciaMin;
    public float TimeDoZabiciaMax;
    void OnSpawned()
    {
        PoolManager.Pools[NamePool].Despawn(transform, Random.Range( TimeDoZabiciaMin, TimeDoZabiciaMax));
    }
    void ZabijF()
    { PoolManager.Pools[NamePool].Despawn(transform); }
}
