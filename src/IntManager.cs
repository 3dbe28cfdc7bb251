/*
 * Runs the game's menu and screen flow as a state machine keyed on an integer page number. Writing
 * Podstrona starts one coroutine for each page from -3 to 7. These coroutines tween the camera,
 * the menu buttons and the page container, and they build or tear down terrain, pools and the
 * Store and End pages. Many of them end by writing Podstrona again, which gives chains such as
 * -3→-2, 3→1, 5→0 or 7, and 6→2. Swipes, the back key through ExitEscape and public calls such as
 * WlaczGreZMenu and KoniecIntroIPowrot also drive the flow. Pages share the tween fields, the menu
 * button Transforms, Okno and the flags SaWyniki, PoZabiciu and WlaczGreZMenuB, and Start picks
 * the first page after boot.
 */
using System;
using System.Collections;
using PathologicalGames;
using UnityEngine;

public class IntManager : MonoBehaviour
{
    /// <summary>
    /// Backing store for Podstrona. Because it is public it can be written from the Inspector or
    /// from other code, and writing it directly skips the transition coroutines that the property
    /// setter starts.
    /// </summary>
    public int PodstronT;
    /// <summary>
    /// Holds the most recent page tween, usually the camera move. The Podstrona setter destroys it
    /// on every page change, and KasujTweeny kills it together with MyTweenKam2 (right button) and
    /// MyTweenKam3 (left button).
    /// </summary>
    private GoTween MyTweenKam;
    private GoTween MyTweenKam2;
    private GoTween MyTweenKam3;
    public Gui_cr NapisPrincess;
    public Transform BtnMenuLeft;
    public Transform BtnMenuRight;
    public Transform Okno;
    public Transform InTower;
    public Transform RamaOkna;
    public Transform TopLinGame;
    public Transform TopInGame;
    public GameObject KameraWint;
    public Transform StronyWwiezy;
    public GameObject Sklep;
    public GameObject End;
    public Transform PauzaBtn;
    public Transform ButtonPauza;
    public Transform TotalCoinsObj;
    public Transform CoinsInGame;
    public bool WlaczGreZMenuB;
    public KamPoz KamPozSkr;
    /// <summary>
    /// SmothMove and Vel carry Mathf.SmoothDamp state between frames of the main-page camera sway.
    /// Vel is the velocity reference and is shared by both sway phases.
    /// </summary>
    private float SmothMove;
    private float Vel;
    /// <summary>
    /// Set when the end page is shown and cleared when the tower is left. While it is set, an
    /// upward swipe on the store page opens the end page.
    /// </summary>
    public bool SaWyniki;
    public UISprite Zaslepka;
    public float opacityT;
    public Transform ZEstawPlanOst;
    public Transform KoniecPlanOst;
    /// <summary>
    /// Set by KoniecZycia after it has already played the End page, so that End_2 skips a second
    /// Play. End_2 then clears it.
    /// </summary>
    private bool PoZabiciu;
    /// <summary>
    /// Setter works only when the value changes. It destroys MyTweenKam and starts the coroutine
    /// for the new page. The field is written first, so each coroutine and any loop that tests
    /// PodstronT already sees the new page, and that is how running coroutines notice they were
    /// left.
    /// </summary>
    [HideInInspector]
    public int Podstrona
    {
        get { return PodstronT; }
        set
        {
            
            if (PodstronT != value)
            {
                PodstronT = value;
                
                if (MyTweenKam != null)
                {
                    MyTweenKam.destroy();
                }

                if (PodstronT == -3) StartCoroutine(WejscieWIntro(-2));
                if (PodstronT == -2) StartCoroutine(IntroStart());

                if (PodstronT == -1) StartCoroutine(More__minus1());
                // Started by name so that a previous instance can be stopped by name. Going 0 → -1
                // → 0 within the first 1.25 s of waits would otherwise leave an old loop that
                // resumes with PodstronT == 0, so two loops would drive the camera.
                if (PodstronT == 0)  { StopCoroutine("StronaGlowna_0"); StartCoroutine("StronaGlowna_0"); }
                if (PodstronT == 1)  StartCoroutine(Sklep_1());
                if (PodstronT == 2)  StartCoroutine(End_2());
                if (PodstronT == 3)  StartCoroutine(SklepZZewnatrz_3());
                // The page 4 coroutine only yields one frame. ExitEscape sends page 4 back to page
                // 1.
                if (PodstronT == 4)  StartCoroutine(EndNaliczanieWyniku());
                if (PodstronT == 5)  StartCoroutine(WyjscieZwiezy_5());
                if (PodstronT == 6)  StartCoroutine(KoniecZycia());
                if (PodstronT == 7)  StartCoroutine(StartGry_7());
            }
        }
    }
    /// <summary>
    /// Alpha of the black screen cover. Odslona and Zaslona animate it through
    /// floatProp("opacity"), which finds the property by this name, so renaming it breaks the
    /// fades. Each write pushes a black colour with this alpha to Zaslepka.
    /// </summary>
    [HideInInspector]
    public float opacity
    {
        get { return opacityT; }
        set
        {
            opacityT = value;
            Zaslepka.color = new Color(0f, 0f, 0f, value);
        }
    }

    void OnEnable()
    {
        // Removed again in OnDisable. StartGry_7 also unsubscribes for gameplay, and
        // SklepZZewnatrz_3 and KoniecZycia subscribe again.
        EasyTouch.On_Swipe += On_Swipe;
        InTower.gameObject.SetActive(false);
        // The tower interior starts hidden at 1% scale. SklepZZewnatrz_3 and KoniecZycia later
        // enable it at full size.
        InTower.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

    }

    void OnDisable()
    {
        EasyTouch.On_Swipe -= On_Swipe;
    }

    /// <summary>
    /// A right swipe on page 0 opens -1, a left swipe on -1 or 6 returns to 0, an up swipe on 1
    /// opens 2 only when SaWyniki is set, and a down swipe on 2 returns to 1. Every test checks a
    /// different direction, so one gesture changes the page at most once.
    /// </summary>
    void On_Swipe(Gesture gesture)
    {
        if (gesture.swipe == EasyTouch.SwipeType.Right && Podstrona==0)
        {
            Podstrona = -1;
        }

        if (gesture.swipe == EasyTouch.SwipeType.Left)
        {
            if (Podstrona == -1||Podstrona==6)
                Podstrona = 0;
        }

        if (gesture.swipe == EasyTouch.SwipeType.Up && Podstrona == 1 && SaWyniki)
        {
            Podstrona = 2;
        }

        if (gesture.swipe == EasyTouch.SwipeType.Down && Podstrona == 2)
        {
            Podstrona = 1;
        }
        
    }

    
    
    /// <summary>
    /// Boot coroutine. The cover starts opaque, the in-game HUD is hidden and the KamPoz on InTower
    /// is cached before any page is chosen, because IntroStart and StworzenieButonowZeStrGlownej
    /// use KamPozSkr.
    /// </summary>
    IEnumerator Start()
    {
        opacity = 1f;
        WylaczIntRzeczyWMenu();
        KamPozSkr = InTower.GetComponent<KamPoz>();
        yield return null;
        yield return new WaitForSeconds(0.15f);
        // Outside Movie mode the intro plays once. The first launch shows page -2 and saves
        // DataCR.Intro, so later launches go to page 5, which builds the menu and ends on page 0
        // or 7. In Movie mode page -2 is always chosen.
        if (!Master.instance.Movie)
        {
            if (DataCR.instance.Intro == false)
            {
                Podstrona = -2;
                DataCR.instance.Intro = true;
                DataCR.instance.SaveZmienne();
            }
            else
            {
                Podstrona = 5;
            }
        }
        else
        {
            Podstrona = -2;
        }
        
        // Both top bars are parked at y 150, and StartGry_7 slides them down to y 0 when play
        // begins.
        TopLinGame.transform.localPosition =  new Vector3(0f, 150f, 0f);
        TopInGame.transform.localPosition =new Vector3(0f, 150f, 0f);
        Odslona();

        yield return null;
        
        GradientBackground.instance.ZestawKolorow(DataCR.instance.LevelExp,Master.instance.KtorySwiat(DataCR.instance.LevelExp));
        yield return new WaitForSeconds(2f);
        
        // Menu music starts only if play is off and the page is not 7, so it does not replace the
        // track that StartGry_7 loads.
        if ((!Master.instance.GameOn) && (PodstronT!=7))
        {

            AudioClip muzkaWgrze = Resources.Load("M/Return_of_the_King-60_sec", typeof(AudioClip)) as AudioClip;
            AudioManager.instance.MusicSource.clip = muzkaWgrze;
            AudioManager.instance.MusicSource.Play();
        }

        GradientBackground.instance.ZestawKolorow(DataCR.instance.LevelExp, Master.instance.KtorySwiat(DataCR.instance.LevelExp));
        
    }

    public void WczytajZamek()
    {
        
    }
    /// <summary>
    /// Fade-in: jumps the cover to opaque, tweens it to 0.0001 over 1.5 s and hides Zaslepka when
    /// done. Go.defaultEaseType is global and is read when a tween is created, so every tween in
    /// this class sets it right before Go.to. A tween created without doing so takes whatever the
    /// last caller set.
    /// </summary>
    public void Odslona()
    {
        opacity = 1f;
        Go.defaultEaseType = GoEaseType.Linear;
        Go.to(this, 1.5f, new GoTweenConfig().floatProp("opacity", 0.0001f)
            .onComplete(c =>
            {
                OdslonaKoniec();
            }));
    }
    /// <summary>
    /// Fade-out to opaque over 0.5 s. Unlike Odslona it leaves Zaslepka active, so the screen stays
    /// black until the next Odslona.
    /// </summary>
    public void Zaslona()
    {
        Zaslepka.gameObject.SetActive(true);
        opacity = 0.0f;
        Go.defaultEaseType = GoEaseType.Linear;
        Go.to(this, 0.5f, new GoTweenConfig().floatProp("opacity", 1f));
    }

    private void OdslonaKoniec()
    {
        Zaslepka.gameObject.SetActive(false);
    }
    public void ResetujLewel()
    {
    }
    /// <summary>
    /// Page -3: covers the screen, waits out the 0.5 s fade, tears down the level and resets the
    /// game. It then switches to the given page (-2 from the setter) and fades back in.
    /// </summary>
    private IEnumerator WejscieWIntro(int ktoraPodsrona)
    {
        Zaslona();
        yield return new WaitForSeconds(0.5f);
        KasujTeren1();
        // One frame passes between destroying pool "P" and creating its replacement in
        // KasujTeren2.
        yield return null;
        KasujTeren2();
        Master.instance.ResetowanieGry();
        Podstrona = ktoraPodsrona;
        
        Odslona();
    }
    /// <summary>
    /// First half of a level teardown: removes terrains, despawns the "GUI" pool and destroys the
    /// "P" pool. It must be followed by KasujTeren2, which recreates "P".
    /// </summary>
    public void KasujTeren1()
    {
        Master.instance.UsunWszystkiTereny();
        PoolManager.Pools["GUI"].DespawnAll();
        PoolManager.Pools.Destroy("P");
    }

    /// <summary>
    /// Second half of the teardown: instantiates a new Pool_P, hands it to Master.PoolP and
    /// destroys both menu buttons. StworzenieBtn must run before anything tweens BtnMenuLeft or
    /// BtnMenuRight again.
    /// </summary>
    public void KasujTeren2()
    {
        var Pool_P = Resources.Load("Prefab/Pool_P", typeof(GameObject)) as GameObject;
        Pool_P = Instantiate(Pool_P) as GameObject;
        Master.instance.PoolP = Pool_P;

        Destroy(BtnMenuLeft.gameObject);
        Destroy(BtnMenuRight.gameObject);
    }

    /// <summary>
    /// Public exit from the intro: tears down and rebuilds the pool, then goes to page 5. Odslona
    /// first jumps the cover to opaque, so the switch happens behind a fade.
    /// </summary>
    public void KoniecIntroIPowrot()
    {
        StartCoroutine(KoniecIntroIPowrotE());
    }
    private IEnumerator KoniecIntroIPowrotE()
    {
        KasujTeren1();
        yield return null;
        KasujTeren2();
        Odslona();
        Podstrona = 5;
        
    }


    /// <summary>
    /// Page -2 intro: hides the HUD and builds the first castle of level 1's world at the fixed
    /// spot (-819, -5). It points the tower follower at its window and pans the camera from x -383
    /// to 270 over 16 s. Scripted beats follow at 6 s, 7 s and 9.5 s while the pan is still
    /// running. Nothing here changes the page.
    /// </summary>
    private IEnumerator IntroStart()
    {
        Master.instance.CamAudioListener.enabled = true;
        CoinsInGame.gameObject.SetActive(false);
        TotalCoinsObj.gameObject.SetActive(false);
        ButtonPauza.gameObject.SetActive(false);
        PlayerManager.instance.LifeSprite.gameObject.SetActive(false);

        yield return null;
        GameObject Teren = Resources.Load("Prefab/" + Master.instance.KtoryZamek(1, Master.instance.KtorySwiat(1)),
            typeof(GameObject)) as GameObject;
        // Passes level -1 for the colours, where the other calls pass DataCR.LevelExp.
        GradientBackground.instance.ZestawKolorow(-1, Master.instance.KtorySwiat(1));
        yield return null;
       
       
        ZEstawPlanOst.gameObject.SetActive(true);
        ZEstawPlanOst.transform.localPosition = new Vector3(-1502f, 66, ZEstawPlanOst.transform.localPosition.z);
        KoniecPlanOst.transform.localPosition =  new Vector3(-2000f, KoniecPlanOst.transform.localPosition.y, KoniecPlanOst.transform.localPosition.z);
        Master.instance.PozKoniec  = new Vector3(0, 0, 0);
        

        var TerenNew = Instantiate(Teren, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        Teren skrTeren = TerenNew.GetComponent<Teren>();
        skrTeren.Pierwszy = true;
        skrTeren.Intro = true;
        skrTeren.WykrNL.gameObject.SetActive(false);
        if (Master.instance.Movie)
        {
            skrTeren.Logo.gameObject.SetActive(false);
        }
        TerenNew.transform.localPosition = new Vector3(-819f, -5f, 0f);
        

        // SklepZZewnatrz_3 later uses this Okno as its zoom target, so page 3 needs a terrain
        // built here or in StworzenieButonowZeStrGlownej first.
        Okno = skrTeren.Okno;
        yield return null;
        
        KamPozSkr.Target = Okno;
        KamPozSkr.enabled = true;

        InTower.transform.localPosition = new Vector3(1f, 1f, 1f);
        Master.instance.KoniecPlanu0 = TerenNew.GetComponent<Teren>().KoniecPlanu0;

        Go.defaultEaseType = GoEaseType.QuadInOut;

        Camera_T.instance.transform.localPosition  = new Vector3(-383f, 18f, -600);
        // Stored in MyTweenKam so that a page change during the 16 s pan destroys it through the
        // Podstrona setter.
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 16f,
            new GoTweenConfig().localPosition(new Vector3(270f, -5f, -600f)));
        
        
        yield return new WaitForSeconds(6f);
        skrTeren.WozThief.transform.parent.gameObject.SetActive(true);

        yield return new WaitForSeconds(1f);
        skrTeren.Anim.Play("Help", 0, 0f);

        yield return new WaitForSeconds(2.5f);
        Camera_T.instance.Offset = 160;
        

    }
    /// <summary>
    /// Page 0 main menu: shows total coins and kills earlier tweens. It slides the camera to x 280,
    /// brings the right button to -160 and sends the left button off to -40000, then sways the
    /// camera until the page changes.
    /// </summary>
    private IEnumerator StronaGlowna_0()
    {
        CoinsInGame.gameObject.SetActive(false);
        TotalCoinsObj.gameObject.SetActive(true);
        ButtonPauza.gameObject.SetActive(false);

        
        Resources.UnloadUnusedAssets();


        KasujTweeny();

        Go.defaultEaseType = GoEaseType.ElasticOut;
        // Poz is the world position, but only its z reaches the local-position target; x and y are
        // fixed at 280 and 18.
        var Poz = Camera_T.instance.transform.position;
        var PrzesuniecieX = 280;
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(PrzesuniecieX, 18f, Poz.z)));

        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam2 = Go.to(BtnMenuRight, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(-160f, 0f, 0f)));

        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam3 = Go.to(BtnMenuLeft, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(-40000f, 0f, 0f)));


        yield return new WaitForSeconds(0.25f);

        // The left button is deactivated only if the page is still 0 after 0.25 s. More__minus1
        // turns it back on.
        if (PodstronT == 0)
        {
            BtnMenuLeft.gameObject.SetActive(false);
        }

        
        
        yield return new WaitForSeconds(1f);

        // Each sway phase runs up to 400 frames of SmoothDamp with a 2 s smooth time. The first
        // phase targets x 285 with Offset 160 and the second targets x 275 with Offset 170; at 60
        // fps a phase lasts about 6.7 s. Every frame rechecks PodstronT, so leaving page 0 stops
        // the sway within a frame.
        while (PodstronT == 0)
        {
            int Liczba = 400;
            Camera_T.instance.SpeedZoom = 3f;
            Camera_T.instance.Offset = 160f;
            var NewPoz = new Vector3(PrzesuniecieX+5f, Camera_T.instance.transform.position.y, Camera_T.instance.transform.position.z);
            SmothMove = Camera_T.instance.transform.position.x;
            while (Liczba > 0 && PodstronT == 0)
            {
                Liczba -= 1;
                // Vel is not reset between phases, so each reversal starts with the velocity left
                // from the previous one.
                SmothMove = Mathf.SmoothDamp(SmothMove, NewPoz.x, ref Vel, 2f);
                Camera_T.instance.transform.position = new Vector3(SmothMove, Camera_T.instance.transform.position.y, Camera_T.instance.transform.position.z);
                yield return new WaitForEndOfFrame();
            }
            Camera_T.instance.SpeedZoom = 3f;
            Camera_T.instance.Offset = 170f;
            Liczba = 400;
            NewPoz = new Vector3(PrzesuniecieX-5f,  Camera_T.instance.transform.position.y,  Camera_T.instance.transform.position.z);
            SmothMove = Camera_T.instance.transform.position.x;
            while (Liczba > 0 && PodstronT == 0)
            {
                Liczba -= 1;
                SmothMove = Mathf.SmoothDamp(SmothMove, NewPoz.x, ref Vel, 2f);
                Camera_T.instance.transform.position = new Vector3(SmothMove, Camera_T.instance.transform.position.y, Camera_T.instance.transform.position.z);
                yield return new WaitForEndOfFrame();
            }
        }

    }

    /// <summary>
    /// Page -1: turns the left button on and moves the camera to x -150. It pushes the right button
    /// out to 36000 and brings the left button to 0, then pulses Offset between 180 and 170.
    /// </summary>
    private IEnumerator More__minus1()
    {
        ButtonPauza.gameObject.SetActive(false);
        BtnMenuLeft.gameObject.SetActive(true);
        KasujTweeny();

        
        Go.defaultEaseType = GoEaseType.ElasticOut;
        var Poz = Camera_T.instance.transform.position;
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(-150f, Poz.y, Poz.z)));

        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam2 = Go.to(BtnMenuRight, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(36000f, 0f, 0f)));

        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam3 = Go.to(BtnMenuLeft, 1.5f,
            new GoTweenConfig().localPosition(new Vector3(0f, 0f, 0f)));

        yield return new WaitForSeconds(1.5f);
        
        // The page is tested once per 6 s cycle, so after page -1 is left this loop can still set
        // Offset for up to 6 s.
        while (PodstronT == -1)
        {
            Camera_T.instance.Offset = 180f;
            yield return new WaitForSeconds(3f);
            Camera_T.instance.Offset = 170f;
            yield return new WaitForSeconds(3f);
        }

    }

    /// <summary>
    /// Destroys whichever of the three stored tweens exist and also removes them from Go.
    /// </summary>
    void KasujTweeny()
    {
        if (MyTweenKam3 != null)
            MyTweenKam3.destroy();
            
        if (MyTweenKam2 != null)
            MyTweenKam2.destroy();
            
        if (MyTweenKam != null)
            MyTweenKam.destroy();
        Go.removeTween(MyTweenKam3);
        Go.removeTween(MyTweenKam2);
        Go.removeTween(MyTweenKam);
    }
    /// <summary>
    /// Page 7 starts play. Swipes are unhooked so gestures cannot switch pages mid-game, the tower
    /// follower stops, the right button leaves and the play music starts. Each later step checks
    /// that the page is still 7, since it may change during the waits.
    /// </summary>
    private IEnumerator StartGry_7()
    {

        EasyTouch.On_Swipe -= On_Swipe;
        KasujTweeny();
        KamPozSkr.enabled = false;
        Go.defaultEaseType = GoEaseType.QuartIn;

        MyTweenKam2 = Go.to(BtnMenuRight, 0.3f,
            new GoTweenConfig().localPosition(new Vector3(40000f, 0f, 0f)));
        AudioClip muzkaWgrze = null;
        muzkaWgrze = Resources.Load("M/GodRestYe", typeof(AudioClip)) as AudioClip;

        AudioManager.instance.MusicSource.clip = muzkaWgrze;
        AudioManager.instance.MusicSource.Play();

        yield return new WaitForSeconds(0.2f);
        if (Podstrona == 7)
        {
            Destroy(BtnMenuLeft.gameObject);
            Destroy(BtnMenuRight.gameObject);

        
            Go.defaultEaseType = GoEaseType.QuadOut;
            // Top bars come down from y 150, set in Start, to y 0.
            Go.to(TopLinGame, 0.3f,
                new GoTweenConfig().localPosition(new Vector3(0f, 0f, 0f)));

            Go.defaultEaseType = GoEaseType.QuadOut;
            Go.to(TopInGame, 0.3f,
                new GoTweenConfig().localPosition(new Vector3(0f, 0f, 0f)));
           
            if (TerStart.instance != null) TerStart.instance.Ksiezniczka.SetActive(false);
           

        }

        // This call runs even if the page changed during the 0.2 s wait.
        Teren.instance.PlayAnimKsiez();
        yield return new WaitForSeconds(1.5f);
        if (Podstrona == 7)
        {
            // After 1.5 s, play begins, the window is broken, and WlaczIntRzeczyWMenu restores
            // life and shows the HUD.
            Master.instance.StartSinlePlay();
            Teren.instance.RozwalOkno();
            WlaczIntRzeczyWMenu();
        }
        
    }
    /// <summary>
    /// Page 1: closes End if present, builds the Store under StronyWwiezy once and reuses it
    /// afterwards, then plays it. The container slides to its origin over 1.65 s. Page 2 slides the
    /// same container to y 32000, so both pages share one container.
    /// </summary>
    private IEnumerator Sklep_1()
    {
        ButtonPauza.gameObject.SetActive(false);
        KasujTweeny();

        if (End != null) End.GetComponent<End>().Exit();
        if (Sklep == null)
        {
            GameObject SklepLoad = Resources.Load("Prefab/Store") as GameObject;
            Sklep = Instantiate(SklepLoad) as GameObject;
            Sklep.transform.parent = StronyWwiezy.transform;
            Sklep.transform.localPosition = new Vector3(0, 0f, 0);
            Sklep.transform.localScale = new Vector3(1f, 1f, 1f);
        }
        Sklep.GetComponent<Store>().Play();

        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam = Go.to(StronyWwiezy, 1.65f,
            new GoTweenConfig().localPosition(new Vector3(0f, 0f, 0f)));

        yield return null;
    }
    /// <summary>
    /// Page 2: hides the HUD, sets SaWyniki and closes the store. It builds End once at local y
    /// -800 under the container. Play is skipped when KoniecZycia has already played it, and then
    /// the container slides to y 32000.
    /// </summary>
    private IEnumerator End_2()
    {
        
        WylaczIntRzeczyWMenu();
        SaWyniki = true;
        KasujTweeny();
        if (Sklep != null) Sklep.GetComponent<Store>().Exit();
        if (End == null)
        {
            var strony = Resources.Load("Prefab/End") as GameObject;
            End = Instantiate(strony) as GameObject;
            End.transform.parent = StronyWwiezy.transform;
            End.transform.localPosition = new Vector3(0, -800f, 0);
            End.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        if (PoZabiciu==false)
            End.GetComponent<End>().Play();
        
        PoZabiciu = false;



        Go.defaultEaseType = GoEaseType.ElasticOut;
        MyTweenKam = Go.to(StronyWwiezy, 1.65f,
            new GoTweenConfig().localPosition(new Vector3(0f, 32000f, 0f)));

        yield return null;
    }

    /// <summary>
    /// Page 3: zooms the camera into Okno, tears down the level and rebuilds the pool as
    /// KasujTeren1/2 do, and destroys the menu buttons. The interior and window frame then grow
    /// into view, and the coroutine ends on page 1. Swipes are hooked again here because StartGry_7
    /// may have removed them.
    /// </summary>
    private IEnumerator SklepZZewnatrz_3()
    {
        EasyTouch.On_Swipe += On_Swipe;
        ButtonPauza.gameObject.SetActive(false);

        TotalCoinsObj.gameObject.SetActive(true);
        ObiektyManager.instance.LoadTextureAtlas();
        KasujTweeny();

        StronyWwiezy.transform.localPosition = new Vector3(0f, 00000f, 0f);

        // A new Store is created every time, whatever Sklep held before. Sklep_1 then finds it set
        // and only plays it.
        Sklep = Instantiate(Resources.Load("Prefab/Store") as GameObject) as GameObject;
        Sklep.transform.parent = StronyWwiezy.transform;
        Sklep.transform.localPosition = new Vector3(0, 0f, 0);
        Sklep.transform.localScale = new Vector3(1f, 1f, 1f);


        Go.defaultEaseType = GoEaseType.BackOut;
        var Poz = Camera_T.instance.transform.position;
        // Okno's world position is used as a local-position target for the camera.
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 0.5f,
            new GoTweenConfig().localPosition(new Vector3(Okno.transform.position.x, Okno.transform.position.y, Poz.z)));

        Go.defaultEaseType = GoEaseType.QuartIn;

        MyTweenKam2 = Go.to(BtnMenuRight, 0.3f,
            new GoTweenConfig().localPosition(new Vector3(40000f, 0f, 0f)));
        Camera_T.instance.SpeedZoom = 0.98f;

        Camera_T.instance.Offset = 1;

        yield return new WaitForSeconds(0.3f);
        Camera_T.instance.SpeedZoom = 0.18f;
        Camera_T.instance.Offset = 1;

        yield return new WaitForSeconds(0.2f);
        ZEstawPlanOst.gameObject.SetActive(false);
        Master.instance.UsunWszystkiTereny();
        PoolManager.Pools["GUI"].DespawnAll();
        PoolManager.Pools.Destroy("P");

        // One frame passes after destroying pool "P" before the new Pool_P is created, matching
        // the KasujTeren1/KasujTeren2 split.
        yield return null;

        var Pool_Pnew = Resources.Load("Prefab/Pool_P", typeof(GameObject)) as GameObject;
        Pool_Pnew = Instantiate(Pool_Pnew) as GameObject;
        Master.instance.PoolP = Pool_Pnew;


        KamPozSkr.enabled = false;
        InTower.localPosition = new Vector3(0f, 00000f, 0f);
        KameraWint.SetActive(true);
        Camera_T.instance.SpeedZoom = 0.04f;

        Destroy(BtnMenuLeft.gameObject);
        Destroy(BtnMenuRight.gameObject);


        InTower.gameObject.SetActive(true);
        Go.defaultEaseType = GoEaseType.ElasticOut;
        Go.to(InTower, 0.9f,
            new GoTweenConfig().scale(new Vector3(1f, 1f, 1f)));

        Go.defaultEaseType = GoEaseType.QuadOut;
        Go.to(RamaOkna, 0.4f,
            new GoTweenConfig().scale(new Vector3(200f, 200f, 5f)));
        Resources.UnloadUnusedAssets();
        
        yield return new WaitForSeconds(0.1f);
        Podstrona = 1;
    }

    /// <summary>
    /// Page 5 leaves the tower: resets the game, clears SaWyniki, closes Store and End, and
    /// rebuilds terrain and menu buttons. It shrinks the interior away, then destroys Store and End
    /// so the next visit recreates them. It ends on page 7 when WlaczGreZMenu asked for play,
    /// otherwise on page 0. Start also reaches the menu through this page.
    /// </summary>
    private IEnumerator WyjscieZwiezy_5()
    {
        
        ButtonPauza.gameObject.SetActive(false);
        KasujTweeny();
        Master.instance.ResetowanieGry();
        SaWyniki = false;
        PlayerManager.instance.LewelExpLabel.text = DataCR.instance.LevelExp.ToString();

        if (Sklep != null) Sklep.GetComponent<Store>().Exit();
        if (End != null) End.GetComponent<End>().Exit();

        Go.defaultEaseType = GoEaseType.QuartInOut;
        var Poz = Camera_T.instance.transform.position;
        var PrzesuniecieX = 280;
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 0.9f,
            new GoTweenConfig().localPosition(new Vector3(PrzesuniecieX, 18f, Poz.z)));

        Camera_T.instance.SpeedZoom = 0.04f;
        // Must run before BtnMenuLeft is touched below, since the previous buttons may already be
        // destroyed.
        StworzenieButonowZeStrGlownej();


        BtnMenuLeft.gameObject.SetActive(false);
        KameraWint.SetActive(false);
        Go.defaultEaseType = GoEaseType.QuadOut;

        Go.to(InTower, 0.1f,
          new GoTweenConfig().scale(new Vector3(0.01f, 0.01f, 0.01f)));

        Go.defaultEaseType = GoEaseType.QuadOut;
        Go.to(RamaOkna, 0.15f,
            new GoTweenConfig().scale(new Vector3(0.01f, 0.01f, 0.01f)));

        Camera_T.instance.SpeedZoom = 0.2f;
        Camera_T.instance.Offset = 160f;

        yield return new WaitForSeconds(0.15f);
        InTower.gameObject.SetActive(false);
        // The fields are nulled after Destroy so that the null checks in Sklep_1, End_2 and here
        // treat the pages as absent and rebuild them.
        if (Sklep != null)
        {
            Sklep.GetComponent<Store>().Kasuj();
            Destroy(Sklep.gameObject);
            Sklep = null;
        }

        if (End != null)
        {
            End.GetComponent<End>().Kasuj();
            Destroy(End.gameObject);
            End = null;
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
        

        

        Camera_T.instance.SpeedZoom = 0.6f;
        KameraWint.SetActive(false);

        ZEstawPlanOst.gameObject.SetActive(true);

        // Same placement as in IntroStart, except y is 100 instead of 66.
        ZEstawPlanOst.transform.localPosition = new Vector3(-1502f, 100, ZEstawPlanOst.transform.localPosition.z);
        KoniecPlanOst.transform.localPosition =  new Vector3(-2000f, KoniecPlanOst.transform.localPosition.y, KoniecPlanOst.transform.localPosition.z);
        yield return new WaitForSeconds(0.2f);

        ObiektyManager.instance.UnloadTextureAtlas();
        Resources.UnloadUnusedAssets();
        GC.Collect();
        ReserWyjsciuZWiezy();

        
        // The flag is cleared before the switch, so a later page 5 returns to the menu.
        if (WlaczGreZMenuB)
        {
            WlaczGreZMenuB = false;
            Podstrona = 7;
        }
        else
        {
            Podstrona = 0;
        }

        
    }
    /// <summary>
    /// Sets Master.idLewel to 0, restores camera damping from SetdampTime and calls ResetCam.
    /// </summary>
    private void ReserWyjsciuZWiezy()
    {
        Master.instance.idLewel = 0;

        Camera_T.instance.dampTime = Camera_T.instance.SetdampTime;
        Camera_T.instance.ResetCam();
    }
    private IEnumerator EndNaliczanieWyniku()
    {
        yield return null;

    }

    /// <summary>
    /// Page 6: menu music, swipes on again, HUD hidden. A new End is built in the container, played
    /// at once and marked with PoZabiciu, and the container slides from x 100000 to (0, 32000).
    /// After 0.26 s it calls Naliczaj, retargets the camera to Master, removes the player, and
    /// tears down terrain, clouds and pools before rebuilding Pool_P and switching to page 2.
    /// </summary>
    private IEnumerator KoniecZycia()
    {
        AudioClip muzkaWgrze = Resources.Load("M/Return_of_the_King-60_sec", typeof(AudioClip)) as AudioClip;    
        EasyTouch.On_Swipe += On_Swipe;
        AudioManager.instance.MusicSource.clip = muzkaWgrze;
        AudioManager.instance.MusicSource.Play();
        WylaczIntRzeczyWMenu();
        Master.instance.CamAudioListener.enabled = true;
        yield return null;
        ObiektyManager.instance.LoadTextureAtlas();

        KasujTweeny();
        var strony = Resources.Load("Prefab/End") as GameObject;
        End = Instantiate(strony) as GameObject;
        End.transform.parent = StronyWwiezy.transform;
        StronyWwiezy.transform.localPosition = new Vector3(100000, 32000f, 0f);
        End.transform.localPosition = new Vector3(0, -800f, 0);
        End.transform.localScale = new Vector3(1f, 1f, 1f);
        PoZabiciu = true;
        End.GetComponent<End>().Play();


        InTower.transform.localScale = new Vector3(1f, 1f, 1f);
        InTower.gameObject.SetActive(true);
        // The frame RamaOkna is hidden here, whereas page 3 scales it up.
        RamaOkna.gameObject.SetActive(false);

        
        InTower.GetComponent<KamPoz>().enabled = false;


        InTower.transform.localPosition = new Vector3(1f, 1f, 1f);
        Go.defaultEaseType = GoEaseType.QuintOut;
        Go.to(StronyWwiezy, 0.85f,
            new GoTweenConfig().localPosition(new Vector3(0f, 32000f, 0f)));


        Go.defaultEaseType = GoEaseType.QuadOut;
        var Poz = Camera_T.instance.transform.position;
        // A 500-unit sideways camera move over 0.24 s, finished before the 0.26 s wait ends.
        MyTweenKam = Go.to(Camera_T.instance.gameObject.transform, 0.24f,
            new GoTweenConfig().localPosition(new Vector3(Poz.x +500, Poz.y, Poz.z)));

        PoolManager.Pools["GUI"].DespawnAll();

        yield return new WaitForSeconds(0.26f);
        End.GetComponent<End>().Naliczaj();
        KameraWint.SetActive(true);
        Camera_T.instance.target = Master.instance.transform;
        Camera_T.instance.ResetCam();
        Camera_T.instance.transform.position =  new Vector3(Master.instance.transform.position.x, 18f, Camera_T.instance.transform.position.z);
        
        if (Master.instance.Player!=null) Destroy(Master.instance.Player.gameObject);
        Camera_T.instance.ZoomInG = 0f;

        Camera_T.instance.SpeedZoom = 0.18f;

        Camera_T.instance.Offset = 1;


        Master.instance.UsunWszystkiTereny();
        Master.instance.UsunChmury();
        Destroy(Master.instance.DoSakowania);
        PoolManager.Pools["GUI"].DespawnAll();
        PoolManager.Pools.Destroy("P");

        yield return null;

        var Pool_Pnew = Resources.Load("Prefab/Pool_P", typeof(GameObject)) as GameObject;
        Pool_Pnew = Instantiate(Pool_Pnew) as GameObject;
        Master.instance.PoolP = Pool_Pnew;

        yield return new WaitForSeconds(0.3f);
        ZEstawPlanOst.gameObject.SetActive(false);
        Resources.UnloadUnusedAssets();
        GC.Collect();

        // End_2 reuses this End, skips its Play because PoZabiciu is set, and tweens the container
        // to where it already is.
        Podstrona = 2;
    }


    /// <summary>
    /// Builds the menu scene for the current level: new menu buttons and the first castle of the
    /// current world at the intro's spot, with the tower follower aimed at its window. Unlike
    /// IntroStart it does not set Intro or hide Logo.
    /// </summary>
    private void StworzenieButonowZeStrGlownej()
    {
       
        GameObject Teren = Resources.Load("Prefab/" + Master.instance.KtoryZamek(DataCR.instance.LevelExp,Master.instance.KtorySwiat(DataCR.instance.LevelExp)),
            typeof(GameObject)) as GameObject;
        
        StworzenieBtn();

        Master.instance.PozKoniec = new Vector3(0, 0, 0);

        var TerenNew = Instantiate(Teren, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        Teren skrTeren =  TerenNew.GetComponent<Teren>();
        skrTeren.Pierwszy = true;
        skrTeren.WykrNL.gameObject.SetActive(false);
        TerenNew.transform.localPosition  = new Vector3(-819f, -5f, 0f);

        Okno = skrTeren.Okno;
        KamPozSkr.Target = Okno;
        KamPozSkr.enabled = true;

        InTower.transform.localPosition = new Vector3(1f, 1f, 1f);
        Master.instance.KoniecPlanu0 = TerenNew.GetComponent<Teren>().KoniecPlanu0;
    }

    /// <summary>
    /// Creates both menu buttons from prefabs, the left under Master.AnchorCenter and the right
    /// under AnchorRight. Both are at scale 40 and parked 40000 units off to either side, and pages
    /// 0 and -1 slide them into view.
    /// </summary>
    public void StworzenieBtn()
    {
        var BtnMenuLeftPobraniePre = Resources.Load("Prefab/MenuBtnKontL", typeof(GameObject)) as GameObject;
        var BtnMenuRightPobraniePre = Resources.Load("Prefab/MenuBtnKontR", typeof(GameObject)) as GameObject;

        GradientBackground.instance.ZestawKolorow(DataCR.instance.LevelExp, Master.instance.KtorySwiat(DataCR.instance.LevelExp));
        var BtnMenuLeftPrefab = Instantiate(BtnMenuLeftPobraniePre) as GameObject;
        BtnMenuLeftPrefab.transform.parent = Master.instance.AnchorCenter.transform;
        BtnMenuLeftPrefab.transform.localScale = new Vector3(40f, 40f, 40f);
        BtnMenuLeftPrefab.transform.localPosition = new Vector3(-40000f, 0f, 0f);
        BtnMenuLeft = BtnMenuLeftPrefab.transform;

        var BtnMenuRightPrefab = Instantiate(BtnMenuRightPobraniePre) as GameObject;
        BtnMenuRightPrefab.transform.parent = Master.instance.AnchorRight.transform;
        BtnMenuRightPrefab.transform.localScale = new Vector3(40f, 40f, 40f);
        BtnMenuRightPrefab.transform.localPosition = new Vector3(40000f, 0f, 0f);
        BtnMenuRight = BtnMenuRightPrefab.transform;

        
    }

    /// <summary>
    /// Public request to play from the menu: page 5 runs and, seeing the flag, moves to 7. If the
    /// page is already 5, the setter ignores the write and the flag waits for the next page-5 run.
    /// </summary>
    public void WlaczGreZMenu()
    {
        WlaczGreZMenuB = true;
        Podstrona = 5;
    }

    /// <summary>
    /// Back key, by page. On 7 the first press pauses, and a press while paused unpauses and calls
    /// Master.WyjscieZGry. Pages 2 and 4 go to 1, page 1 goes to 5 and page -1 goes to 0. On -3, -2
    /// or 0 it opens the exit window when OknoTemp is null and closes it otherwise. Pages 3, 5 and
    /// 6 ignore the key.
    /// </summary>
    public void ExitEscape()
    {
        if (Podstrona==7 && !Master.instance.Pauza)
        {
            Master.instance.Pauza = true;
        }else if (Podstrona ==7 && Master.instance.Pauza)
        {
            Master.instance.Pauza = false;
            Master.instance.WyjscieZGry();
        } else if (Podstrona==2 || Podstrona==4)
        {
            Podstrona = 1;
        } else if (Podstrona == 1)
        {
            Podstrona = 5;
        } else if (Podstrona == -1)
        {
            Podstrona = 0;
        } else if (Podstrona == -3 || Podstrona == 0|| Podstrona==-2)
        {
            if (Master.instance.OknoSkr.OknoTemp==null){
                Master.instance.OknoSkr.OtworzOknoExit();
            }
            else
            {
                Master.instance.OknoSkr.SkasujOkno();
            }
        }
        
    }

    /// <summary>
    /// Calls OdsierzRzeczy, resets Life to StartLife and shows the in-game HUD.
    /// </summary>
    private void WlaczIntRzeczyWMenu()
    {
        PlayerManager.instance.OdsierzRzeczy();
        PlayerManager.instance.Life = PlayerManager.instance.StartLife;
        TurnOnBinGame();
    }

    private void WylaczIntRzeczyWMenu()
    {
        TurnOFFBinGame();
    }

    /// <summary>
    /// Turns on CoinsInGame, the pause button and the life sprite, and turns off TotalCoinsObj.
    /// TurnOFFBinGame is the exact reverse.
    /// </summary>
    public void TurnOnBinGame()
    {
        CoinsInGame.gameObject.SetActive(true);
        TotalCoinsObj.gameObject.SetActive(false);
        ButtonPauza.gameObject.SetActive(true);
        PlayerManager.instance.LifeSprite.gameObject.SetActive(true);
    }
    public void TurnOFFBinGame()
    {
        CoinsInGame.gameObject.SetActive(false);
        TotalCoinsObj.gameObject.SetActive(true);
        ButtonPauza.gameObject.SetActive(false);
        PlayerManager.instance.LifeSprite.gameObject.SetActive(false);
    }
}
