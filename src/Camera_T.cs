/*
 * Follows the player target in a 2D orthographic view each physics step, holding it at a chosen
 * viewport spot and zooming by speed and height above ground. FixedUpdate casts a ray down from
 * the target, picks an extra size and a vertical anchor shift from the hit distance and the Master
 * player script's ground state, and adds a speed-based zoom. It then eases the viewport anchor,
 * the follow position and the orthographic size. Shake and Hit tween Kam's transform and put it
 * back at local zero when done, while ResetCam restores the tracking state.
 */
using UnityEngine;
/// <summary>
/// Kamera do Kulki na scenie
/// </summary>
public class Camera_T : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; ResetCam also writes SpeedZoom through it.
    /// </summary>
    static public Camera_T instance;
	public Transform target;
    public float SpeedZoomSet = 0.5f;
    public float SpeedZoom = 0.9f;

    Transform trans;
    public float Offset;
    public float OffsetY;
    /// <summary>
    /// Current smoothed orthographic size, eased toward Offset.
    /// </summary>
    float Skala;
    /// <summary>
    /// Current viewport Y at which the target is held, eased toward OffsetY.
    /// </summary>
    float SkalaY;
    Vector3 Velpcity = Vector3.zero;

    float Vel;
    float VelY;
    public float SetdampTime = 0.25f;
    public float DampTimeY = 1.0f;
    public float dampTime = 0.5f;
    public float OffsetX = 0.1f;
    public float SpeedXOffset = 1.5f;
    /// <summary>
    /// Current viewport X anchor, eased toward OffsetX.
    /// </summary>
    float VelKamX;
    float VelX;
    public float VelDamp;
    float VelD;

   
    public Vector2 PozNaEkranie;
    public Camera Kam;
    public Camera Kam2;

    public bool wycentruj = false;
    public bool wycentrujKAm = false;
    public LayerMask LayerCelWidzi;
    public float ZoomInG;

    Vector3 delta;

    public bool Wwodzie;
    void Awake()
    {
        instance = this;
        
    }
    public float AddOfsetX;
    /// <summary>
    /// Restores the values Start sets and also clears the centering flags, the extra zoom, the
    /// follow velocity and AddOfsetX, so a restarted run does not inherit the previous smoothing
    /// state.
    /// </summary>
    public void ResetCam()
    {
        wycentruj = false;
        wycentrujKAm = false;
        ZoomInG = 0;
        SpeedXOffset = 0.8f;
        instance.SpeedZoom = 0.5f;
        Skala = Kam.orthographicSize;
        delta = new Vector3(0, 0, 0);
        Offset = 180.0f;
        OffsetY = 0.5f;
        SkalaY = 0.5f;
        OffsetX = 0.1f;
        VelKamX = 0.2f;
        Velpcity = Vector3.zero;
        VelD = SetdampTime;
        Wwodzie = false;
        AddOfsetX = 0;
    }
    void Start()
    {
        trans = transform;
        target = Master.instance.Player;
        Skala = Kam.orthographicSize;
        Offset = 180.0f;
        OffsetY = 0.5f;
        SkalaY = 0.5f;
        OffsetX = 0.1f;
        VelKamX = 0.2f;

    }
    void Update()
    {
        // Holding A sets AddOfsetX to 0.1; FixedUpdate adds it to OffsetX in the speed bands from
        // 30 upward, and only ResetCam sets it back to zero.
        if (Input.GetKey(KeyCode.A))
        {
            instance.AddOfsetX = 0.1f;
        }
    }
    GoTween TwenShake;
    /// <summary>
    /// Any running shake is cancelled before a new one starts, and on completion NaKoniec returns
    /// Kam to local zero.
    /// </summary>
    public void Shake(float time, float ForceShake)
    {
        //potrząsanie kamerą ze względu na czas i siłę
        if (TwenShake != null)
        {
            TwenShake.destroy();
        }
        Go.removeTween(TwenShake);
        Go.defaultEaseType = GoEaseType.QuadOut;

        TwenShake = Go.to(Kam.transform, time, new GoTweenConfig()
             .shake(new Vector3(ForceShake, ForceShake, 0), GoShakeType.Position, 1, true)
             .onComplete(c => NaKoniec())
             );
    }
    GoTween TweenHit;
    /// <summary>
    /// Stops both an earlier hit tween and any shake first, so the two never fight over Kam's
    /// position, then moves Kam's local position toward X, Y with a back-in ease.
    /// </summary>
    public void Hit(float time,float X,float Y)
    {
        if (TweenHit != null)
        {
            TweenHit.destroy();
        }
        Go.removeTween(TweenHit);
        if (TwenShake != null)
        {
            TwenShake.destroy();
        }
        Go.removeTween(TwenShake);
        Go.defaultEaseType = GoEaseType.BackIn;

        TweenHit = Go.to(Kam.transform, time, new GoTweenConfig()
            .localPosition(new Vector3(X, Y, 0), true)
            .onComplete(c => NaKoniec())
            );
    }
    void NaKoniec()
    {
        Kam.transform.localPosition = new Vector3(0, 0, 0);
    }
    public float AddY = 0f;
    void FixedUpdate()
    {
        if (target != null && Master.instance.PlayerSkr != null)
        {


            // Above speed 270 the follow damping target drops to 0.2 so the camera keeps up with a
            // fast ball.
            if (Kulka.instance.rigidbody2D.velocity.magnitude > 270)
            {
                dampTime = 0.2f;
            }
            else
            {
                dampTime = SetdampTime;
            }

            // OffDoDodania is the extra orthographic size added to a base of 20; AddY shifts the
            // vertical anchor.
            float OffDoDodania = 0;

            AddY = 0f;

            //sprawdzenie co jest pod spodem
            Vector3 GAME = target.transform.TransformDirection(new Vector3(0f, -1f, 0.0f));
            // The ray follows the target's local down direction, so a tilted target looks along
            // its tilt; it reaches 5000 units and hits only LayerCelWidzi.
            RaycastHit2D hit = Physics2D.Raycast(target.position, new Vector2(GAME.x, GAME.y), 5000.0f, LayerCelWidzi);

            // In the air, a hit under 200 units adds 50 plus the distance, one between 200 and 400
            // adds 200, and one above 400 adds 280; a rising ball raises the anchor more. For
            // example, a distance of 120 gives 170 extra size. A distance of exactly 200 or 400
            // matches neither inner test and keeps 80.
            if (!Master.instance.PlayerSkr.underGround && !Master.instance.PlayerSkr.NaZiemi && !Wwodzie) //sprawdzenie czy nie jest schowana
            {
                if (hit.collider != null)
                {
                    float distance = hit.distance;

                    if (distance < 200)
                    {
                        OffDoDodania = 50 + distance;

                        if (Kulka.instance != null)
                        {
                            if (Kulka.instance.rigidbody2D.velocity.y > 0)
                            {
                                AddY = 0.45f;
                            }
                            else
                            {
                                AddY = 0.0f;
                            }
                        }

                    }
                    else
                    {
                        OffDoDodania = 80f;

                        if (distance > 200 && distance < 400)
                        {
                            OffDoDodania = 200;
                            if (Kulka.instance != null)
                            {
                                if (Kulka.instance.rigidbody2D.velocity.y > 0)
                                {
                                    AddY = 0.85f;
                                }
                                else
                                {
                                    AddY = 0.2f;
                                }
                            }
                        }
                        else
                        {
                            if (distance > 400)
                            {
                                AddY = 0.35f;
                                OffDoDodania = 280;
                            }
                        }

                    }
                }
            }
            else
            {
                // When the ball is hidden or grounded: off the ground, a TimeG under 100 gives 80
                // and a slight downward anchor, otherwise 200; on the ground and not underground,
                // SkalaY is capped at 0.4 at once instead of easing down.
                AddY = 0.0f;
                if (!Master.instance.PlayerSkr.NaZiemi)
                {



                    if (Master.instance.PlayerSkr.TimeG < 100)
                    {
                        OffDoDodania = 80;
                        AddY = -0.15f;
                    }
                    else
                    {
                        OffDoDodania = 200.0f;
                        AddY = 0f;
                    }                  
                }
                else
                {
                    if (Master.instance.PlayerSkr.NaZiemi && !Master.instance.PlayerSkr.underGround)
                    {
                        if(SkalaY>0.4f)
                        {
                            SkalaY = 0.4f;
                        }
                        AddY = 0f;
                        OffDoDodania = 80;
                    }
                }
            }
            // Water overrides every AddY chosen above.
            if (Wwodzie)
            {
                AddY = -0.35f;
            }

            //dodatkowe ustawienie FV
            Rigidbody2D rb = Master.instance.Player.rigidbody2D;
            float SilaAddgwiazda = 0;

            // A speed above 60 adds 40 plus a tenth of the speed to the size, so speed 200 adds
            // 60; at 60 or below it adds nothing.
            float MojaSila = rb.velocity.magnitude;
            if (MojaSila > 60f)
            {
                SilaAddgwiazda = 40 + MojaSila / 10f;
            }
            else
            {
                SilaAddgwiazda = 0;
            }

            //ustawienie OffX
            if (MojaSila >= 150 && MojaSila < 300)
            {
                OffsetX = 0.1f + AddOfsetX;
            }
            else
            {
                if (MojaSila >= 300)
                {
                   OffsetX = 0.05f + AddOfsetX;
                }
                else
                {
                    if (MojaSila < 30)
                    {
                        OffsetX = 0.25f;
                    }
                    else
                    {
                        if (MojaSila >= 30 && MojaSila < 150)
                        {
                            OffsetX = 0.2f + AddOfsetX;
                        }
                    }
                }
            }
            // Centering moves the anchor to 0.4 across and 0.15 up, and it sets 100 extra size
            // when the target sits outside viewport heights 0.3 to 0.6.
            if (wycentruj || wycentrujKAm)
            {
                OffsetX = 0.4f;
                AddY = 0.15f;
                Offset = 150f + ZoomInG;
                Vector3 NaEkranie = Kam.WorldToViewportPoint(target.position);
                if (NaEkranie.y > 0.6f || NaEkranie.y < 0.3f)
                {
                    OffDoDodania = 100;
                }
            }

            // Example: a grounded target moving at speed 40 gets 20 + 80 + 0 + ZoomInG, which is
            // 100 when ZoomInG is zero.
            Offset = 20.0f + OffDoDodania + SilaAddgwiazda + ZoomInG;

            if (Master.instance.PlayerSkr.underGround)
            {
                OffsetY = 0.35f + AddY;
            }
            else
            {
                OffsetY = 0.55f + AddY;
            }

            // The two anchor axes are smoothed separately, the vertical one over DampTimeY and the
            // horizontal one over SpeedXOffset.
            SkalaY = Mathf.SmoothDamp(SkalaY, OffsetY, ref VelY, DampTimeY);
            VelKamX = Mathf.SmoothDamp(VelKamX, OffsetX, ref VelX, SpeedXOffset);
            Vector3 NaaEkranie = Kam.WorldToViewportPoint(target.position);
            // delta is the offset from the world point under the anchor's viewport spot, taken at
            // the target's own depth, to the target; moving the camera by delta would put the
            // target exactly on the anchor.
            delta = target.position - Kam.ViewportToWorldPoint(new Vector3(VelKamX, SkalaY, NaaEkranie.z));

            Vector3 NowaPoz = trans.position + delta;
            // The follow damping is itself eased toward dampTime over 1.5 seconds, so switching
            // between 0.2 and SetdampTime does not jump.
            VelDamp = Mathf.SmoothDamp(VelDamp, dampTime, ref VelD, 1.5f);
            trans.position = Vector3.SmoothDamp(trans.position, NowaPoz, ref Velpcity, VelDamp);
        }

        // Zoom runs whenever a target exists, even without PlayerSkr, using the last Offset.
        if (target != null)
        {
            Skala = Mathf.SmoothDamp(Skala, Offset, ref Vel, SpeedZoom);
            // Kam2 sits at Z = 40 minus the size, so it pulls back as the view widens; a size of
            // 100 puts it at −60.
            Kam2.transform.localPosition = new Vector3(0, 0, 40 - Skala);
            Kam.orthographicSize = Skala;
        }
    }
}
