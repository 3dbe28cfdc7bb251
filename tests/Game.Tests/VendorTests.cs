/*
 * Builds vendor example components on plain GameObjects inside a Gra run, wires their fields,
 * activates them, advances time, and checks log-line counts, transforms or flags. Off keeps each
 * object inactive while it is wired, so Awake sees the fields only on SetActive(true). Ile counts
 * log messages as literal text. The final test calls static helpers directly without a run,
 * including Ferr_JSON, whose failed flag reflects the latest Parse.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using MeltaRa.Effects.Trails;
using PathologicalGames;
using UnityEngine;
using Xunit;

// The asset vendors' example scripts placed in the game's scene as plain objects, and the helpers
// the game offers but never calls.
public class VendorTests
{
	// a scene object kept inactive while it is set up: SetActive(true) wakes it (Awake reads the fields)
	static GameObject Off(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }

	static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }

	/// <summary>
	/// Regex.Escape makes the text literal, so parentheses and quotes in names such as
	/// Dzwiek(Clone) match as written. Matches are counted without overlap.
	/// </summary>
	static int Ile(Gra g, string tekst) { return Regex.Matches(g.Log.ToString(), Regex.Escape(tekst)).Count; }

	[Fact]
	public void PoolManagerExamplesSpawnFromTheirPoolsAndGiveBack()
	{
		using (Gra g = new Gra())
		{
			GameObject delegat = Off("Delegat"), audio = Off("Audio"), czekaj = Off("Czekaj"), proste = Off("Proste");
			Add<OnCreatedDelegateExample>(delegat);
			// Dzwiek and Iskry, made with Engine.NewAsset, are the prefabs the spawners copy.
			AudioSource dzwiek = Add<AudioSource>(Engine.NewAsset("Dzwiek"));
			// The 1 s clip length sets how long each spawned sound plays before it goes back to
			// the pool.
			dzwiek.clip = new AudioClip { length = 1f };
			Add<OnSpawnedExample>(dzwiek.gameObject);
			Add<SpawnPool>(audio).poolName = "Audio";
			Add<ReallySimpleAudioSpawner>(audio).prefab = dzwiek;
			ParticleSystem iskry = Add<ParticleSystem>(Engine.NewAsset("Iskry"));
			Add<OnSpawnedExample>(iskry.gameObject);
			Add<SpawnPool>(czekaj).poolName = "Czekaj";
			ParticleWaitTest pwt = Add<ParticleWaitTest>(czekaj);
			pwt.particlesPoolName = "Czekaj";
			pwt.particleSystemPrefab = iskry;
			Add<SpawnPool>(proste).poolName = "Proste";
			ReallySimpleParticleSpawner rsp = Add<ReallySimpleParticleSpawner>(proste);
			rsp.poolName = "Proste";
			rsp.prefab = iskry;
			// Activated only after every field is wired, so each Awake reads the finished setup.
			foreach (GameObject go in new[] { delegat, audio, czekaj, proste }) go.SetActive(true);
			g.Run("wait 2.5");
			Assert.Equal(1, Ile(g, "Delegate ran for pool Audio"));
			// a sound every 2 s at a random pitch, back in the pool when it has played (1 s)
			Assert.Equal(2, Ile(g, "OnSpawned running for 'Dzwiek(Clone)' in pool 'Audio'"));
			Assert.Equal(1, Ile(g, "OnDespawned unning for 'Dzwiek(Clone)' in pool 'Audio'"));
			// The pitch must fall in 0.7–1.4.
			Assert.InRange(audio.GetComponentInChildren<AudioSource>().pitch, 0.7f, 1.4f);
			// an effect every second, each given back when it dies (1 s)
			Assert.Equal(3, Ile(g, "OnSpawned running for 'Iskry(Clone)' in pool 'Proste'"));
			Assert.Equal(2, Ile(g, "OnDespawned unning for 'Iskry(Clone)' in pool 'Proste'"));
			// ParticleWaitTest waits 3 s for its first effect, then spawns two more 2 s apart
			Assert.Equal(1, Ile(g, "OnSpawned running for 'Iskry(Clone)' in pool 'Czekaj'"));
			// At 5.5 s in total, the Czekaj pool has spawned three effects.
			g.Run("wait 3");
			Assert.Equal(3, Ile(g, "OnSpawned running for 'Iskry(Clone)' in pool 'Czekaj'"));
		}
	}

	[Fact]
	public void GoKitDemosTweenTheirCubeBackAndForth()
	{
		using (Gra g = new Gra())
		{
			GameObject prosty = Off("SimpleTween"), sciezka = Off("PathTweenGUI");
			Transform kostka = new GameObject("Kostka").transform, druga = new GameObject("Druga").transform, cel = new GameObject("Cel").transform;
			Add<MeshRenderer>(kostka.gameObject);
			druga.position = new Vector3(100, 0, 0);
			cel.position = new Vector3(105, 50, 0);
			Add<SimpleTween>(prosty).cube = kostka;
			PathTweenGUI p = Add<PathTweenGUI>(sciezka);
			p.cube = druga;
			p.optionalLookTarget = cel;
			prosty.SetActive(true);
			sciezka.SetActive(true);
			// Timeline checked: at 2 s the path tween is near x 105 and above y 4. At 4 s the cube
			// is at (9,4,0) and green, and the second object is at (110,0,0). At 8 s both are back
			// where they started.
			g.Run("wait 2");
			Assert.Equal(100 + 5, druga.position.x, 1);
			Assert.True(druga.position.y > 4);
			g.Run("wait 2");
			Assert.Equal(new Vector3(9, 4, 0), kostka.position);
			Assert.Equal(Color.green, kostka.GetComponent<MeshRenderer>().material.color);
			Assert.Equal(new Vector3(110, 0, 0), druga.position);
			g.Run("wait 4");
			Assert.Equal(Vector3.zero, kostka.position);
			Assert.Equal(new Vector3(100, 0, 0), druga.position);
		}
	}

	[Fact]
	public void TrailScriptsSetUpResetPushAndFollowTheirTrails()
	{
		using (Gra g = new Gra())
		{
			GameObject warstwa = Off("TrailSetupLayer");
			TrailSetupLayer tsl = Add<TrailSetupLayer>(warstwa);
			tsl.TrailSkr = Add<Trail>(warstwa);
			GameObject smuga = Engine.NewAsset("Smuga");
			TrailReset tr = Add<TrailReset>(smuga);
			tr.Trailsss = Add<Trail>(smuga);
			// Emit starts off on the prefab's trail, so the pooled spawn turning it on can be told
			// apart.
			tr.Trailsss.Emit = false;
			GameObject pula = Off("Smugi"), dym = Off("Dym"), mysz = Off("Mysz"), czolg = Off("Czolg");
			Add<SpawnPool>(pula).poolName = "Smugi";
			SmokePlume plume = Add<SmokePlume>(dym);
			Add<ConstForce>(dym).speed = 3;
			// Turning 90° about y maps forward (0,0,1) to (1,0,0). With speed 3 this gives the
			// plume its (3,0,0) force.
			dym.transform.rotation = Quaternion.Euler(0, 90, 0);
			MouseFollower mf = Add<MouseFollower>(mysz);
			mf.Trails = new List<TrailRenderer_Base> { Add<SmoothTrail>(mysz) };
			TankAlwaysForward taf = Add<TankAlwaysForward>(czolg);
			taf.Speed = 1;
			taf.TrailSpeed = 0.5f;
			taf.TrailMaterial = new Material("Gasienice");
			TankTranslator tt = Add<TankTranslator>(czolg);
			tt.TranslateDistance = 10;
			tt.TrailTranslationEnabled = true;
			foreach (GameObject go in new[] { warstwa, pula, dym, mysz, czolg }) go.SetActive(true);
			Assert.Equal("Plan2", tsl.TrailSkr.renderer.sortingLayerName);
			Assert.Equal(10, tsl.TrailSkr.renderer.sortingOrder);
			// Spawning through the Smugi pool runs TrailReset, which sets the copy's trail to
			// emit.
			Assert.True(PoolManager.Pools["Smugi"].Spawn(smuga.transform, Vector3.zero, Quaternion.identity).GetComponent<Trail>().Emit);
			g.Run("touch", "frames 2");
			Assert.True(mf.Trails[0].Emit);
			// Two frames after the touch, the follower sits at the main camera's x to two decimals
			// and emits, and it stops emitting on release.
			Assert.Equal(Camera.main.transform.position.x, mysz.transform.position.x, 2);
			g.Run("release");
			Assert.False(mf.Trails[0].Emit);
			Assert.Equal(new Vector3(3, 0, 0), plume.ConstantForce);
			float z = czolg.transform.position.z;
			g.Run("wait 1");
			// One second moves the tank 50 along z. The trail material's x offset is half the z
			// position.
			Assert.Equal(z + 50, czolg.transform.position.z, 1);
			Assert.Equal(czolg.transform.position.z / 2, taf.TrailMaterial.mainTextureOffset.x, 1);
			g.Run("key a");
			// Key A moves the tank TranslateDistance (10) along its right.
			Assert.Equal(10, czolg.transform.position.x, 3);
			// turned about, A moves it along its right, which now points the other way
			czolg.transform.rotation = Quaternion.Euler(0, 180, 0);
			g.Run("key a");
			Assert.Equal(0, czolg.transform.position.x, 3);
		}
	}

	[Fact]
	public void CartoonFxScriptsRotateRestartAndCleanUp()
	{
		using (Gra g = new Gra())
		{
			GameObject obrot = Off("CFX2_AutoRotate"), obrot2 = Off("CFX_AutoRotate"), wybuch = Off("Wybuch"), dym = Off("Dym"), kont = Off("Kontener"), fix = Off("Fix");
			Add<CFX2_AutoRotate>(obrot);
			Add<CFX_AutoRotate>(obrot2).rotation = new Vector3(0, 0, 90);
			Add<ParticleSystem>(wybuch);
			Add<CFX_AutoDestructShuriken>(wybuch);
			Add<ParticleSystem>(dym).Play();
			Add<CFX_AutoDestructShuriken>(dym).OnlyDeactivate = true;
			Add<CFX_AutodestructWhenNoChildren>(kont);
			GameObject dziecko = new GameObject("Dziecko");
			dziecko.transform.parent = kont.transform;
			ParticleSystem iskry = Add<ParticleSystem>(new GameObject("Iskry"));
			iskry.transform.parent = fix.transform;
			Add<CFX_ShurikenThreadFix>(fix);
			foreach (GameObject go in new[] { obrot, obrot2, wybuch, dym, kont, fix }) go.SetActive(true);
			// Before any frame the thread fix has the child's emission off, and two frames later
			// it is on and playing.
			Assert.False(iskry.enableEmission);
			g.Run("frames 2");
			Assert.True(iskry.enableEmission && iskry.isPlaying);
			float y = obrot.transform.eulerAngles.y, z = obrot2.transform.eulerAngles.z;
			g.Run("wait 1");
			// Over one second the first rotates 40° about y and the second 90° about z.
			Assert.Equal(y + 40, obrot.transform.eulerAngles.y, 1);
			Assert.Equal(z + 90, obrot2.transform.eulerAngles.z, 1);
			// Unity's overloaded == reports destroyed objects as null. The unplayed effect is
			// destroyed, while the one with OnlyDeactivate is only switched off.
			Assert.True(wybuch == null);
			Assert.True(dym != null && !dym.activeSelf);
			Assert.True(kont != null);
			// The container lives while it has a child. Destroy takes effect at the end of the
			// frame, so the container is gone within two frames.
			Object.Destroy(dziecko);
			g.Run("frames 2");
			Assert.True(kont == null);
		}
	}

	// The game never calls these helpers: their public contract.
	public class Probka { public int n = 3; public string s = "x"; public bool b = true; public string brak; }

	[Fact]
	public void HelpersKeepTheirContracts()
	{
		// Ferr_JSON.failed is static and follows the latest Parse. The good input clears it, and
		// the truncated one sets it along with error.
		Assert.Equal("1", Ferr_JSON.Parse("{\"a\":1}")["a"].ToString());
		Assert.False(Ferr_JSON.failed);
		Ferr_JSON.Parse("{\"a\":");
		Assert.True(Ferr_JSON.failed && Ferr_JSON.error != null);
		// MakeShallow writes public fields in declaration order and writes a null string as null.
		Assert.Equal("{\"n\":3,\"s\":\"x\",\"b\":true,\"brak\":null}", Ferr_JSON.MakeShallow(new Probka()).ToString());
		// Splits at the first colon outside quotes, so the one inside "1:2" stays in the value.
		Ferr_JSONObject para = new Ferr_JSONObject("\"a\" : {\"b\":\"1:2\"}");
		Assert.Equal("a", para.name);
		Assert.Equal("{\"b\":\"1:2\"}", para.val.ToString());
		// an escaped quote stays inside its string, with the colon after it
		Assert.Equal("a", new Ferr_JSONObject("\"a\":\"b\\\":c\"").name);

		// An eight-digit string reads as RRGGBBAA: FF, 00, 80, 80 give 1, 0, 128/255 and 128/255.
		// The six-digit 00FF00 gives Color.red.
		Assert.Equal(new Color(1, 0, 128 / 255f, 128 / 255f), Ferr_Color.FromHex("FF008080"));
		Assert.Equal(Color.red, Ferr_Color.FromHex("00FF00"));
		// The 0.5 blue channel becomes 7F (0.5*255 = 127.5, kept as 127).
		Assert.Equal("FF007FFF", Ferr_Color.ToHex(new Color(1, 0, 0.5f, 1)));

		List<int> l = new List<int> { 2, 3, 1 };
		// Returning y - x orders the list from largest to smallest.
		l.Sort(new Ferr_LambdaComparer<int>((x, y) => y - x));
		Assert.Equal(new[] { 3, 2, 1 }, l);

		MeltaRa.Utillities.Range r = new MeltaRa.Utillities.Range { Min = 1, Max = 2 };
		// Both ends are inclusive, and a range with Min above Max contains nothing.
		Assert.True(r.WithinRange(1) && r.WithinRange(2));
		Assert.False(r.WithinRange(2.5f) || new MeltaRa.Utillities.Range { Min = 2, Max = 1 }.WithinRange(1.5f));
	}
}
