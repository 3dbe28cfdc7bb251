/*
 * Obstacle that despawns when hit, either through a trigger from layer 11 or a collision with
 * layer 10 or 12. Each hit also pushes Kulka back with a leftward impulse of 200.
 */
using UnityEngine;
using PathologicalGames;

public class Zabijacz : MonoBehaviour
{

	// Use this for initialization
	void Start () {
	
	}
    public bool IamStone;
    public Color MojKolor;
    public float Moc=0.5f;

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == 11)
        {

            Zabij();
            Kulka.instance.rigidbody2D.AddForce(new Vector2(-200, 0), ForceMode2D.Impulse);
        }


    }
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.layer == 10||other.gameObject.layer==12)
        {

            Zabij();
            Kulka.instance.rigidbody2D.AddForce(new Vector2(-200, 0), ForceMode2D.Impulse);
        }


    }
    /// <summary>
    /// A stone hit also costs the player Moc life, spawns stone particles in MojKolor at size 20
    /// and dust at size 25, plays a sound and shakes the camera. PartSize is written before each
    /// Spawn, so the two effects can differ in size.
    /// </summary>
    void Zabij()
    {
        PoolManager.Pools["P"].Despawn(transform);
        if (IamStone)
        {
            PlayerManager.instance.Life -= Moc;
            Master.instance.PartSize = 20;
            Master.instance.PartKol = MojKolor;
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartStone_, transform.position, Quaternion.identity);
            Master.instance.PartSize = 25;
            PoolManager.Pools["P"].Spawn(ObiektyManager.instance.PartDSmal, transform.position, Quaternion.identity);
            AudioManager.instance.Audio3FromString("explo2", Random.Range(0.89f, 1.22f), 1f);
            Camera_T.instance.Shake(0.8f, 15.5f);
        }
    }
}
