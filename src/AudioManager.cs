/*
 * Plays sound effects through four banks of AudioSource clones, made from Prefab under this
 * transform when Start runs. Each bank has its own rotating index, so quick successive calls on
 * one bank land on different sources. Callers pass either a ready AudioClip, a Resources path
 * loaded asynchronously in a coroutine, or an array of names to pick from. Loads by name bump a
 * shared counter that periodically calls Resources.UnloadUnusedAssets. The play methods need
 * StworzObiekty to have run, because until then the bank arrays are null.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class AudioManager : MonoBehaviour // Gry
{
    public AudioSource MusicSource;
    public GameObject Prefab;

    /// <summary>
    /// Four banks of four clones each, rebuilt by StworzObiekty. Prefab must carry an AudioSource,
    /// since every play method goes through the legacy .audio shortcut.
    /// </summary>
    public GameObject[] Audio1;
    public GameObject[] Audio2;
    public GameObject[] Audio3;
    public GameObject[] Audio4;

    /// <summary>
    /// Current slot per bank. Each play call advances its bank's index before using it, so the
    /// index names the most recently used source.
    /// </summary>
    private int a1;
    private int a2;
    private int a3;
    private int a4;

    public static AudioManager instance;

    /// <summary>
    /// Number of clip loads since the last unload. Only the path-based coroutines and
    /// Audio2StringArrayRand increment it.
    /// </summary>
    public int LicznikT;
    public int Licznik
    {
        // Licznik++ runs through this setter. From 300 the next increment stores 301, which
        // exceeds the limit, so the count resets to 0 and unused assets are released. Assigning
        // any value above 300 directly does the same.
        set
        {
            LicznikT = value;
            if (LicznikT > 300)
            {
                LicznikT = 0;
                Resources.UnloadUnusedAssets();
            }
        }
        get
        {
            return LicznikT;
        }
    }

    void Awake() 
    {
        // Static access point. The banks are filled later in Start, so calls made before this
        // object's Start find null arrays.
        instance = this;

    }

    void Start()
    {
        StworzObiekty();
    }

    public void StworzObiekty()
    {
        Audio1 = new GameObject[4];
        Audio2 = new GameObject[4];
        Audio3 = new GameObject[4];
        Audio4 = new GameObject[4];

        // Each pass creates the clone at index i for all four banks and names it after bank and
        // index, for example Audio3_2.
        for (int i = 0; i < Audio1.Length; i++)
        {
            Audio1[i] = Instantiate(Prefab) as GameObject;
            Audio1[i].transform.parent = transform;
            Audio1[i].name = "Audio1_" + i;

            Audio2[i] = Instantiate(Prefab) as GameObject;
            Audio2[i].transform.parent = transform;
            Audio2[i].name = "Audio2_" + i;


            Audio3[i] = Instantiate(Prefab) as GameObject;
            Audio3[i].transform.parent = transform;
            Audio3[i].name = "Audio3_" + i;


            Audio4[i] = Instantiate(Prefab) as GameObject;
            Audio4[i].transform.parent = transform;
            Audio4[i].name = "Audio4_" + i;

        }

    }

    /// <summary>
    /// Destroys the clones, but the arrays keep the destroyed references until StworzObiekty
    /// replaces them with fresh arrays.
    /// </summary>
    public void UsunObiekty()
    {
        for (int i = 0; i < Audio1.Length; i++)
        {
            Destroy(Audio1[i]);

            Destroy(Audio2[i]);

            Destroy(Audio3[i]);


            Destroy(Audio4[i]);

        }

    }


    public void Audio1S(AudioClip a, float pichx) // Wolne
    {
        // Advances the slot: below 2 it increments, otherwise it wraps to 0. Starting from 0,
        // successive calls play slots 1, 2, 0, 1. The same step opens every play method below.
        if (a1 < 2)
        {
            a1++;
        }
        else
        {
            a1 = 0;
        }
        // Volume is not set here, so the slot keeps whatever volume its previous caller left on
        // it.
        Audio1[a1].audio.clip = a;
        Audio1[a1].audio.pitch = pichx;
        Audio1[a1].audio.Play();
    }

    public void Audio1FromString(string String, float pichx, float Volume) // Kolekcja
    {
        // Returns at once. The sound starts when the coroutine's load completes, and the coroutine
        // stops if this object is disabled first.
        StartCoroutine(Audio1FromStringE(String, pichx, Volume));
    }
    IEnumerator Audio1FromStringE(string String, float pichx, float Volume)  // Kolekcja
    {
        // The path goes to Resources unchanged, so it is relative to a Resources folder. If
        // nothing loads, AudioPlik is null and the slot is given a null clip.
        ResourceRequest request = Resources.LoadAsync(String, typeof(AudioClip));
        yield return request;
        AudioClip AudioPlik = request.asset as AudioClip;

        // The slot is chosen only after the load finishes, so overlapping requests take slots in
        // the order their loads complete, not the order they were made.
        if (a1 < 2)
        {
            a1++;
        }
        else
        {
            a1 = 0;
        }
        Audio1[a1].audio.clip = AudioPlik;
        Audio1[a1].audio.pitch = pichx;
        Audio1[a1].audio.volume = Volume;
        Audio1[a1].audio.Play();
        // Counts this load toward the periodic UnloadUnusedAssets in Licznik.
        Licznik++;
    }

    public void Audio2S(AudioClip a, float pichx, float Volum) 
    {

        if (a2 < 2)
        {
            a2++;
        }
        else
        {
            a2 = 0;
        }

        Audio2[a2].audio.volume = Volum;
        Audio2[a2].audio.clip = a;
        Audio2[a2].audio.pitch = pichx;
        Audio2[a2].audio.Play();

    }

    public void Audio2FromString(string String, float pichx, float Volume) // Kolekcja
    {
        StartCoroutine(Audio2FromStringE(String, pichx, Volume));

    }
    IEnumerator Audio2FromStringE(string String, float pichx, float Volume)  // Kolekcja
    {
        ResourceRequest request = Resources.LoadAsync(String, typeof(AudioClip));
        yield return request;
        AudioClip AudioPlik = request.asset as AudioClip;

        if (a2 < 2)
        {
            a2++;
        }
        else
        {
            a2 = 0;
        }
        Audio2[a2].audio.clip = AudioPlik;
        Audio2[a2].audio.pitch = pichx;
        Audio2[a2].audio.volume = Volume;
        Audio2[a2].audio.Play();
        Licznik++;
    }

    public void Audio2StringArrayRand(string[] StringArray, float pichx, float Volume) // Informacje
    {
        // Loads synchronously, prefixing Audio/ to a randomly picked name. Int Range excludes its
        // upper bound, so every entry can be picked. StringArray must not be empty, because
        // Range(0, 0) gives index 0, which is outside an empty array.
        AudioClip a = Resources.Load("Audio/" + StringArray[Random.Range(0, StringArray.Length)], typeof(AudioClip)) as AudioClip;

        if (a2 < 2)
        {
            a2++;
        }
        else
        {
            a2 = 0;
        }

        Audio2[a2].audio.clip = a;
        Audio2[a2].audio.pitch = pichx;
        Audio2[a2].audio.volume = Volume;
        Audio2[a2].audio.Play();
        Licznik++;
    }

    public void Audio3S(AudioClip a, float pichx, float Volum) // Hity
    {
        if (a3 < 2)
        {
            a3++;
        }
        else
        {
            a3 = 0;
        }

        Audio3[a3].audio.volume = Volum;
        Audio3[a3].audio.clip = a;
        Audio3[a3].audio.pitch = pichx;
        Audio3[a3].audio.Play();
    }

    public void Audio3FromString(string String, float pichx, float Volume) // Hit
    {
        StartCoroutine(Audio3FromStringE(String, pichx, Volume));

    }
    IEnumerator Audio3FromStringE(string String, float pichx, float Volume)  // Kolekcja
    {
        ResourceRequest request = Resources.LoadAsync(String, typeof(AudioClip));
        yield return request;
        AudioClip AudioPlik = request.asset as AudioClip;

        if (a3 < 2)
        {
            a3++;
        }
        else
        {
            a3 = 0;
        }
        Audio3[a3].audio.clip = AudioPlik;
        Audio3[a3].audio.pitch = pichx;
        Audio3[a3].audio.volume = Volume;
        Audio3[a3].audio.Play();
        Licznik++;
    }

    public void Audio4FromString(string String, float pichx, float Volume) // Hit
    {
        StartCoroutine(Audio4FromStringE(String, pichx, Volume));

    }
    IEnumerator Audio4FromStringE(string String, float pichx, float Volume)  // Kolekcja
    {
        ResourceRequest request = Resources.LoadAsync(String, typeof(AudioClip));
        yield return request;
        AudioClip AudioPlik = request.asset as AudioClip;

        if (a4 < 2)
        {
            a4++;
        }
        else
        {
            a4 = 0;
        }
        Audio4[a4].audio.clip = AudioPlik;
        Audio4[a4].audio.pitch = pichx;
        Audio4[a4].audio.volume = Volume;
        Audio4[a4].audio.Play();
        Licznik++;
    }

    /// <summary>
    /// Like Audio1S, this leaves the slot's volume as it was.
    /// </summary>
    public void Audio4S(AudioClip a, float pichx) 
    {

        if (a4 < 2)
        {
            a4++;
        }
        else
        {
            a4 = 0;
        }

        Audio4[a4].audio.clip = a;
        Audio4[a4].audio.pitch = pichx;
        Audio4[a4].audio.Play();

    }

    public void Audio4S_3D(AudioClip a, float pichx, Vector3 poz)
    {
        if (a4 < 2)
        {
            a4++;
        }
        else
        {
            a4 = 0;
        }
        // Moves the chosen Audio4 clone to poz so a positional source is heard from there. The
        // clone stays at poz for later Audio4 calls until it is moved again.
        Audio4[a4].transform.position = poz;
        Audio4[a4].audio.clip = a;
        Audio4[a4].audio.pitch = pichx;
        Audio4[a4].audio.Play();

    }

    public void AudioRandom(AudioClip clip1, AudioClip clip2, AudioClip clip3, int ktoreZrodlo, float Volum) // Niepoprawny z tym 3d
    {
        // Int Range excludes the upper bound, so Ktory is 0, 1 or 2 and picks clip1, clip2 or
        // clip3.
        int Ktory = UnityEngine.Random.Range(0, 3);
        // One random pitch is applied to whichever clip is chosen; for example, 0.9 plays slightly
        // lower and slower.
        float los = UnityEngine.Random.Range(0.832f, 1.111f);

        // ktoreZrodlo selects bank 1, 2 or 3. Any other value, including 4, plays nothing.
        if (ktoreZrodlo == 1)
        {
            if (Ktory == 0)
            {
                if (a1 < 2)
                {
                    a1++;
                }
                else
                {
                    a1 = 0;
                }
                Audio1[a1].audio.clip = clip1;
                Audio1[a1].audio.pitch = los;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }
            else if (Ktory == 1)
            {
                if (a1 < 2)
                {
                    a1++;
                }
                else
                {
                    a1 = 0;
                }
                Audio1[a1].audio.clip = clip2;
                Audio1[a1].audio.pitch = los;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }
            else if (Ktory == 2)
            {
                if (a1 < 2)
                {
                    a1++;
                }
                else
                {
                    a1 = 0;
                }
                Audio1[a1].audio.clip = clip3;
                Audio1[a1].audio.pitch = los;
                Audio1[a1].audio.volume = Volum;
                Audio1[a1].audio.Play();
            }

        }
        else if (ktoreZrodlo == 2)
        {
            if (Ktory == 0)
            {
                if (a2 < 2)
                {
                    a2++;
                }
                else
                {
                    a2 = 0;
                }
                Audio2[a2].audio.clip = clip1;
                Audio2[a2].audio.pitch = los;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
            else if (Ktory == 1)
            {
                if (a2 < 2)
                {
                    a2++;
                }
                else
                {
                    a2 = 0;
                }
                Audio2[a2].audio.clip = clip2;
                Audio2[a2].audio.pitch = los;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
            else if (Ktory == 2)
            {
                if (a2 < 2)
                {
                    a2++;
                }
                else
                {
                    a2 = 0;
                }
                Audio2[a2].audio.clip = clip3;
                Audio2[a2].audio.pitch = los;
                Audio2[a2].audio.volume = Volum;
                Audio2[a2].audio.Play();
            }
        }
        else if (ktoreZrodlo == 3)
        {
            if (Ktory == 0)
            {
                if (a3 < 2)
                {
                    a3++;
                }
                else
                {
                    a3 = 0;
                }
                Audio3[a3].audio.clip = clip1;
                Audio3[a3].audio.pitch = los;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
            else if (Ktory == 1)
            {
                if (a3 < 2)
                {
                    a3++;
                }
                else
                {
                    a3 = 0;
                }
                Audio3[a3].audio.clip = clip2;
                Audio3[a3].audio.pitch = los;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
            else if (Ktory == 2)
            {
                if (a3 < 2)
                {
                    a3++;
                }
                else
                {
                    a3 = 0;
                }
                Audio3[a3].audio.clip = clip3;
                Audio3[a3].audio.pitch = los;
                Audio3[a3].audio.volume = Volum;
                Audio3[a3].audio.Play();
            }
        }
      
    }
}
