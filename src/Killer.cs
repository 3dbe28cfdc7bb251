/*
 * Hazard that damages the player on contact; when marked as lava, it can be frozen into a solid,
 * harmless surface. Freezing moves the object to layer 8, tints its sprites blue and, for small
 * lava, hides DoWyl. OnSpawned undoes this on every later pool spawn, using the layer and colours
 * it recorded on the first spawn.
 */
using UnityEngine;
using PathologicalGames;

public class Killer : MonoBehaviour {

	public bool lawa;
	public bool MalaLawa;
	public float Moc = 0.5f;
	public tk2dSprite[] SprajtyLaw;
	public Color LawaBluee = new Color(0.1f,0.8f,1f,1);
	public GameObject[] DoWyl;

	private bool CzyPierwszyRaz;
	private  Color[] Kolory;
	private int Warstwa;

	void OnSpawned() {
		// First spawn only: remember the original layer and sprite colours so that later spawns
		// can restore them.
		if(!CzyPierwszyRaz)
		if(lawa) {
			collider2D.isTrigger = true;
			Warstwa = gameObject.layer;

			Kolory = new Color[SprajtyLaw.Length];

			for(int i = 0;i<Kolory.Length;i++)
			Kolory[i] = SprajtyLaw[i].color;
		}
		if(CzyPierwszyRaz)
		if(lawa) {
			collider2D.isTrigger = true;
			gameObject.layer = Warstwa;
			for(int k = 0;k<Kolory.Length;k++)
				SprajtyLaw[k].color = Kolory[k];
		}

		if(MalaLawa) {
			for(int g = 0;g<DoWyl.Length;g++)
				DoWyl[g].SetActive(true);
		}

		CzyPierwszyRaz = true;

	}

	void Zamarazanie() {

		if(MalaLawa) {
			for(int g = 0;g<DoWyl.Length;g++)
				DoWyl[g].SetActive(false);
		}

		AudioManager.instance.Audio2FromString("Froze",Random.Range(0.88f,1.22f),1);

		Master.instance.PartDymKol = LawaBluee;
		Transform Part = PoolManager.Pools ["P"].Spawn (ObiektyManager.instance.PartDym, transform.position, Quaternion.identity);
			gameObject.layer = 8;

		// Full lava becomes a solid collider once frozen, while small lava stays a trigger.
		if(!MalaLawa)
			collider2D.isTrigger = false;
		
		if(SprajtyLaw != null)
		if(SprajtyLaw.Length > 0) {
			foreach(tk2dSprite spr in SprajtyLaw)
				spr.color = LawaBluee;
		}
		
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if(other.gameObject.layer == 10 || other.gameObject.layer == 12) {

		// A ball that can beat lava freezes it first; the layer is then 8, so the damage block
		// below is skipped.
		if(Kulka.instance.PokonajLawe)
		if(lawa) {

				Zamarazanie();

			}

			if(gameObject.layer != 8) {
				if(lawa) {

				// Full lava kills outright; small lava removes Moc and kills only when Life drops
				// to zero or below.
				if(!MalaLawa){
					Kulka.instance.Spalony = true;
						PlayerManager.instance.Life = 0;
					}

						if(MalaLawa) {
							PlayerManager.instance.Life -= Moc;
							AudioManager.instance.Audio1FromString("BurnHurt",Random.Range(0.89f,1.11f),1);

							if(PlayerManager.instance.Life <= 0){
								Kulka.instance.Spalony = true;
							}
						}
			
				} else {
					AudioManager.instance.Audio2FromString("Metal",1,1);
				}

				if(!Kulka.instance.Rozwalacz) {
				AudioManager.instance.Audio1FromString(AudioKontener.instance.RykSmoka[0],1,1);
				// Small lava has already taken Moc above, so it is not taken a second time here.
				if(!MalaLawa)
				PlayerManager.instance.Life -= Moc;
				Camera_T.instance.Shake(0.8f,7.5f);

				Kulka.instance.rigidbody2D.velocity = new Vector2(-250,250);
				}
			}
		}

		if(other.gameObject.layer == 24)
			if(lawa)
			if(other.gameObject.tag == "F") {

				Zamarazanie();

			}
	}

   
}
