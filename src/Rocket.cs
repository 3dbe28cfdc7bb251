/*
 * Moves a rigidbody at a constant horizontal speed and a downward speed that eases toward zero, at
 * 1500 per second or, on a coin flip, 4000 per second clamped to 0.
 */
using UnityEngine;

public class Rocket : MonoBehaviour {

   
    public Rigidbody2D Rig;
    public float Speed = -50;
    public float SpeedY = -700;
    bool Random;
	// Use this for initialization
	void Start () {
         Rig = rigidbody2D;
	}
    void OnEnable()
    { 
        if (ExtRandom<bool>.SplitChance())
        {
            SpeedY = -800;
            Random = false;
        }
        else
        {
            SpeedY = -800;
            Random = true;
        }
    }
	void FixedUpdate () {
        Rig.velocity = new Vector2(Speed, SpeedY);
        if (!Random)
        {
            if (SpeedY < 0)
            {
                SpeedY += 1500 * Time.deltaTime; 
            }
        }else{
        
            if (SpeedY < 0)
            {
                // From -800 at 4000 per second the fall stops after 0.2 s; inside FixedUpdate,
                // Time.deltaTime is the fixed step.
                SpeedY += 4000 * Time.deltaTime; 
            }
            else
            {
                SpeedY = 0;
            }
        }
	}
}
