// Does the editor's part: builds the scene the scripts expect, then plays it.
using RootMotion.Dynamics;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Places each object at (x, 0, 10), so with the camera at the origin a shot at mouse x travels
	/// straight along z into whatever was placed at that x.
	/// </summary>
	static T Add<T>(float x = 0) where T : Component, new()
	{
		var g = new GameObject();
		g.transform.position = new Vector3(x, 0, 10);
		return g.AddComponent<T>();
	}

	public static GgRaycastShooter Scene(int level)
	{
		// Clearing first disables the last scene's behaviours and empties the object list, so each
		// Scene call starts from nothing.
		Engine.Clear();
		var gm = Add<GameManager>();
		gm.weapon = new[] { new Weapon { atk = 2, def = 3 } };
		gm.inlevel = level;
		var e = Add<easy>();
		// Order matters: play_sound indexes this array by Sonnore, so index 1 must hold the sonatk
		// clip.
		e.sounds = new[] { new AudioClip { name = "nothing" }, new AudioClip { name = "sonatk" } };
		e.result = Add<Text>();
		Add<Text>().gameObject.AddComponent<FadeText>();
		var titan = Add<Collider>().gameObject;
		var puppet = titan.AddComponent<PuppetMaster>();
		puppet.targetAnimator = titan.AddComponent<Animator>();
		titan.AddComponent<MonsterTitanBoss>();
		titan.AddComponent<Basic_anim>();
		titan.AddComponent<Rigidbody>();
		var limb = titan.AddComponent<MuscleCollisionBroadcaster>();
		limb.puppetMaster = puppet;
		limb.muscleIndex = 10;
		Add<Collider>(3).gameObject.AddComponent<Use>();
		new GameObject { tag = "Player" };
		Camera.main = new GameObject().AddComponent<Camera>();
		var s = Camera.main.gameObject.AddComponent<GgRaycastShooter>();
		// Mask 1 keeps only layer 0, where every object here stays because no layer is set.
		s.layers.value = 1;
		s.blood = Add<ParticleSystem>();
		s.smoke = Add<ParticleSystem>();
		s.uiblood = new GameObject { active = false };
		s.Txt = Add<Text>();
		s.son_fast = easy.Sonnore.sonatk;
		s.gg = Add<GroupUi>();
		s.gg.hearts = new GameObject[5];
		for (int i = 0; i < 5; i++)
			s.gg.hearts[i] = new GameObject { active = i < 3 };
		s.life = 3;
		return s;
	}

	/// <summary>
	/// Steps fixed 0.02 s frames, so Play(1) runs about fifty of them.
	/// </summary>
	public static void Play(float seconds)
	{
		for (float t = 0; t < seconds; t += 0.02f)
			Engine.Frame(0.02f);
	}

	public static void Shoot(GgRaycastShooter s, float x)
	{
		Play(1);
		Input.mousePosition = new Vector3(x, 0, 0);
		s.OneShoot();
	}

	// Shoots the titan, the crate and the sky in turn, each followed by a hit.
	public static void Main()
	{
		var s = Scene(90);
		for (int i = 0; !easy.me.isfinish; i++)
		{
			// Cycles mouse x through 0, 3 and -5: the titan, the crate, then empty space that both
			// radius-1 balls miss.
			Shoot(s, new[] { 0, 3, -5 }[i % 3]);
			EventManager.TriggerEvent("hit");
			Debug.Log("score " + easy.me.score + ", lives " + s.life);
		}
		Debug.Log(easy.me.result.text);
	}
}
