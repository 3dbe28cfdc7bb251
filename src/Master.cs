/*
 * Runs one play session as a scene-wide singleton. It owns the time scale and pause state, picks
 * and additively loads terrain scenes, drives the boss-fight and level-advance sequence, and
 * counts distance, combos and play time. It also spawns power-ups and handles death, revive and
 * exit. Awake builds the scene-name tables and sets instance; StartSinlePlay spawns the player,
 * resets per-run fields, raises StartGry(true) and starts the power-up and timer coroutines, which
 * loop only while GameOn is true. Update counts distance and calls WczytajTeren for the next
 * piece; near a level's end BossFight switches loading to base pieces, and EndBossFight advances
 * TempLewelExp and redraws the scene lists. KoniecZycia leads either to Odrodzenie or to
 * WyjscieInterface, which clears GameOn and raises StartGry(false).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;
using PathologicalGames;

public class Master : MonoBehaviour 
{
	/// <summary>
	/// Awake sets Android and CenyWyzszye to true whatever the inspector holds; KoniecOdliczanie
	/// branches on Android, so the 2.5-second non-revive path runs only if something sets it false
	/// after Awake.
	/// </summary>
	public bool Android;
	public bool Windows;
	public GameObject WindowsObj;

    public bool CenyWyzszye;

    public GameObject IosMenagerObj;
    
    public GameObject AndroidObj;
    public Achiv AchivSkr;

    public bool Movie;

    /// <summary>
    /// When true, WczytajTeren skips the tutorial, easy and hard lists and cycles through
    /// LewelStringi instead, using Wylosowane as the index.
    /// </summary>
    public bool Testowanie;
    public string[] LewelStringi;

    public Transform CelKam;

    public bool Blood;

    public IntManager intManagerSkr;
    public GameObject DoSakowania;
    public AudioListener CamAudioListener;
    public TabliceInfo TabliceSkr;
    public Okna OknoSkr;
    /// <summary>
    /// Assigned in Awake, so code reading Master.instance before this object's Awake sees null; the
    /// class itself also reads its own fields through instance in several coroutines.
    /// </summary>
    public static Master instance;

    public Transform Player;
    public Kulka PlayerSkr;

    /// <summary>
    /// WczytajStartBazy and WczytajNowyOblZamek instantiate their castle prefab at this position.
    /// </summary>
    public Vector3 PozKoniec;
   
    /// <summary>
    /// Update requests the next terrain piece once the player's x passes PozSrodek.x - 700.
    /// </summary>
    public Vector3 PozSrodek;

    public int idLewel;
    /// <summary>
    /// Tereny and Plany0 are kept as parallel lists: UsunTeren removes index 0 from both, and
    /// UsunWszystkiTereny indexes Plany0 with Tereny's count, so Plany0 must hold at least as many
    /// entries.
    /// </summary>
    public List<GameObject> Tereny;
    public List<Transform> Plany0;

    public int PodajMonety ;
    public int RodzajZebr;
    public int Ilosc;
    public Transform PartikleSnow;
    
    public Transform[] Platki;
    public Transform[] Plamki;


    public Transform KoniecPlanu0;

    public float PozStartX;
    /// <summary>
    /// Grows by one for every 50 world units the player moves right (see Update); WyjscieInterface
    /// copies its integer part into PlayerManager.Distance.
    /// </summary>
    public float Dystans ;
    public UILabel DystLabel;



    public Camera Kamera2d;
    public Camera KameraGui;

    public Transform AnchorTopLeft;
    public Transform AnchorTopRight;
    public Transform AnchorTopCenter;
    public Transform AnchorCenter;
    public Transform AnchorRight;
    public Transform AnchorLeft;

    public GameObject PlayerObj;
    public GameObject Spamer;

    public GameObject SinglePlayer;


    /// <summary>
    /// Co3Sekundy sets this to half the whole distance (integer division) until it reaches 500,
    /// after which it stops changing.
    /// </summary>
    public float Przyspieszenie;


    public GameObject PoolP;

    /// <summary>
    /// x-velocity samples taken every 0.25 s by Co3Sekundy; OldVel keeps the previous sample and is
    /// shown in DystLabel.
    /// </summary>
    public float OldVel;
    public float NewVel;

    public UILabel VelLabel;

    /// <summary>
    /// Player speed magnitude, refreshed each FixedUpdate and used to choose SpeeDPlayer.
    /// </summary>
    public float Predkosc;

    public Transform Lawa;

    public Transform[] Plany;

    public List<Transform> Wrogowie;
    public List<Transform> Wozy;
    public List<Transform> WrogNaKoniu;

    public Niebo[] Nieba;

    public UISprite PrelTlen;

    public bool MamMagnez;
    public Color Brazowy;
    public float SizePlamka;
    public int KtoryLewel;

    /// <summary>
    /// Odrodzenie assigns these right before each bomb spawn, first 1 and 250, then 1 and 600.
    /// </summary>
    public float BSkala;
    public float BTime;

    public float PiczCoin = 0.8f;
    public Color PartDymKol = Color.white;
    public float PartSize = 40f;
    public float PartSpeed = 500f;
    public Color PartKol = Color.white;

    #region SloMo _Time

    /// <summary>
    /// True while the last value passed to SlowMo was below 1.
    /// </summary>
    public bool WSlowMo;

    public float SlowMoT;
    /// <summary>
    /// The single slow-motion tween; it is destroyed and removed before a new one starts and
    /// whenever the game pauses, so an unfinished tween cannot keep writing SlowMo.
    /// </summary>
    private GoTween _tweenSloMo;

    /// <summary>
    /// Writes go straight to Unity's global clock: Time.timeScale becomes the value and
    /// fixedDeltaTime is scaled with it. The Go tweens in SlowMotion reach this setter by property
    /// name.
    /// </summary>
    public float SlowMo
    {
        get
        {
            return SlowMoT;
        }
        set
        {
            if (!Pauza)
            {
                SlowMoT = value;
            }
            else if (Pauza)
            {

                // While paused only a full-speed value of 1 is stored as is; any other value is
                // stored as 0.0001, which keeps the stored value positive instead of zero.
                if (value == 1f)
                {
                    SlowMoT = value;
                }
                else
                {
                    SlowMoT = 0.0001f;
                }

            }

            if (value < 1)
            {

                WSlowMo = true;
            }
            else { WSlowMo = false; }

            Time.timeScale = value;
            // Scaling fixedDeltaTime with the time scale keeps 50 physics steps per scaled second;
            // for example a value of 0.3 gives a step of 0.006 s instead of 0.02 s.
            Time.fixedDeltaTime = value * 0.02f;

        }
    }

    #endregion

    #region Zmiana Koloru

    /// <summary>
    /// Sprites recoloured by CienKolor; Update also resets their world rotation to zero every
    /// frame.
    /// </summary>
    public List<tk2dSprite> CienObj;


    public Color CienKolorT;
    /// <summary>
    /// ZmieniamTlo tweens this property by its name string, so renaming it would stop the
    /// background colour tween from finding it.
    /// </summary>
    public Color CienKolor
    {
        get
        {
            return CienKolorT;
        }
        set
        {
            CienKolorT = value;

            // Only the RGB is taken from the new colour; alpha is forced to 0.7 on every sprite in
            // CienObj.
            Color CienTemp = new Color(CienKolorT.r, CienKolorT.g, CienKolorT.b, 0.7f);
            foreach (tk2dSprite TempCien in CienObj)
            {
                TempCien.color = CienTemp;
            }
        }


    }



    /// <summary>
    /// Background colour tween from ZmieniamTlo; destroyed before each new one so two colour tweens
    /// never run at once.
    /// </summary>
    private GoTween myTween;
    #endregion

   //StartGameObjects
    public  bool  GameOn ;
    #region Tutorial DialogiArtystyczne

    /// <summary>
    /// Holds whichever window the last pause created; unpausing destroys it if it exists.
    /// </summary>
    public GameObject PauzaWindow;
    public bool showTutorial;

    /// <summary>
    /// When true, pausing creates no window and does not pause audio, but it still hides the pause
    /// button and slows time.
    /// </summary>
    public bool PauzaBezOkna;
    public bool PauzaT;

    /// <summary>
    /// Setting true stops any slow-motion tween, shakes the camera, hides the pause button,
    /// optionally opens the tutorial or pause window and slows time to 0.0001; setting false
    /// reverses this. PauzaT is written first so the SlowMo setter already sees the new state.
    /// </summary>
    public bool Pauza
    {
        get
        {
            return PauzaT;
        }

        set
        {
            PauzaT = value;
            if (PauzaT)
            {
				// Without this, a running slow-motion tween would keep driving SlowMo and could
				// lift the game out of its paused time scale.
				if(_tweenSloMo!=null){
					_tweenSloMo.destroy();
					Go.removeTween(_tweenSloMo);
					_tweenSloMo=null;
				}
                    Camera_T.instance.Shake(0.1f, 0);
                    intManagerSkr.ButtonPauza.gameObject.SetActive(false);
                   
                    // The tutorial window appears on the first pause after PokazTutorial sets
                    // showTutorial; this branch leaves audio running.
                    if (showTutorial && !PauzaBezOkna)
                    {
                        GameObject prefabAsObject = Resources.Load("Prefab/TutWindow", typeof(GameObject)) as GameObject;
                        // Cleared at once so only this one pause shows the tutorial; later pauses
                        // take the ordinary pause-window branch.
                        showTutorial = false;
                        PauzaWindow = (GameObject)Instantiate(prefabAsObject);
                        // Parenting to AnchorCenter and then forcing unit scale and zero local
                        // position centres the window on that anchor regardless of the prefab's
                        // own transform.
                        PauzaWindow.transform.parent = AnchorCenter.transform;
                        PauzaWindow.transform.localScale = new Vector3(1, 1, 1);
                        PauzaWindow.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    else if (!showTutorial && !PauzaBezOkna)
                    {
                        // Only the ordinary pause window pauses the audio listener; unpausing
                        // always resumes it.
                        AudioListener.pause = true;
                        GameObject prefabAsObject = Resources.Load("Prefab/PauzaWindow", typeof(GameObject)) as GameObject;
                        PauzaWindow = (GameObject)Instantiate(prefabAsObject);
                        PauzaWindow.transform.parent = AnchorCenter.transform;
                        PauzaWindow.transform.localScale = new Vector3(1, 1, 1);
                        PauzaWindow.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    // Because PauzaT is already true, the SlowMo setter stores 0.0001 and sets
                    // Time.timeScale to that value.
                    SlowMo = 0.0001f;
                // Unused assets are unloaded and a garbage collection is forced while the game is
                // paused.
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
            if (!PauzaT)
            {
				if(PauzaWindow != null)
				Destroy(PauzaWindow);

                // The pause button comes back only when the interface is on page 7, the same page
                // on which play time is counted.
                if (intManagerSkr.Podstrona == 7)  intManagerSkr.ButtonPauza.gameObject.SetActive(true);
                  

                AudioListener.pause = false;
                // PauzaT is already false here, so the setter stores 1 unchanged and restores
                // normal time and physics step.
                SlowMo = 1f;
                

            }
        }
    }
    #endregion

    #region Generator Leweli
    /// <summary>
    /// Generator Terenu;
    /// </summary>
    public int IloscLeweli = 9;

    /// <summary>
    /// Used only for levels 10 and above in KtorySwiat, both as divisor and as modulus.
    /// </summary>
    public int IloscSwiatow = 3;
    public int IloscTerenow = 4;
    /// <summary>
    /// Index into LewelStringi in test mode; ResetowanieGry sets it to 1, so with four entries the
    /// loads run through indices 2, 3, 0, 1, 2 and so on.
    /// </summary>
    public int Wylosowane = 1;

    /// <summary>
    /// World of TempLewelExp as found by the last LosujZestawLatwy or LosujZestawTrudny call; it
    /// picks which world's lists get drawn.
    /// </summary>
    public int WorldUnlock;
    /// <summary>
    /// Scene names drawn for the current level; WczytajTeren loads them in order, first the easy
    /// list, then the hard list in a loop.
    /// </summary>
    public List<string> WylosowaneLatwe;
    public List<string> WylosowaneTrudne;
    
    /// <summary>
    /// Levels 1-9 map in groups of three to worlds 0, 1 and 2; zero or negative levels fall through
    /// to 0. From 10 on the world cycles every three levels.
    /// </summary>
    public int KtorySwiat(int ktoryLewel)
    {

        int TempSwiat = 0;

        if (ktoryLewel == 1)
        {
            TempSwiat = 0;
        }
        else if (ktoryLewel == 2)
        {
            TempSwiat = 0;
        }
        else if (ktoryLewel == 3)
        {
            TempSwiat = 0;

        }
        else if (ktoryLewel == 4)
        {
            TempSwiat = 1;
        }
        else if (ktoryLewel == 5)
        {
            TempSwiat = 1;
        }
        else if (ktoryLewel == 6)
        {
            TempSwiat = 1;

        }
        else if (ktoryLewel == 7)
        {
            TempSwiat = 2;
        }
        else if (ktoryLewel == 8)
        {
            TempSwiat = 2;
        }
        else if (ktoryLewel == 9)
        {
            TempSwiat = 2;
        }
        else if (ktoryLewel >= 10)
        {
            // Float division before the modulus: level 10 gives 9/3 = 3, 3 % 3 = 0, world 0; level
            // 12 gives 3.67 % 3 = 0.67, cast to 0; level 13 gives 4 % 3 = 1. So levels 10-12 are
            // world 0, 13-15 world 1, 16-18 world 2, and 19 starts over at 0.
            float TempLewel = ktoryLewel;
            TempSwiat = (int)(((TempLewel - 1) / IloscSwiatow) % IloscSwiatow);
        }

        return TempSwiat;
    }



    /// <summary>
    /// Returns a castle prefab name from ZamkiNazwy, cycling every IloscLeweli levels; only the
    /// level argument decides the result.
    /// </summary>
    public string KtoryZamek(int ktoryLewel, int korySwiat)
    {
        string ZamekTemp = string.Empty;
        int ktoryIDZamku;
            // Level 1 gives index 0 and level 10 gives (9 % 9) = 0 again. The level must be at
            // least 1, since C# keeps the sign of the remainder and level 0 would give index -1.
            // ZamkiNazwy must hold at least IloscLeweli names.
            ktoryIDZamku = (ktoryLewel - 1) % IloscLeweli;

        ZamekTemp = ZamkiNazwy[ktoryIDZamku];

        return ZamekTemp;

    }


    /// <summary>
    /// Resources paths of boss prefabs, filled by NazyBosow when Awake builds the name tables.
    /// </summary>
    public string[] Bossy;
    public string[] MiniBossy;

    private void NazyBosow()
    {
        Bossy = new string[3]
        {
            "Prefab/WozBoss",
            "Prefab/WozBoss2",
            "Prefab/WozBoss3"
        };
       

        MiniBossy = new string[1]
        {"Prefab/KonRyc_B"
        };
    }

    #region Zamki Nazwy

    public string[] World0_Zamek;
    public string[] World1_Zamek;
    public string[] World2_Zamek;

    /// <summary>
    /// World 0, 1 and 2 castle names concatenated in that order, so KtoryZamek's index runs across
    /// worlds; with three names per world, level 4 lands on the first world 1 castle.
    /// </summary>
    public List<string> ZamkiNazwy;

    /// <summary>
    /// Reads the three inspector arrays, so each must be assigned before Awake runs; a null array
    /// would throw here.
    /// </summary>
    private void NazwyZamkow()
    {
        ZamkiNazwy = new List<string>();
        for (int x = 0; x < World0_Zamek.Length; x++)
        {
            ZamkiNazwy.Add(World0_Zamek[x]);
        }
        for (int x = 0; x < World1_Zamek.Length; x++)
        {
            ZamkiNazwy.Add(World1_Zamek[x]);
        }
        for (int x = 0; x < World2_Zamek.Length; x++)
        {
            ZamkiNazwy.Add(World2_Zamek[x]);
        }
    }
    #endregion

    #region Trasy BazaLoop

    public string[] World0_BazaLoop;
    public string[] World1_BazaLoop;
    public string[] World2_BazaLoop;

    /// <summary>
    /// Base-loop scene arrays indexed by world number; built at the end of NazwaLeweli_Trudne from
    /// the inspector arrays.
    /// </summary>
    public List<string[]> World_BazaLoopLista;
    #endregion


    #region Trasy Latwe
    /// <summary>
    /// Highest set index the easy draw for world 0 may use; LosujZestawLatwy sets it from the
    /// level, and the draw picks sets 0 through this value.
    /// </summary>
    public int Unlock_World_0_Latwe_Zestaw;
    private string[] World_0_Latwe_Zestaw_0;
    private string[] World_0_Latwe_Zestaw_1;
    private string[] World_0_Latwe_Zestaw_2;

    /// <summary>
    /// Three sets for world 0: set 0 has five scene names, sets 1 and 2 have three each; the same
    /// shape repeats for the other worlds and for the hard lists.
    /// </summary>
    private List<string[]> World_0_Latwe;




    public int Unlock_World_0_Trunde_Zestaw;
    private string[] World_0_Trudne_Zestaw_0;
    private string[] World_0_Trudne_Zestaw_1;
    private string[] World_0_Trudne_Zestaw_2;

    private List<string[]> World_0_Trudne;
    /// <summary>
    /// Awake replaces this with the three names built in Nazwy_Spadki, so the inspector value does
    /// not survive.
    /// </summary>
    public string[] World_0_Spadki;
    public int Unlock_World_0_Boss_Zestaw;
    public string[] World_0_Boss_Zestaw_0;
    public string[] World_0_Boss_Zestaw_1;
    public string[] World_0_Boss_Zestaw_2;

    //**************************************************Swiat 2


    public int Unlock_World_1_Latwe_Zestaw;
    private string[] World_1_Latwe_Zestaw_0;
    private string[] World_1_Latwe_Zestaw_1;
    private string[] World_1_Latwe_Zestaw_2;

    private List<string[]> World_1_Latwe;




    public int Unlock_World_1_Trunde_Zestaw;
    private string[] World_1_Trudne_Zestaw_0;
    private string[] World_1_Trudne_Zestaw_1;
    private string[] World_1_Trudne_Zestaw_2;

    private List<string[]> World_1_Trudne;
    public string[] World_1_Spadki;
    public int Unlock_World_1_Boss_Zestaw;
    public string[] World_1_Boss_Zestaw_0;
    public string[] World_1_Boss_Zestaw_1;
    public string[] World_1_Boss_Zestaw_2;



    //**************************************************Swiat 3


    public int Unlock_World_2_Latwe_Zestaw;
    private string[] World_2_Latwe_Zestaw_0;
    private string[] World_2_Latwe_Zestaw_1;
    private string[] World_2_Latwe_Zestaw_2;

    private List<string[]> World_2_Latwe;




    public int Unlock_World_2_Trunde_Zestaw;
    private string[] World_2_Trudne_Zestaw_0;
    private string[] World_2_Trudne_Zestaw_1;
    private string[] World_2_Trudne_Zestaw_2;

    private List<string[]> World_2_Trudne;
    public string[] World_2_Spadki;
    public int Unlock_World_2_Boss_Zestaw;
    public string[] World_2_Boss_Zestaw_0;
    public string[] World_2_Boss_Zestaw_1;
    public string[] World_2_Boss_Zestaw_2;
    #endregion


    public int IloscZestawow = 3;
    /// <summary>
    /// Number of easy scenes drawn per LosujZestawLatwy call, which is also the number of easy
    /// pieces WczytajTeren loads before it moves on to hard ones.
    /// </summary>
    private int IloscLatwych = 5;

    /// <summary>
    /// Number of hard scenes drawn per LosujZestawTrudny call; WczytajTeren loops over this many
    /// before drawing again.
    /// </summary>
    public int IloscTrudnych = 4;

    /// <summary>
    /// Scene names loaded one per terrain request until the tutorial is done.
    /// </summary>
    public string[] TutorialLewel;

    /// <summary>
    /// When false, WczytajTeren loads tutorial scenes instead of drawn ones; it becomes true after
    /// the last tutorial scene or in ResetowanieGry once DataCR records the tutorial as done, and
    /// nothing here sets it back to false.
    /// </summary>
    private bool BylLewelTutorial;


    /// <summary>
    /// Next tutorial scene index; ResetowanieGry leaves it as is, so the tutorial sequence
    /// continues from where it stopped.
    /// </summary>
    public int Tutor_L_id;

    /// <summary>
    /// Builds the boss and castle tables as well as the tutorial and easy lists, so it must run
    /// before any LosujZestawLatwy call; Awake calls it first for that reason.
    /// </summary>
    private  void NazwyLeweli_Latwe()
    {
        NazyBosow();
        NazwyZamkow();

        // Four entries alternating between two scenes, so the tutorial takes four terrain
        // requests.
        TutorialLewel = new string[4]
        {
            "W0_T_0",
            "W0_T_1",
            "W0_T_0",
            "W0_T_1"
        };

        #region Swiat 0

        // The draws rely on set 0 having five names: even with only set 0 unlocked there are more
        // candidates than the four recent picks the retry loop avoids.
        World_0_Latwe_Zestaw_0 = new string[5]
        {

        "W0_L_Z0_L0",
            "W0_L_Z0_L1",
            "W0_L_Z0_L2",
            "W0_L_Z0_L3",
            "W0_L_Z0_L4"

        };

        World_0_Latwe_Zestaw_1 = new string[3]
        {

        "W0_L_Z1_L0",
        "W0_L_Z1_L1",
        "W0_L_Z1_L2"

        };
        World_0_Latwe_Zestaw_2 = new string[3]
        {

        "W0_L_Z2_L0",
          "W0_L_Z2_L1",
            "W0_L_Z2_L2"

        };

        World_0_Latwe = new List<string[]>();
        World_0_Latwe.Add(World_0_Latwe_Zestaw_0);
        World_0_Latwe.Add(World_0_Latwe_Zestaw_1);
        World_0_Latwe.Add(World_0_Latwe_Zestaw_2);

        #endregion


        #region Swiat 1
        World_1_Latwe_Zestaw_0 = new string[5]
        {

        "W1_L_Z0_L0",
            "W1_L_Z0_L1",
            "W1_L_Z0_L2",
            "W1_L_Z0_L3",
            "W1_L_Z0_L4"

        };

        World_1_Latwe_Zestaw_1 = new string[3]
        {

        "W1_L_Z1_L0",
        "W1_L_Z1_L1",
        "W1_L_Z1_L2"

        };
        World_1_Latwe_Zestaw_2 = new string[3]
        {

        "W1_L_Z2_L0",
          "W1_L_Z2_L1",
            "W1_L_Z2_L2"

        };

        World_1_Latwe = new List<string[]>();
        World_1_Latwe.Add(World_1_Latwe_Zestaw_0);
        World_1_Latwe.Add(World_1_Latwe_Zestaw_1);
        World_1_Latwe.Add(World_1_Latwe_Zestaw_2);
        #endregion

        #region Swiat 2
        World_2_Latwe_Zestaw_0 = new string[5]
        {

        "W2_L_Z0_L0",
            "W2_L_Z0_L1",
            "W2_L_Z0_L2",
            "W2_L_Z0_L3",
            "W2_L_Z0_L4"

        };

        World_2_Latwe_Zestaw_1 = new string[3]
        {

        "W2_L_Z1_L0",
        "W2_L_Z1_L1",
        "W2_L_Z1_L2"

        };
        World_2_Latwe_Zestaw_2 = new string[3]
        {

        "W2_L_Z2_L0",
          "W2_L_Z2_L1",
            "W2_L_Z2_L2"

        };

        World_2_Latwe = new List<string[]>();
        World_2_Latwe.Add(World_2_Latwe_Zestaw_0);
        World_2_Latwe.Add(World_2_Latwe_Zestaw_1);
        World_2_Latwe.Add(World_2_Latwe_Zestaw_2);
        #endregion

    }

    /// <summary>
    /// Builds the three worlds' hard lists and then the per-world base-loop list.
    /// </summary>
    private void NazwaLeweli_Trudne()
    {
        #region Swiat 0
        World_0_Trudne_Zestaw_0 = new string[5]
        {

        "W0_T_Z0_L0",
            "W0_T_Z0_L1",
            "W0_T_Z0_L2",
            "W0_T_Z0_L3",
            "W0_T_Z0_L4"

        };

        World_0_Trudne_Zestaw_1 = new string[3]
        {

        "W0_T_Z1_L0",
        "W0_T_Z1_L1",
        "W0_T_Z1_L2"

        };
        World_0_Trudne_Zestaw_2 = new string[3]
        {

        "W0_T_Z2_L0",
          "W0_T_Z2_L1",
            "W0_T_Z2_L2"

        };

        World_0_Trudne = new  List<string[]>();
        World_0_Trudne.Add(World_0_Trudne_Zestaw_0);
        World_0_Trudne.Add(World_0_Trudne_Zestaw_1);
        World_0_Trudne.Add(World_0_Trudne_Zestaw_2);

        #endregion


        #region Swiat 1
        World_1_Trudne_Zestaw_0 = new string[5]
        {

        "W1_T_Z0_L0",
            "W1_T_Z0_L1",
            "W1_T_Z0_L2",
            "W1_T_Z0_L3",
            "W1_T_Z0_L4"

        };

        World_1_Trudne_Zestaw_1 = new string[3]
        {

        "W1_T_Z1_L0",
        "W1_T_Z1_L1",
        "W1_T_Z1_L2"

        };
        World_1_Trudne_Zestaw_2 = new string[3]
        {

        "W1_T_Z2_L0",
          "W1_T_Z2_L1",
            "W1_T_Z2_L2"

        };

        World_1_Trudne = new List<string[]>();
        World_1_Trudne.Add(World_1_Trudne_Zestaw_0);
        World_1_Trudne.Add(World_1_Trudne_Zestaw_1);
        World_1_Trudne.Add(World_1_Trudne_Zestaw_2);
        #endregion

        #region Swiat 2
        World_2_Trudne_Zestaw_0 = new string[5]
        {

        "W2_T_Z0_L0",
            "W2_T_Z0_L1",
            "W2_T_Z0_L2",
            "W2_T_Z0_L3",
            "W2_T_Z0_L4"

        };

        World_2_Trudne_Zestaw_1 = new string[3]
        {

        "W2_T_Z1_L0",
        "W2_T_Z1_L1",
        "W2_T_Z1_L2"

        };
        World_2_Trudne_Zestaw_2 = new string[3]
        {

        "W2_T_Z2_L0",
          "W2_T_Z2_L1",
            "W2_T_Z2_L2"

        };

        World_2_Trudne = new List<string[]>();
        World_2_Trudne.Add(World_2_Trudne_Zestaw_0);
        World_2_Trudne.Add(World_2_Trudne_Zestaw_1);
        World_2_Trudne.Add(World_2_Trudne_Zestaw_2);
        #endregion

        // Index 0, 1 and 2 match KtorySwiat's world numbers, which WczytajTeren uses to index this
        // list.
        World_BazaLoopLista = new List<string[]>();
        World_BazaLoopLista.Add(World0_BazaLoop);
        World_BazaLoopLista.Add(World1_BazaLoop);
        World_BazaLoopLista.Add(World2_BazaLoop);
    }

    /// <summary>
    /// Replaces World_0_Spadki with three fixed scene names.
    /// </summary>
    private void Nazwy_Spadki()
    {
       World_0_Spadki  = new string[3]
        {
        "W0_S0",
        "W0_S1",
        "W0_S2",
        };
    }

    private void Nazwa_BossLoop()
    {
        World_0_Boss_Zestaw_0 = new string[4]
        {
            "W0_B_Z0_L0",
        "W0_B_Z0_L1",
        "W0_B_Z0_L2",
        "W0_B_Z0_L3"
        };

        World_0_Boss_Zestaw_1 = new string[4]
        {
            "W0_B_Z1_L0",
        "W0_B_Z1_L1",
        "W0_B_Z1_L2",
            "W0_B_Z1_L3"
        };

        World_0_Boss_Zestaw_2 = new string[4]
        {
            "W0_B_Z2_L0",
        "W0_B_Z2_L1",
       "W0_B_Z2_L2",
         "W0_B_Z2_L3"
        };
    }

    /// <summary>
    /// Chooses the world from TempLewelExp, unlocks sets by how far into that world the level is,
    /// then refills WylosowaneLatwe with IloscLatwych random scene names, none equal to any of the
    /// previous four picks.
    /// </summary>
    private void LosujZestawLatwy()
    {

        // In Awake TempLewelExp is still its inspector value (0 by default), which maps to world 0
        // and matches no unlock case, so the world 0 unlock keeps its current value.
        WorldUnlock = KtorySwiat(TempLewelExp);

        #region Swiat0
        if (WorldUnlock == 0)
        {

            // First level of a world unlocks set 0 only, the second adds set 1, the third adds set
            // 2; from level 10 on every world's branch hits its >= case, so all three sets are in
            // play.
            if (TempLewelExp == 1) Unlock_World_0_Latwe_Zestaw = 0;
            else if (TempLewelExp == 2) Unlock_World_0_Latwe_Zestaw = 1;
            else if (TempLewelExp >= 3) Unlock_World_0_Latwe_Zestaw = 2;
        }
        #endregion

        #region Swiat1
        if (WorldUnlock == 1)
        {

            if (TempLewelExp == 4) Unlock_World_1_Latwe_Zestaw = 0;
            else if (TempLewelExp == 5) Unlock_World_1_Latwe_Zestaw = 1;
            else if (TempLewelExp >= 6) Unlock_World_1_Latwe_Zestaw = 2;

        }
        #endregion

        #region Swiat2
        if (WorldUnlock == 2)
        {
            if (TempLewelExp == 7) Unlock_World_2_Latwe_Zestaw = 0;
            else if (TempLewelExp == 8) Unlock_World_2_Latwe_Zestaw = 1;
            else if (TempLewelExp >= 9) Unlock_World_2_Latwe_Zestaw = 2;
        }

        #endregion

        // Clears the list object currently held and then replaces it with a new empty one; the
        // draw below fills the new list.
        WylosowaneLatwe.Clear();
        WylosowaneLatwe = new List<string>();


        string TempLevelLosowane = string.Empty;

        #region Losuj Leweling Dla Swiatow
        #region Swiat 1

        if (WorldUnlock == 0)
        {
            // With only set 0 unlocked, five picks that each avoid the previous four must all
            // differ, so the result is a random order of set 0's five scenes.
            for (int x = 0; x < IloscLatwych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    // The integer Random.Range excludes its maximum, hence the + 1 to make the
                    // unlocked set itself selectable; an unlock of 2 yields 0, 1 or 2.
                    RodzajeZestawow_A = Random.Range(0, Unlock_World_0_Latwe_Zestaw + 1);


                    IlezestawowB = World_0_Latwe[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_0_Latwe[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                // && binds tighter than ||, so each line is one test: enough earlier picks exist
                // and the one that far back equals the candidate. A match re-draws both set and
                // name.
                while (
                    (WylosowaneLatwe.Count >= 1) && (WylosowaneLatwe[WylosowaneLatwe.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 2) && (WylosowaneLatwe[WylosowaneLatwe.Count - 2] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 3) && (WylosowaneLatwe[WylosowaneLatwe.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 4) && (WylosowaneLatwe[WylosowaneLatwe.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneLatwe.Add(TempLevelLosowane);
            }
        }
        #endregion

        #region Swiat 2
        else if (WorldUnlock == 1)
        {
            for (int x = 0; x < IloscLatwych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    RodzajeZestawow_A = Random.Range(0, Unlock_World_1_Latwe_Zestaw + 1);


                    IlezestawowB = World_1_Latwe[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_1_Latwe[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                while (
                    (WylosowaneLatwe.Count >= 1) && (WylosowaneLatwe[WylosowaneLatwe.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 2) && (WylosowaneLatwe[WylosowaneLatwe.Count - 2] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 3) && (WylosowaneLatwe[WylosowaneLatwe.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 4) && (WylosowaneLatwe[WylosowaneLatwe.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneLatwe.Add(TempLevelLosowane);
            }

        }
        #endregion

        #region Swiat 3
        else if (WorldUnlock == 2)
        {
            for (int x = 0; x < IloscLatwych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    RodzajeZestawow_A = Random.Range(0, Unlock_World_2_Latwe_Zestaw + 1);


                    IlezestawowB = World_2_Latwe[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_2_Latwe[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                while (
                    (WylosowaneLatwe.Count >= 1) && (WylosowaneLatwe[WylosowaneLatwe.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 2) && (WylosowaneLatwe[WylosowaneLatwe.Count - 2] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 3) && (WylosowaneLatwe[WylosowaneLatwe.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneLatwe.Count >= 4) && (WylosowaneLatwe[WylosowaneLatwe.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneLatwe.Add(TempLevelLosowane);
            }

        }
        #endregion


        #endregion
    }

    /// <summary>
    /// Same procedure as LosujZestawLatwy for the hard lists, with IloscTrudnych picks into
    /// WylosowaneTrudne.
    /// </summary>
    private void LosujZestawTrudny()
    {
        WorldUnlock = KtorySwiat(TempLewelExp);

        #region Swiat0
        if (WorldUnlock == 0)
        {

            if (TempLewelExp == 1) Unlock_World_0_Trunde_Zestaw = 0;
            else if (TempLewelExp == 2) Unlock_World_0_Trunde_Zestaw = 1;
            else if (TempLewelExp >= 3) Unlock_World_0_Trunde_Zestaw = 2;
        }
        #endregion

        #region Swiat1
        if (WorldUnlock == 1)
        {
            if (TempLewelExp == 4) Unlock_World_1_Trunde_Zestaw = 0;
            else if (TempLewelExp == 5) Unlock_World_1_Trunde_Zestaw = 1;
            else if (TempLewelExp >= 6) Unlock_World_1_Trunde_Zestaw = 2;
        }
        #endregion

        #region Swiat2
        if (WorldUnlock == 2)
        {
            if (TempLewelExp == 7) Unlock_World_2_Trunde_Zestaw = 0;
            else if (TempLewelExp == 8) Unlock_World_2_Trunde_Zestaw = 1;
            else if (TempLewelExp >= 9) Unlock_World_2_Trunde_Zestaw = 2;
        }

        #endregion

        WylosowaneTrudne.Clear();
        WylosowaneTrudne = new List<string>();


        string TempLevelLosowane = string.Empty;

        // Recomputes the same world as at the top; TempLewelExp has not changed in between.
        WorldUnlock = KtorySwiat(TempLewelExp);

       

        #region Losuj Leweling Dla Swiatow
        #region Swiat 1

        if (WorldUnlock == 0)
        {
            // With the default of four picks and only set 0 unlocked, the picks are four different
            // names out of set 0's five.
            for (int x = 0; x < IloscTrudnych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    RodzajeZestawow_A = Random.Range(0, Unlock_World_0_Trunde_Zestaw + 1);


                    IlezestawowB = World_0_Trudne[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_0_Trudne[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                while (
                    (WylosowaneTrudne.Count >= 1) && (WylosowaneTrudne[WylosowaneTrudne.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 2) && (WylosowaneTrudne[WylosowaneTrudne.Count - 2] == TempLevelLosowane) ||
                     (WylosowaneTrudne.Count >= 3) && (WylosowaneTrudne[WylosowaneTrudne.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 4) && (WylosowaneTrudne[WylosowaneTrudne.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneTrudne.Add(TempLevelLosowane);
            }
        }
        #endregion

        #region Swiat 2
        else if (WorldUnlock == 1)
        {
            for (int x = 0; x < IloscTrudnych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    RodzajeZestawow_A = Random.Range(0, Unlock_World_1_Trunde_Zestaw + 1);


                    IlezestawowB = World_1_Trudne[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_1_Trudne[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                while (
                    (WylosowaneTrudne.Count >= 1) && (WylosowaneTrudne[WylosowaneTrudne.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 2) && (WylosowaneTrudne[WylosowaneTrudne.Count - 2] == TempLevelLosowane) ||
                     (WylosowaneTrudne.Count >= 3) && (WylosowaneTrudne[WylosowaneTrudne.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 4) && (WylosowaneTrudne[WylosowaneTrudne.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneTrudne.Add(TempLevelLosowane);
            }

        }
        #endregion

        #region Swiat 3
        else if (WorldUnlock == 2)
        {
            for (int x = 0; x < IloscTrudnych; x++)
            {
                int RodzajeZestawow_A = 0;
                int IlezestawowB = 0;

                do
                {


                    RodzajeZestawow_A = Random.Range(0, Unlock_World_2_Trunde_Zestaw + 1);


                    IlezestawowB = World_2_Trudne[RodzajeZestawow_A].Length;
                    TempLevelLosowane = World_2_Trudne[RodzajeZestawow_A][Random.Range(0, IlezestawowB)];
                }
                while (
                    (WylosowaneTrudne.Count >= 1) && (WylosowaneTrudne[WylosowaneTrudne.Count - 1] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 2) && (WylosowaneTrudne[WylosowaneTrudne.Count - 2] == TempLevelLosowane) ||
                     (WylosowaneTrudne.Count >= 3) && (WylosowaneTrudne[WylosowaneTrudne.Count - 3] == TempLevelLosowane) ||
                    (WylosowaneTrudne.Count >= 4) && (WylosowaneTrudne[WylosowaneTrudne.Count - 4] == TempLevelLosowane)
                    );

                WylosowaneTrudne.Add(TempLevelLosowane);
            }

        }


        #endregion


    }



    #endregion


    #endregion




    #region kombo
    /// <summary>
    /// Position of the last destruction hit recorded by ZliczanieDestuction.
    /// </summary>
    public Vector3 PozSuperJump;
    private GoTween TweenKombKill;
    /// <summary>
    /// Hits counted toward IleDoOgnia; reaching it turns the boost on and raises the target.
    /// </summary>
    public int IleMamDoOgnia;
    public Transform ObjKomboKill;
    public UILabel IleMamDoOgniaLabel;
    public UILabel KomboLabel;
    public int ileKombo;
    public bool JestKombo;
    public int ileKomboD;
    public bool JestKomboD;
    public Transform BonusDestrNapis;
    public Transform BonusRevanNapis;
    public UILabel DestrNumberLebel;

    /// <summary>
    /// CzasK is the kill-combo window in 0.1-second ticks; each hit resets it to 10, so about one
    /// scaled second between hits keeps the combo alive.
    /// </summary>
    public int Czas = 10;
    public int CzasK = 10;

    /// <summary>
    /// The first hit opens a combo and starts its countdown coroutine; later hits in the window
    /// restart the countdown and show the counter. Every hit also counts toward the boost.
    /// </summary>
    public void ZliczanieKombo(Vector3 Poz)
    {
        if (!JestKombo)
        {
            JestKombo = true;
            CzasK = 10;
            ileKombo++;
           

            // JestKombo guards this, so only one countdown coroutine runs per combo.
            StartCoroutine(ZliacznieKombo());
        }
        else
        {
            CzasK = 10;
            ileKombo++;
          

            // The popup therefore first shows on the second hit, with ileKombo at 2.
            PokazKombo(Poz);
        }

        IleMamDoOgnia++;
        // The boost fires after 100 hits (IleDoOgnia starts at 100), then after 110 more, then 120
        // more, as the target grows by 10 each time.
        if (IleMamDoOgnia >= IleDoOgnia)
        {
            IleMamDoOgnia = 0;
            IleDoOgnia += 10;
            MamOgien();
        }
    }
    #endregion

    #region Destrucktion

    /// <summary>
    /// Destruction-combo window in 0.1-second ticks; each hit sets it to 50, about five scaled
    /// seconds.
    /// </summary>
    public int CzasD = 10;
    public int IloscZamrozonych;
    public int IleStatkow;
    public int IleMegaBossow;
    public int IlePrefectJump;
    public float IleGram;

    public int ileOwiec;
    public int IleMegaBosPokNajlMiecz;
    public int IleDomRozLatajacym;

    /// <summary>
    /// KoniecOdliczanie's countdown stops early when this becomes true, and a revive follows.
    /// </summary>
    public bool OdrodzilSie; //Nie chce znać wyniku, odrodziłem sie

    /// <summary>
    /// The revive button is offered only while this is 0, so once per run.
    /// </summary>
    public int IleByloOdzyw;

    /// <summary>
    /// Counts destruction hits in a five-second window: the third hit shows one banner, the fifth
    /// shows the other and resets the count. The window stays open, so hits 6 to 10 count again
    /// from 1 and repeat the pattern.
    /// </summary>
    public void ZliczanieDestuction(Vector3 Poz)
    {
        PozSuperJump = Poz;
        if (!JestKomboD)
        {
            JestKomboD = true;
            CzasD = 50;
            ileKomboD++;

            StartCoroutine(ZliacznieDestr());
        }
        else
        {
            CzasD = 50;
            ileKomboD++;

            // The first hit never reaches this branch; counts of 3 and 5 are reached only by later
            // hits within the window.
            if (ileKomboD == 3)
            {
                PokazKomboD();
            }
            if (ileKomboD >= 5)
            {
                PokazKomboR();
            }
        }

    }
    /// <summary>
    /// Plays a sound, writes the hit count and re-shows the banner.
    /// </summary>
    private void PokazKomboD()
    {
        AudioManager.instance.Audio4FromString("Struna", 1, 1);
        DestrNumberLebel.text = ileKomboD.ToString();
        // Turning the banner off and on makes Unity raise its enable event again even if it was
        // already showing.
        if (BonusDestrNapis.gameObject.activeSelf)
        {
            BonusDestrNapis.gameObject.SetActive(false);
        }
        BonusDestrNapis.gameObject.SetActive(true);

    }
    /// <summary>
    /// Resetting ileKomboD here is what lets the three-hit banner show again in the same window.
    /// </summary>
    private void PokazKomboR()
    {
        AudioManager.instance.Audio4FromString("Struna", 1.2f, 1);

        DestrNumberLebel.text = ileKomboD.ToString();
        if (BonusRevanNapis.gameObject.activeSelf)
        {
            BonusRevanNapis.gameObject.SetActive(false);
        }
        BonusRevanNapis.gameObject.SetActive(true);
        ileKomboD = 0;

    }
    #endregion

    /// <summary>
    /// Shows the combo counter and boost progress such as "37/100", snaps the object to scale 40
    /// and punches it to 50 over one second, then hides it.
    /// </summary>
    private void PokazKombo(Vector3 Poz)
    {
        IleMamDoOgniaLabel.text = IleMamDoOgnia.ToString() + "/" + IleDoOgnia;
        ObjKomboKill.gameObject.SetActive(true);

        ObjKomboKill.localScale = new Vector3(40, 40, 40);
        KomboLabel.text = ileKombo.ToString();


        // Destroys the previous punch so rapid hits restart the animation instead of stacking
        // tweens.
        if (TweenKombKill != null)
            TweenKombKill.destroy();
       
        // The default ease is shared by all Go tweens, which is why each method that tweens sets
        // it right before its own Go.to call.
        Go.defaultEaseType = GoEaseType.ElasticPunch;
			TweenKombKill = Go.to(ObjKomboKill, 1, new GoTweenConfig().scale(new Vector3(50, 50, 50)).onComplete(c=>{NaKoniecKomb();}));
    }

    private void NaKoniecKomb()
    {
        ObjKomboKill.gameObject.SetActive(false);
    }

    private void PodliczKombo()
    {
        ileKombo = 0;

    }
    private void PodliczKomboD()
    {
        ileKomboD = 0;

    }

    /// <summary>
    /// Plays the record sound and sets the player's boost flag.
    /// </summary>
    private void MamOgien()
    {
        AudioManager.instance.Audio4FromString("Rekord", 1, 1);
        Kulka.instance.BoostOn = true;
    }

    /// <summary>
    /// Ticks CzasK down every 0.1 scaled seconds; ZliczanieKombo resets it to 10 on each hit, so
    /// the loop lasts until one second passes with no hit. Then the count is cleared and the next
    /// hit opens a new combo.
    /// </summary>
    IEnumerator ZliacznieKombo()
    {
        while (CzasK > 0)
        {
            yield return new WaitForSeconds(0.1f);
            CzasK--;
        }
        PodliczKombo();
        JestKombo = false;

    }

    /// <summary>
    /// Same countdown for the destruction combo using CzasD.
    /// </summary>
    IEnumerator ZliacznieDestr()
    {
        while (CzasD > 0)
        {
            yield return new WaitForSeconds(0.1f);
            CzasD--;
        }
        PodliczKomboD();
        JestKomboD = false;

    }

    #region Nagroda Punkty

    public int KrzykId;
    public Vector3 ScorePoz;
    public int ScoreAmount;
    public int KasaAmount;
    public int NagrPrzek;

    public Transform ScorePrefab;

    /// <summary>
    /// Amount and position are stored in public fields before the bonus object is spawned from the
    /// "GUI" pool.
    /// </summary>
    public void Score(int Ile, Vector3 Gdzie)
    {
        KasaAmount = Ile;
        ScorePoz = Gdzie;
        PoolManager.Pools["GUI"].Spawn(ObiektyManager.instance.Bonus_1, Gdzie, Quaternion.identity);
    }

    /// <summary>
    /// Handler for GradientBackground.ZmieniamTlo, attached in Start: tweens CienKolor to the
    /// background palette entry ktore over time seconds, replacing any running colour tween.
    /// </summary>
    private void ZmieniamTlo(int ktore, float time)
    {
        Go.defaultEaseType = GoEaseType.QuadInOut;
        if (myTween != null) myTween.destroy();
		myTween = Go.to(this, time, new GoTweenConfig().colorProp("CienKolor", GradientBackground.instance.Plan1_Fill[ktore]));
    }
    #endregion
    #region SloMo

    /// <summary>
    /// Shakes the camera and replaces any running slow-motion tween; unless paused, it eases SlowMo
    /// to TimeToSlow over _Time. After TimePrzerwa more it eases back to 1 over TimeWyjscie. For
    /// example (0.3, 0.2, 0.1, 0.9) drops to 0.3, holds, then recovers over 0.9 s.
    /// </summary>
    public void SlowMotion(float TimeToSlow, float _Time, float TimePrzerwa, float TimeWyjscie)
    {
        Camera_T.instance.Shake(0.01f, 0);
        if(_tweenSloMo!=null){
			_tweenSloMo.destroy();
			Go.removeTween(_tweenSloMo);
			_tweenSloMo=null;
		}


        if (_tweenSloMo == null && !Pauza)
        {
			Go.defaultEaseType =  GoEaseType.QuartInOut ;
			// floatProp drives the SlowMo property by its name, so every tween step goes through
			// the pause-aware setter.
			_tweenSloMo=Go.to(this, _Time,new GoTweenConfig().floatProp("SlowMo",  TimeToSlow).onComplete(c=>{KoniecSlomo(TimePrzerwa, TimeWyjscie);}));
        }
    }

    /// <summary>
    /// Skipped while paused; a TimeWyjscie of 0 means no return tween, which is how the return
    /// tween itself, started with zeros, ends the chain.
    /// </summary>
    private void KoniecSlomo(float TimePrzerwa, float TimeWyjscie)
    {
        if (!Pauza)
        {
            _tweenSloMo.destroy();
            if (TimeWyjscie != 0) StartCoroutine(SloMoE(TimePrzerwa, TimeWyjscie));
        }
    }

    /// <summary>
    /// WaitForSeconds runs on scaled time, so a 0.1 s pause at a time scale of 0.3 takes about 0.33
    /// real seconds; pause is checked again after the wait.
    /// </summary>
    IEnumerator SloMoE(float TimePrzerwa, float TimeWyjscie)
    {
        yield return new WaitForSeconds(TimePrzerwa);
        if (!Pauza)
            SlowMotion(1f, TimeWyjscie, 0, 0);
    }
    #endregion

    #region StartGry

    #region Start Gry

    /// <summary>
    /// Sets platform flags, frame rate and full screen, resets time, publishes instance, builds the
    /// scene-name tables, instantiates the pool prefab and draws the first easy list.
    /// </summary>
    void Awake()
    {
		this.Android = true;
        CenyWyzszye = true;
        Destroy(IosMenagerObj);
        #region Ustawienia gry

        Application.targetFrameRate = 60;
        Screen.fullScreen = true;

        #endregion
		// Time.timeScale is global and survives scene loads, so this restores normal speed and a
		// 0.02 s physics step in case a previous scene left it slowed.
		SlowMo = 1;

		instance = this;

		// The table builders must run before LosujZestawLatwy below, which indexes the lists they
		// create.
		NazwyLeweli_Latwe();
        NazwaLeweli_Trudne();
        Nazwy_Spadki();


		GameObject prefabAsObject = Resources.Load("Prefab/Pool_P", typeof(GameObject)) as GameObject;
		PoolP = (GameObject)Instantiate(prefabAsObject);

        LosujZestawLatwy();
    }

    /// <summary>
    /// Touch events are attached while enabled and detached by Wyl on disable or destroy; removing
    /// a handler that is not attached does nothing, so calling Wyl twice is harmless.
    /// </summary>
    void OnEnable()
    {
        EasyTouch.On_TouchStart += On_TouchStart;
        EasyTouch.On_TouchUp += On_TouchUp;
    }
    void Wyl()
    {
        EasyTouch.On_TouchStart -= On_TouchStart;
        EasyTouch.On_TouchUp -= On_TouchUp;
    }
    void OnDisable()
    {
        // Detaches the background handler that Start attached.
        GradientBackground.ZmieniamTlo -= ZmieniamTlo;
        Wyl();
    }
    void OnDestroy()
    {
        Wyl();
    }

    /// <summary>
    /// Touches may come when no player exists, hence the null check; a touch sets the player's
    /// touch flag and a direction of 1.
    /// </summary>
    void On_TouchStart(Gesture gesture)
    {
        if (Kulka.instance != null)
        {
            Kulka.instance.TouchIs = true;
            Kulka.instance.KierunekP = 1;
        }
    }

    void On_TouchUp(Gesture gesture)
    {
        if (Kulka.instance != null)
        {
            Kulka.instance.TouchIs = false;
        }
    }



    /// <summary>
    /// Polls every 0.1 s until a player has registered, then binds Player, PlayerSkr, the camera
    /// target and start x, gives the player an initial push, shows the level banner after 1 s, and
    /// after 2 more seconds starts the tutorial if it has not been shown.
    /// </summary>
    IEnumerator PodepnijPlayera()
    {
        while (instance.Player == null)
        {
            yield return new  WaitForSeconds(0.1f);
            if (Kulka.instance != null)
            {
                instance.Player = Kulka.instance.transform;
                instance.PlayerSkr = Player.GetComponent<Kulka>();
                Camera_T.instance.target = Player;
                instance.PozStartX = Player.transform.position.x;

                    // Initial push of 80 to the right and 20 up.
                    Kulka.instance.rigidbody2D.velocity = new Vector2(80, 20);

                yield return new WaitForSeconds(1f);
                if (intManagerSkr.Podstrona == 7)
                {
                    TabliceSkr.StworzTablice(ObiektyManager.instance.Teksty[5] + " " + TempLewelExp.ToString(), string.Empty, false);
                     
                }
                yield return new WaitForSeconds(2f);
                // GameOn is checked because the run may already have ended during these three
                // seconds.
                if (!DataCR.instance.Tutorial && GameOn)
                    PokazTutorial();

                

            }
        }
    }

    /// <summary>
    /// The tutorial flag in DataCR is set before pausing, and showTutorial must be true before
    /// Pauza is set, because the Pauza setter reads it to open the tutorial window.
    /// </summary>
    void PokazTutorial()
    {
        DataCR.instance.Tutorial = true;
        showTutorial = true;
        Pauza = true;
    }
    /// <summary>
    /// Attaches the background handler, replaces Wozy and WrogNaKoniu with new empty lists, and one
    /// frame later points the camera at this object.
    /// </summary>
    IEnumerator Start()
    {
        GradientBackground.ZmieniamTlo += ZmieniamTlo;
        

        
        Wozy = new List<Transform>();
        WrogNaKoniu = new List<Transform>();
      
        yield return null;

        Camera_T.instance.target = this.transform;
    }
    #endregion


    #endregion

    #region Reset Gry

    public int TimeinGame;
    public List<PowerUp> PowerUpy;


    /// <summary>
    /// Zeros per-run counters and flags, clears the per-run lists and the player's collected data,
    /// and loads the saved level into TempLewelExp.
    /// </summary>
    public void ResetowanieGry()
    {
        IloscZamrozonych = 0;
        IleStatkow = 0;
        IleMegaBossow = 0;
        IlePrefectJump = 0;
        IleGram = 0;

        ileOwiec = 0;
        IleMegaBosPokNajlMiecz = 0;
        IleDomRozLatajacym = 0;


        OdrodzilSie = false;
        IleByloOdzyw = 0;
        idLewel = 0;
        Przyspieszenie = 0;
        //CzasKombosow
        CzasK = 10;
        CzasD = 10;

        Czas = 0;

        JestKombo = false;
        JestKomboD = false;
        ileKombo = 0;
        ileKomboD = 0;
        IleMamDoOgnia = 0;
        // The boost target restarts at 100 hits per run.
        IleDoOgnia = 100;

        TimeinGame = 0;

        PowerUpy.Clear();

        ListZdobLewExp.Clear();

        Wylosowane = 1;

        //czyszczenie
        SmothGamoSp = 300;
        VelTemp_ = 0;


        //jaki test ostatnio by ukonczony;
        TempLewelExp = DataCR.instance.LevelExp;

        // TempLewelExp was just taken from the saved level, and distance for that level starts
        // again at zero.
        TempPokonDyst = 0;

        BossFight = false;
        JestBossFight = false;


        BazaId = 0;
        MamMagnez = false;



        // Clearing this lets KoniecZycia handle the next death.
        KoniezZyciaB = false;

        Wrogowie.Clear();
        Wozy.Clear();
        WrogNaKoniu.Clear();

        StartBoss = false;
		PlayerManager.instance.CoinCollected = 0;
		PlayerManager.instance.TempZdobyteLew.Clear();
		PlayerManager.instance.TempZdobyteLew = new List<int>();

        Dystans = 0;
        PodajMonety = 0;
        WczytajNowyZamek = false;
        IloscBosowNaScenie = 0;


       NaliczanieTerenow = 0;
        NaliczanieTerenowTrud = 0;

        // A finished tutorial makes the terrain generator skip tutorial scenes for this run.
        if (DataCR.instance.Tutorial)
            BylLewelTutorial = true;

    }

    #endregion


    #region Startuj Gre
    /// <summary>
    /// Raised with true when a run starts and with false from WyjscieInterface; the null checks
    /// cover the case of no subscribers.
    /// </summary>
    public delegate void StartGryE(bool GameOn);
    public static event StartGryE StartGry;

    /// <summary>
    /// Spawns the player prefab at the x and y of intManagerSkr.Okno, resets the run, announces it
    /// and starts the coroutines that bind the player, spawn power-ups and count time.
    /// </summary>
    public void StartSinlePlay()
    {

       Instantiate(SinglePlayer, new Vector3(intManagerSkr.Okno.position.x, intManagerSkr.Okno.position.y, this.transform.position.z), Quaternion.identity);
        NewPozX = 0;
        ResetowanieGry();
		if(StartGry!=null)StartGry(true);
        // GameOn must be true before the coroutines start: StartCoroutine runs each one up to its
        // first yield right away, and their while (GameOn) loops would otherwise exit at once.
        GameOn = true;
        SpamowaniePowerUpow();
        StartCoroutine(PodepnijPlayera());
        StartCoroutine(Co3Sekundy());


    }

    #endregion

    /// <summary>
    /// Keeps shadows upright, maps Escape to the interface exit, counts distance toward the level's
    /// length, flags the boss fight near its end, and requests terrain when the player nears
    /// PozSrodek.
    /// </summary>
    void Update()
    {

        #region BosyCienie

        // Forcing zero world rotation every frame keeps the shadow sprites upright even when their
        // parents rotate.
        if (CienObj != null && CienObj.Count > 0)
        {
            foreach(tk2dSprite TempCien  in CienObj)
            {
                TempCien.transform.eulerAngles = new Vector3(0, 0, 0);
            }
        }
        #endregion

        #region Odliczanie Timera
        // Unity reports the Android back button as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            intManagerSkr.ExitEscape();

        if (Player != null)
        {
            // Length of the current level in distance units; counting stops once TempPokonDyst
            // goes past it and resumes after EndBossFight zeros it.
            int TempMetrLewel = PlayerManager.instance.JakiDystansSetup(TempLewelExp);
            if (TempPokonDyst <= TempMetrLewel)
            {
                // The strict < check with a 50-unit step means at most one unit per frame: with
                // NewPozX at 0 and the player at x = 10, NewPozX becomes 60 and both counters go
                // to 1, and the next unit needs x above 60.
                if (NewPozX < Player.transform.position.x)
                {
                    NewPozX = Player.transform.position.x + 50;
                    Dystans++;
                    TempPokonDyst++;
                }



                VelLabel.text = ((int)Dystans).ToString();

                // With a level length of 1000, BossFight turns on when TempPokonDyst reaches 950,
                // so terrain requests switch to base pieces before the end.
                if (TempPokonDyst >= TempMetrLewel - 50 && !BossFight)
                {
                    BossFight = true;
                }
            }

			DystLabel.text = OldVel.ToString();
            // idLewel works as a one-shot latch here: this is the only place it rises from 0, and
            // ResetowanieGry returns it to 0.
            if (PozSrodek.x - 700f < Player.position.x)
                if (idLewel == 0)
                {
                    idLewel++;
                    WczytajTeren();
                }
        }
        #endregion
    }

    /// <summary>
    /// Smoothed player speed; VelTemp_ must persist between frames because SmoothDamp keeps its
    /// rate of change there.
    /// </summary>
    private float SmothGamoSp;
    private float VelTemp_;

    /// <summary>
    /// Samples player speed each physics step, smooths it, and sorts it into one of three
    /// SpeeDPlayer values.
    /// </summary>
    void FixedUpdate()
    {
       
        if (Player != null)
        {
            Predkosc =       Player.rigidbody2D.velocity.magnitude;
            
            SmothGamoSp = Mathf.SmoothDamp(SmothGamoSp, Predkosc, ref VelTemp_, 0.8f);
            
            
            // Below 300 gives 0.07, between 300 and 500 gives 0.04, above 500 gives 0.03; a speed
            // of exactly 300 or 500 matches no branch and keeps the previous value.
            if (Predkosc <300f)
            {
                SpeeDPlayer = 0.07f;
             
            }
                else if (Predkosc > 300f && Predkosc < 500f)
            {
                SpeeDPlayer = 0.04f;
            }
            else if (Predkosc > 500f)
            {
                SpeeDPlayer = 0.03f;
               
            }
        
        }
       
    }

    #region TerenPositionAnimationNewWolrdLewel
    public float SpeeDPlayer;
    #endregion

    #region Generator Terenu

    /// <summary>
    /// BossFight switches terrain loading to base pieces once the player is near the level's end;
    /// JestBossFight is true from StartBossF until EndBossFight.
    /// </summary>
    public bool BossFight;
    public bool JestBossFight;
    /// <summary>
    /// Distance units covered in the current level; Update compares it with the level length.
    /// </summary>
    public int TempPokonDyst;
    public bool WczytajNowyZamek;
    public int IloscBosowNaScenie;
    /// <summary>
    /// Index into the current world's base-loop scenes; it wraps the same way as Wylosowane.
    /// </summary>
    private int IdBazaLoop;
    /// <summary>
    /// x the player must pass for the next distance unit; StartSinlePlay sets it to 0.
    /// </summary>
    public float NewPozX;
    /// <summary>
    /// Terrain pieces loaded since the last redraw: the first WylosowaneLatwe.Count are easy, the
    /// rest are hard.
    /// </summary>
    public int NaliczanieTerenow;
    public int NaliczanieTerenowTrud;
    public string[] RodzajeTenernow;
    public int idRodzajTerenu;
    /// <summary>
    /// 0 means the next boss-fight request loads the start base; WczytajStartBazy raises it after
    /// its load completes.
    /// </summary>
    public int BazaId;
   
    /// <summary>
    /// Picks and additively loads the next terrain scene: tutorial scenes first, then the drawn
    /// easy list, then the hard list in a loop, or LewelStringi in test mode. During a boss fight
    /// it loads the start base and then cycles the base-loop scenes of the next level's world.
    /// </summary>
    private void WczytajTeren()
    {

       

		// Nothing is loaded while WczytajNowyZamek is true.
		if	(!WczytajNowyZamek){

          if (!BossFight)
          {

              if (!Testowanie)
              {
            
                  if (BylLewelTutorial)
                  {

                      // A count of 0 means a new stretch, so a fresh easy list is drawn before the
                      // first load.
                      if (NaliczanieTerenow == 0)
                      {
                          LosujZestawLatwy();
                      }

                     

                      if (NaliczanieTerenow < WylosowaneLatwe.Count)
                      {
                          Application.LoadLevelAdditiveAsync(WylosowaneLatwe[NaliczanieTerenow]);
                      
                      }
                      else
                      {
                          // With five easy and four hard picks, pieces 0-4 are easy and 5-8 are
                          // hard picks 0-3; piece 9 finds the hard index at 4, wraps it to 0 and
                          // draws a new hard list.
                          if (NaliczanieTerenowTrud >= WylosowaneTrudne.Count)
                          { NaliczanieTerenowTrud = 0; }
                          
                          if (NaliczanieTerenowTrud == 0)
                          {
                              LosujZestawTrudny();
                          }

                          Application.LoadLevelAdditiveAsync(WylosowaneTrudne[NaliczanieTerenowTrud]);
                          NaliczanieTerenowTrud++;
                         
                      }

                      NaliczanieTerenow++;
                      
                      
                  }
                  else if (!BylLewelTutorial)
                  {
              
                      // Tutorial scenes load one per request; after the fourth the flag flips and
                      // drawn scenes take over.
                      if (Tutor_L_id < TutorialLewel.Length)
                      {
                         
                          Application.LoadLevelAdditiveAsync(TutorialLewel[Tutor_L_id]);
                      }

                      Tutor_L_id++;
                      if (Tutor_L_id >= TutorialLewel.Length)
                      {
                          BylLewelTutorial = true;
                      }
                  }
              }

              if (Testowanie)
              {
                  // Wraps to 0 once the index reaches Length - 1, so the next index always stays
                  // within the array.
                  if (Wylosowane > LewelStringi.Length - 2)
                  { Wylosowane = 0; }
                  else
                  { Wylosowane++; }

                  string LewelTemp = LewelStringi[Wylosowane];
                  Application.LoadLevelAdditiveAsync(LewelTemp);
                  NaliczanieTerenow++;
              }


          }
          else if (BossFight)
          {
              //Wstawianie aren bossow

              if (BazaId == 0)
              {

                  // BazaId changes only after the asynchronous load in WczytajStartBazy finishes,
                  // so a request arriving before then also finds it at 0.
                  StartCoroutine(WczytajStartBazy());
                  
              }
              else
              {
                  int KtorySwiatTemp = KtorySwiat(TempLewelExp + 1);
                  // TempLewelExp + 1 picks the world of the level that follows the current one,
                  // the same world whose castle WczytajStartBazy loads.
                  if (IdBazaLoop > World_BazaLoopLista[KtorySwiatTemp].Length - 2)
                  {
                      IdBazaLoop = 0;
                  }
                  else
                  {
                      IdBazaLoop++;
                  }
                  Application.LoadLevelAdditiveAsync(World_BazaLoopLista[KtorySwiat(TempLewelExp + 1)][IdBazaLoop]);
              }
          }
      }

    }


    #region ZamianaZamkuTrasy
    /// <summary>
    /// Loads the castle prefab of the next level asynchronously, places it at PozKoniec, marks it
    /// as not first, enables its base trigger and flags its boss fight, then advances BazaId so
    /// later requests cycle base-loop scenes.
    /// </summary>
    IEnumerator  WczytajStartBazy()
    {
        ResourceRequest TerenWait = (ResourceRequest)Resources.LoadAsync("Prefab/" + instance.KtoryZamek(TempLewelExp + 1, instance.KtorySwiat(DataCR.instance.LevelExp + 1)), typeof(GameObject));
        // Yielding a ResourceRequest resumes once the asset has finished loading.
        yield return TerenWait;

        GameObject Teren = TerenWait.asset as GameObject;
           GameObject TerenNew   = Instantiate(Teren, PozKoniec, Quaternion.identity) as GameObject;
          Teren Skr = TerenNew.GetComponent<Teren>();
          Skr.Pierwszy = false;
        Skr.WykrBaza.gameObject.SetActive(true);
          Skr.BossFight = true;

          BazaId++;
    }

    /// <summary>
    /// Loads the castle for the saved level, edits its component, instantiates it at PozKoniec, and
    /// clears WczytajNowyZamek so WczytajTeren resumes.
    /// </summary>
    IEnumerator WczytajNowyOblZamek()
    {
        ResourceRequest TerenWait = (ResourceRequest)Resources.LoadAsync("Prefab/" + instance.KtoryZamek(DataCR.instance.LevelExp, instance.KtorySwiat(DataCR.instance.LevelExp)), typeof(GameObject));
        yield return TerenWait;

        GameObject Teren = TerenWait.asset as GameObject;
        // These fields are set on the loaded prefab itself before Instantiate, so the clone starts
        // with Pierwszy false and its WykrNL object active.
        Teren Skr = Teren.GetComponent<Teren>();
        Skr.Pierwszy = false;
        Skr.WykrNL.gameObject.SetActive(true);
        GameObject TerenNew = Instantiate(Teren, PozKoniec, Quaternion.identity) as GameObject;
        WczytajNowyZamek = false;
    }
    #endregion



    #endregion
   
    #region Usuwanie Terenu wszyscih;
    /// <summary>
    /// Destroys the oldest terrain piece and its matching plan together; both lists must hold at
    /// least one entry.
    /// </summary>
    public void UsunTeren()
    {

        Destroy(Tereny[0]);
        Tereny.RemoveAt(0);
        Destroy(Plany0[0].gameObject);
        Plany0.RemoveAt(0);
    }

    /// <summary>
    /// Removal waits for the end of the current frame.
    /// </summary>
    public void UsunTerenyOpoz()
    {
        StartCoroutine(UsunTerenE());
    }

	IEnumerator UsunTerenE()
	{
		yield return new WaitForEndOfFrame();
		UsunTeren();
	}

    /// <summary>
    /// Destroy takes effect at the end of the frame, so clearing both lists right after the loop is
    /// fine.
    /// </summary>
    public void UsunWszystkiTereny()
    {
        int LicznikLenth = Tereny.Count;

        for (int x = 0; x < LicznikLenth; x++)
        {
            Destroy(Tereny[x]);
            Destroy(Plany0[x].gameObject);
        }
        Tereny.Clear();

        Plany0.Clear();
    
    }
    #endregion


    #region Usuwanie Chmur i Playera
    /// <summary>
    /// For each sky it forgets spawned clouds, moves its end marker back to its start position, and
    /// despawns everything in its pool.
    /// </summary>
    public void UsunChmury()
    {
        for (int x = 0; x < Nieba.Length; x++)
        {
            Nieba[x].Zespamowane.Clear();
            Nieba[x].KoniecChmur.localPosition = Nieba[x].StartPoz;

            PoolManager.Pools[Nieba[x].PoolName].DespawnAll();
               
        }
    }

    public void UsunPlayera()
    {
        if (Player != null)
        {
        }
    }



    #endregion

    #region Boss Fight Zacznij Boss Poczatek i Boss Koniec;

    public bool StartBoss = false;

    public int TempLewelExp;
    public List<int> ListZdobLewExp;

    /// <summary>
    /// Starts the boss sequence: slow motion, banner texts 54 and 55, the boss music, and the
    /// colour set of the next level's world.
    /// </summary>
    public void StartBossF()
    {
        StartBoss = true;
        SlowMotion(0.3f, 0.2f, 0.1f, 0.9f);


        TabliceSkr.StworzTablice(ObiektyManager.instance.Teksty[54], ObiektyManager.instance.Teksty[55],true);

           
        JestBossFight = true;
       
        AudioClip muzkaWgrze = (AudioClip)Resources.Load("M/FleeingEnemy", typeof(AudioClip));
        AudioManager.instance.MusicSource.clip = muzkaWgrze;
        AudioManager.instance.MusicSource.Play();

        // Uses TempLewelExp + 1, matching the world WczytajTeren uses for base pieces.
        GradientBackground.instance.ZestawKolorow(TempLewelExp + 1, instance.KtorySwiat(TempLewelExp + 1));


    }

    /// <summary>
    /// Ends the boss fight at Pozycja: shows it with the camera, records the level as won, advances
    /// TempLewelExp, zeros distance and BazaId so the next level starts over, and starts the
    /// next-level sequence.
    /// </summary>
    public void EndBossFight(Vector3 Pozycja)
    {
        CelKam.transform.position = Pozycja;

        StartCoroutine(PokazBossa());


        BossFight = false;

        // The finished level goes into the player's per-run list and ListZdobLewExp before
        // TempLewelExp moves on.
        PlayerManager.instance.TempZdobyteLew.Add(TempLewelExp);
        ListZdobLewExp.Add(TempLewelExp);
        TempLewelExp++;

        TempPokonDyst = 0;

        // The next boss fight therefore begins with the start base again.
        BazaId = 0;
        WczytajNowyZamek = true;
        WczytajNowyZamek = false;

        

        SlowMotion(0.3f, 0.2f, 0.2f, 0.5f);

        JestBossFight = false;

        StartCoroutine(NextLewel());

    }



    /// <summary>
    /// Points the camera at CelKam with zoom 10 and quick damping for one scaled second, then
    /// returns it to the player with its configured damping.
    /// </summary>
    IEnumerator PokazBossa()
    {
        Camera_T.instance.wycentrujKAm = true;

        Camera_T.instance.target = CelKam.transform;
        Camera_T.instance.ZoomInG = 10;


        Camera_T.instance.dampTime = 0.4f;
        Camera_T.instance.SpeedXOffset = 0.01f;

        yield return new WaitForSeconds(1);
        Camera_T.instance.wycentrujKAm = false;
        Camera_T.instance.target = Player.transform;
        Camera_T.instance.ZoomInG = 0;

        Camera_T.instance.SpeedXOffset = 0.8f;
        Camera_T.instance.dampTime = Camera_T.instance.SetdampTime;
    }


    /// <summary>
    /// Restores the level music, zeros the terrain counters, draws hard and easy lists for the new
    /// TempLewelExp, then after one second slows time, shows the level banner and checks
    /// achievements.
    /// </summary>
    IEnumerator NextLewel()
    {

        StartBoss = false;

        AudioClip muzkaWgrze = (AudioClip)Resources.Load("M/m3", typeof(AudioClip));
        AudioManager.instance.MusicSource.clip = muzkaWgrze;
        AudioManager.instance.MusicSource.Play();


        // With both counters at 0, the next WczytajTeren starts again from the easy list.
        NaliczanieTerenow = 0;
        NaliczanieTerenowTrud = 0;
        if (NaliczanieTerenowTrud == 0)
        {
            LosujZestawTrudny();
        }

        LosujZestawLatwy();
        yield return new WaitForSeconds(1);
        SlowMotion(0.3f, 0.2f, 0.1f, 0.5f);


        TabliceSkr.StworzTablice(ObiektyManager.instance.Teksty[5] + " " + TempLewelExp.ToString(), string.Empty, false);
        Master.instance.AchivSkr.CheckIfIsDone();

    }
    #endregion

    #region Tworzenie Wrogow 
    /// <summary>
    /// Spawns one of each petal prefab within 2.3 units of Poz and throws it with a random
    /// velocity.
    /// </summary>
    public void SpamujPlatki(Vector3 Poz)
    {
        for (int x = 0; x < Platki.Length; x++)
        {
            Transform NewPlatek = PoolManager.Pools["P"].Spawn(Platki[x], new Vector3(Poz.x + Random.Range(-2.3f, 2.3f), Poz.y + Random.Range(-2.3f, 2.3f), Poz.z), Quaternion.identity);

            // The integer Random.Range excludes its maximum, so x speed is 0-149 and y speed is
            // -10 to 219.
            NewPlatek.rigidbody2D.velocity = new Vector2((float)Random.Range(0, 150), (float)Random.Range(-10, 220));

        }
    }
	/// <summary>
    /// Powerupy 
    /// </summary>
    private void SpamowaniePowerUpow()
    {
        // Each upgrade slot from 3 to 9 with a level above 0 starts its own spawner; slots map to
        // kinds 3, 0, 1, 4, 2, 5 and 6 in that order, and the slot's level becomes Moc.
        if (DataCR.instance.UgradeItems[3] > 0)
            StartCoroutine(SpamPowerUp(3, DataCR.instance.UgradeItems[3]));
        if (DataCR.instance.UgradeItems[4] > 0)
            StartCoroutine(SpamPowerUp(0, DataCR.instance.UgradeItems[4]));
        if (DataCR.instance.UgradeItems[5] > 0)
            StartCoroutine(SpamPowerUp(1, DataCR.instance.UgradeItems[5]));

        if (DataCR.instance.UgradeItems[6] > 0)
            StartCoroutine(SpamPowerUp(4, DataCR.instance.UgradeItems[6]));
        if (DataCR.instance.UgradeItems[7] > 0)
            StartCoroutine(SpamPowerUp(2, DataCR.instance.UgradeItems[7]));

        if (DataCR.instance.UgradeItems[8] > 0)
            StartCoroutine(SpamPowerUp(5, DataCR.instance.UgradeItems[8]));

        if (DataCR.instance.UgradeItems[9] > 0)
            StartCoroutine(SpamPowerUp(6, DataCR.instance.UgradeItems[9]));
    }

    /// <summary>
    /// Spawns power-ups of one kind at the right edge while GameOn holds: the first after a random
    /// 10-39 ticks of TimeinGame, later ones every Czas ticks. A spawn happens only while PowerUpy
    /// is empty.
    /// </summary>
    IEnumerator SpamPowerUp(int ktory, int Moc)
    {

        int IloeRazy = 0;

        int Czas = 0;

        // Higher levels mean shorter gaps: at one TimeinGame tick per 0.25 s, level 2 waits 400
        // ticks, about 100 s of counted play, and level 6 waits 50, about 12.5 s. A level outside
        // 1-6 leaves Czas at 0.
        switch (Moc)
        {
            case 1: Czas = 2000;
                break;
            case 2: Czas = 400;
                break;
            case 3: Czas = 300;
                break;
            case 4: Czas = 200;
                break;
            case 5: Czas = 150;
                break;
            case 6:  Czas = 50;
                break;
        }

        // The integer overload runs here, so the first threshold is a whole number from 10 to 39.
        float RandomCzas = Random.Range(10, 40);
        //Pierwszy zawsze na randoma
        while (IloeRazy == 0 && GameOn)
        {
            
            // PowerUpy is shared by all spawners, and each one checks it is empty before adding,
            // so another power-up is added only after the list has been emptied again.
            if (TimeinGame > RandomCzas)
                if (PowerUpy.Count == 0)
                {
                    
                    Transform Bonusss = Resources.Load("Prefab/PowerUp", typeof(Transform)) as Transform;
                    
                    // Viewport (1, 0.5) is the right edge at mid-height of Kamera2d.
                    Vector3 RogEkranu = instance.Kamera2d.ViewportToWorldPoint(new Vector3(1, 0.5f, 0));
                    
                    Transform PowerUps = PoolManager.Pools["P"].Spawn(Bonusss, new Vector3(RogEkranu.x, RogEkranu.y, 0), Quaternion.identity);
                    PowerUp PowerUpSkr = PowerUps.gameObject.GetComponent<PowerUp>();
                    PowerUpSkr.Rodzaj = ktory;

                    //Dodanie do listy
                    PowerUpy.Add(PowerUpSkr);
                    IloeRazy++;
                }
            yield return new WaitForSeconds(Random.Range(0.25f, 0.5f));
        }


        // The next spawn waits Czas ticks from now; after each spawn the deadline moves forward by
        // Czas again.
        int CzasTemp =TimeinGame + Czas;
        while (GameOn)
        {
            if(TimeinGame > CzasTemp)
            if (PowerUpy.Count == 0)
            {
                Transform Bonusss = Resources.Load("Prefab/PowerUp", typeof(Transform)) as Transform;
                Vector3 RogEkranu = instance.Kamera2d.ViewportToWorldPoint(new Vector3(1, 0.5f, 0));
                Transform PowerUps = PoolManager.Pools["P"].Spawn(Bonusss, new Vector3(RogEkranu.x, RogEkranu.y, 0), Quaternion.identity);
                PowerUp PowerUpSkr = PowerUps.gameObject.GetComponent<PowerUp>();
                PowerUpSkr.Rodzaj = ktory;
                
                //Dodanie do listy
                PowerUpy.Add(PowerUpSkr);

                CzasTemp = TimeinGame + Czas;
            }

            yield return new WaitForSeconds(Random.Range(0.25f, 0.5f));
        }
    }



    /// <summary>
    /// Hits needed for the next boost; ZliczanieKombo raises it by 10 each time and ResetowanieGry
    /// sets it back to 100.
    /// </summary>
    int IleDoOgnia = 100;



    /// <summary>
    /// Runs every 0.25 scaled seconds while GameOn: samples x velocity, updates Przyspieszenie from
    /// distance, and counts play time only while the interface is on page 7.
    /// </summary>
    IEnumerator Co3Sekundy()
    {
        while (GameOn)
        {
            yield return new WaitForSeconds(0.25f);
            if (Player != null)
            {
                NewVel =  Player.rigidbody2D.velocity.x;
                float srednia = (NewVel + OldVel) / 2;
                int dyst = (int)Dystans;

                if (Przyspieszenie < 500)
                {
                    // Integer division: a distance of 7 gives 3 and 999 gives 499; once the value
                    // reaches 500 this branch stops updating it.
                    Przyspieszenie = dyst / 2;
                }
                // TimeinGame counts 0.25 s ticks and IleGram the same time in seconds; SpamPowerUp
                // schedules from TimeinGame.
                if(intManagerSkr.Podstrona == 7)
                    {

                        TimeinGame++;
                        IleGram += 0.25f;
                    }

                OldVel = NewVel;

            }

        }
    }

    #region Meteor
    /// <summary>
    /// Starts the meteor shower only during a run.
    /// </summary>
    public void NalotMeteo()
    {
        if (GameOn)
         StartCoroutine(NalotMetE());
    }

    IEnumerator Co1Sekundy()
    {
        yield return new WaitForSeconds(1);
    }

    /// <summary>
    /// Zooms the camera, drops 15 meteors from above the top of the view, spaced across it with
    /// short random gaps, then restores zoom speed and zoom half a second later.
    /// </summary>
    IEnumerator NalotMetE()
    {
        int Liczba = 15;
        float offset = 0;
        Camera_T.instance.ZoomInG = 10;
        Camera_T.instance.SpeedZoom = 0.1f;
        while (Liczba > 0)
        {
            // y of 1.2 is above the top edge; x starts at 0.1 and moves 0.1 per meteor, so the
            // fifteenth falls from x = 1.5, past the right edge.
            Vector3 RogEkranu = instance.Kamera2d.ViewportToWorldPoint(new Vector3(0.1f + offset, 1.2f, 0));
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Meteor, new Vector3(RogEkranu.x, RogEkranu.y, 0), Quaternion.identity);
            yield return new WaitForSeconds(Random.Range(0.01f, 0.09f));
            offset += 0.1f;
            Liczba--;
        }

        yield return new WaitForSeconds(0.5f);
        Camera_T.instance.SpeedZoom = Camera_T.instance.SpeedZoomSet;
        Camera_T.instance.ZoomInG = 0;
    }
    #endregion
    #endregion

    #region Death Odliczanie

    private bool KoniezZyciaB;

    /// <summary>
    /// KoniezZyciaB makes this run once per life, and only on interface page 7; Odrodzenie and
    /// ResetowanieGry clear it.
    /// </summary>
    public void KoniecZycia()
    {
        if (!KoniezZyciaB)
            if (instance.intManagerSkr.Podstrona == 7)
                {
                    KoniezZyciaB = true;
                 
				    PlayerSkr.KoniecZycia();
                    StartCoroutine(KoniecOdliczanie());

                }
    }


    /// <summary>
    /// Tells a living player to leave, then ends the run.
    /// </summary>
    public void WyjscieZGry()
    {
        if (Kulka.instance != null)
        {
            Kulka.instance.WyjscieZgry();
        }
        WyjscieInterface();
    }

    public GameObject ReviveBtn;
    public ReviveBtn ReviveBtnSkr;
    public int licznikR;
    /// <summary>
    /// After a death it either waits 2.5 s or runs a three-second revive countdown, then either
    /// revives the player or ends the run. If PlayerManager already has a revive pending, it skips
    /// the countdown and revives at once.
    /// </summary>
    IEnumerator KoniecOdliczanie()
    {
        
        //Ustawianie Podstrony 6
        if (!instance.Android)
        {
            yield return new WaitForSeconds(2.5f);
        }
      
        else if (instance.Android && !PlayerManager.instance.Odrodzenie)
        {
          
            // 30 ticks of 0.1 s give about three scaled seconds.
            licznikR = 30;
            // Only the first death of a run gets the revive button; later deaths just wait out the
            // countdown.
            if (IleByloOdzyw == 0)
            {
                GameObject ReviveBtnTemp = Resources.Load("Prefab/ReviveBtn", typeof(GameObject)) as GameObject;
                IleByloOdzyw++;
                intManagerSkr.TurnOFFBinGame();
                ReviveBtn = Instantiate(ReviveBtnTemp) as GameObject;
                ReviveBtnSkr = ReviveBtn.GetComponent<ReviveBtn>();
                ReviveBtn.transform.parent = AnchorCenter.transform;
                // The button is parked at local y 6890 under AnchorCenter and grows from scale 0.1
                // to 1 over 1.5 s.
                ReviveBtn.transform.localPosition = new Vector3(0, 6890, 0);
                ReviveBtn.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);

                Go.defaultEaseType = GoEaseType.ElasticOut;
                Go.to(ReviveBtn.transform, 1.5f, new GoTweenConfig().scale(new Vector3(1, 1, 1)));
            }
            else
            {    licznikR = 30; }

            float TempLicznik = licznikR;
            // The fill drains with the count, for example 15 of 30 ticks left shows 0.5; setting
            // OdrodzilSie ends the loop early.
            while (licznikR > 0 && OdrodzilSie == false)
            {
                if (ReviveBtnSkr != null)
                    ReviveBtnSkr.prel.fillAmount = licznikR / TempLicznik;

                // In-game buttons are switched off again if the pause button has reappeared during
                // the countdown.
                if (intManagerSkr.ButtonPauza.gameObject.activeSelf)
                    intManagerSkr.TurnOFFBinGame();


                yield return new WaitForSeconds(0.1f);
                licznikR--;
            }

            if (ReviveBtn != null)
            {
                Destroy(ReviveBtn.gameObject);
					
            }

            // A revive is recorded in PlayerManager.Odrodzenie, which the block below consumes.
            if (OdrodzilSie == true)
            {
                PlayerManager.instance.Odrodzenie = true;
                OdrodzilSie = false;
                intManagerSkr.TurnOnBinGame();
            }
        }

        //Jeżeli Śmierć
        if (instance.intManagerSkr.Podstrona == 7)
        {
                //Gramy Do Odrodzenia
            if (PlayerManager.instance.Odrodzenie)
            {
                // The flag is cleared before reviving, so the next death goes through the
                // countdown again.
                PlayerManager.instance.Odrodzenie = false;
                StartCoroutine(Odrodzenie());
            }
                //Kończymy Żucie
            else if (!PlayerManager.instance.Odrodzenie)
            {
                       
                WyjscieInterface();
            }

        }
    }


    #region Odrodzenie Bohatera

    /// <summary>
    /// Frames the revive spot 100 units above DoSakowania, spawns a new player there and rebinds
    /// Player, PlayerSkr and the camera to it, and restores life. It plays revive effects with the
    /// collider off, then turns attack off and the collider on about 0.6 scaled seconds later.
    /// </summary>
    IEnumerator Odrodzenie()
    {

        Camera_T.instance.ResetCam();
        Camera_T.instance.wycentruj = true;
        Camera_T.instance.ZoomInG = 30;
        // An empty object parented to DoSakowania gives the camera a target at the revive spot
        // before the new player exists.
        GameObject EmptyNew = new GameObject();
        EmptyNew.transform.position = new Vector3(instance.DoSakowania.transform.position.x, instance.DoSakowania.transform.position.y + 100, instance.DoSakowania.transform.position.z);
        EmptyNew.transform.parent = instance.DoSakowania.transform;
        Camera_T.instance.target = EmptyNew.transform;


        yield return new WaitForSeconds(0.5f);
        Camera_T.instance.Shake(0.2f, 6);




        GameObject Kulka_2Obj = instance.SinglePlayer.gameObject;
        // The new player comes from the same SinglePlayer prefab as a new run, placed at the
        // camera's current target.
        GameObject newSmok = Instantiate(Kulka_2Obj, Camera_T.instance.target.position, Quaternion.identity) as GameObject;

        Camera_T.instance.target = newSmok.transform;
        instance.Player = newSmok.transform;
        instance.PlayerSkr = newSmok.gameObject.GetComponent<Kulka>();


        PlayerManager.instance.Life = PlayerManager.instance.StartLife;

        KoniezZyciaB = false;

        // The collider stays off during the revive animation and effects and is turned back on at
        // the end.
        newSmok.collider2D.enabled = false;
        instance.PlayerSkr.Anim.Play("revive", 0, 0f);
        newSmok.rigidbody2D.velocity = new Vector3(150f, 150f);
        instance.PlayerSkr.Atak = true;
        // BTime, BSkala, SizePlamka, PartKol and PartSize are each assigned right before the spawn
        // that follows them.
        instance.BTime = 1f;
        instance.BSkala = 250f;

       
      

        PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Partikle_puff, Camera_T.instance.target.position, Quaternion.identity);

        PoolManager.Pools["P"].Spawn(ObiektyManager.instance.BombaNuke, Camera_T.instance.target.position, Quaternion.identity);
        Camera_T.instance.Hit(1.1f, 0, -70f);
        instance.SizePlamka = 70f;
        Transform Plam = PoolManager.Pools["P"].Spawn(ObiektyManager.instance.Plamka, new Vector3(Camera_T.instance.target.position.x, Camera_T.instance.target.position.y, -20), Quaternion.identity);
        

        instance.PartKol = Color.yellow;
        instance.PartSize = 250f;
        PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, Camera_T.instance.target.position, Quaternion.identity);

        yield return null;
        Transform BombaFroz = Resources.Load("Prefab/BombaFroz", typeof(Transform)) as Transform;
        instance.BTime = 1f;
        instance.BSkala = 600f;
        PoolManager.Pools["P"].Spawn(BombaFroz, Camera_T.instance.target.position, Quaternion.identity);

        AudioManager.instance.Audio3FromString("Piorun", 1, 1);
        GameObject Blyskawica = Resources.Load("Prefab/Blyskawica", typeof(GameObject)) as GameObject;
        GameObject BlyskObj = Instantiate(Blyskawica, Camera_T.instance.target.position, Quaternion.identity) as GameObject;
        BlyskObj.transform.parent = instance.DoSakowania.transform;
        // The lightning object is destroyed six seconds after it appears.
        Destroy(BlyskObj, 6);

        yield return new WaitForSeconds(0.3f);
        // Slows to 0.4 over 0.1 s, holds for 0.0001 s, then returns to normal over 0.6 s.
        instance.SlowMotion(0.4f, 0.1f, 0.0001f, 0.6f);
        AudioManager.instance.Audio4FromString("Churek", 1, 1);
        yield return new WaitForSeconds(0.3f);
        instance.PlayerSkr.Atak = false;
        Camera_T.instance.wycentruj = false;
        Camera_T.instance.ZoomInG = 0;
        newSmok.collider2D.enabled = true;
        
    }


    #endregion



    /// <summary>
    /// Ends the run: clears GameOn so the spawner and timer loops stop at their next check, stores
    /// the distance, zeros play time, switches the interface to page 6 and raises StartGry(false).
    /// </summary>
    void WyjscieInterface()
    {
        GameOn = false;
        PlayerManager.instance.Distance = (int)Dystans;
        TimeinGame = 0;
        PrelTlen.gameObject.SetActive(false);
        intManagerSkr.Podstrona = 6;
        if(StartGry!=null)StartGry(false);
    }
    #endregion
}
