/*
 * Keeps a GUI element over a world point. The point is 50 units above the player, or, if
 * NieNaSmoku is set, the value PozSuperJump held when the element was enabled.
 */
using UnityEngine;

public class WyswietlGui : MonoBehaviour
{

    // Use this for initialization
    public Vector3 Target;
    public Transform trans;
    public Camera worldCamera;
    public Camera guiCamera;
    public bool NieNaSmoku;
    void Start()
    {
        trans = transform;
        worldCamera = Master.instance.Kamera2d;
        guiCamera = Master.instance.KameraGui;
    }

    void OnEnable()
    {Target = Master.instance.PozSuperJump; }
    // Update is called once per frame
    void LateUpdate()
    {
        Vector3 coord = Vector3.zero;
        if (!NieNaSmoku)
        {
        // Converts the world point to viewport coordinates of the world camera, then back out
        // through the GUI camera. The viewport z carries the depth from the world camera and is
        // used as the distance from the GUI camera, while the element keeps its own z.
        coord = worldCamera.WorldToViewportPoint(new Vector3(Master.instance.Player.position.x,
            Master.instance.Player.position.y + 50, Master.instance.Player.position.z));}
        else {
        coord = worldCamera.WorldToViewportPoint(new Vector3(Target.x,
            Target.y, Target.z));}

        coord = guiCamera.ViewportToWorldPoint(coord);
        trans.position = new Vector3(coord.x, coord.y, trans.position.z);   
    }
}
