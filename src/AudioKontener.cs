/*
 * Holds sound references under a static instance for other scripts to read. The clip arrays hold
 * loaded clips, while the string fields hold resource names. On Awake it replaces whatever
 * Udezenia held with four clips loaded synchronously from Resources.
 */
using UnityEngine;

public class AudioKontener : MonoBehaviour
{

    public static AudioKontener instance;

    public AudioClip[] Coins;
    public AudioClip[] IceChrup;

    public AudioClip[] SnowHit;
    public AudioClip SnowImpact;

    public AudioClip Killed;

    public string PotworGinie;

    public string[] LudekLapie;
    public string StrzałaWbita;
    public string RzutWhip;
    public string WbicieWCialao;
    public string[] RykSmoka;

    public string[] PrincesArack;
    public string[] Destruct;

    public string[] TarczownikAtak;
    public string[] AAA;
    public string[] Hua;
    public string[] Chrup;

    public string[] ChargeA;
    public string[] KsPlacz;
    public string[] Criters;
    public string[] Deth;

    public AudioClip[] Udezenia;

    public string Coin = "Coin";
    public string CoinBlum = "CoinBlum";
    public string CoinColect = "CoinColect";

    public string ExploKaroca = "ExploKaroca";
    public string Metal_Pac = "Metal_Pac";

    void Awake()
    {
        // Whichever AudioKontener wakes last becomes the shared instance.
        instance = this;

        Udezenia = new AudioClip[4];
        // When a path is not found, the as cast leaves a null entry instead of throwing.
        Udezenia[0] = Resources.Load("Audio/U1", typeof(AudioClip)) as AudioClip;
        Udezenia[1] = Resources.Load("Audio/U2", typeof(AudioClip)) as AudioClip;
        Udezenia[2] = Resources.Load("Audio/U3", typeof(AudioClip)) as AudioClip;
        Udezenia[3] = Resources.Load("Audio/U4", typeof(AudioClip)) as AudioClip;
    }
}
