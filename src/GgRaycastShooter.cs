/*
 * Runs the player's gun and the player's own health. OnEnable subscribes hit and heal to the "hit"
 * and "heal" events; a hit that passes the difficulty roll costs a life. The life change is pushed
 * to the GroupUi, and afterhit later sets move so Update drifts this object toward the object
 * tagged "Player". OneShoot raycasts from the mouse. A ragdoll limb gets rolled damage, a floating
 * number, score, broadcast messages and an optional knockback whose pin and muscle weights the
 * after coroutine restores. Anything else takes fixed damage and smoke.
 */
using RootMotion.Dynamics;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

// This script controls a simple player gun.

public class GgRaycastShooter : MonoBehaviour 
{
	public LayerMask layers;
	public ParticleSystem blood;
	public ParticleSystem smoke;
	public GameObject uiblood;
	UnityEngine.Events.UnityAction someListener;
	public float unpin = 10f;
	public float force = 10f;
	public int count;
	public GameObject pos;
	public easy.Sonnore son_fast;
	public int dif;
	public Text Txt;
	public GroupUi gg;
	public int life;
	public bool move;

	void OnEnable()
	{
		EventManager.StartListening("hit",new UnityEngine.Events.UnityAction(hit));
		EventManager.StartListening("heal",new UnityEngine.Events.UnityAction( heal));
	}
	void OnDisable()
	{
		EventManager.StopListening("hit",new UnityEngine.Events.UnityAction( hit));
		EventManager.StopListening("heal",new UnityEngine.Events.UnityAction( heal));
	}
	IEnumerator Start()
	{
		// Each attack point of the equipped weapon adds 50 to the knockback force.
		force += GameManager.me.weapon [GameManager.me.inweapon].atk * 50;
		// This is a percent chance used in hit; at level 3 a hit event lands 13% of the time.
		dif=10+GameManager.me.inlevel;
		yield return new WaitForSeconds (0.5f);
		// The half-second wait runs before the lookup; Update reads pos only once move is set.
		pos= GameObject.FindGameObjectWithTag ("Player");
	}

	/// <summary>
	/// After 0.5 s, pin and muscle weight rise by 0.1 every 0.1 s. The loop runs at most ten steps
	/// and stops early once pin weight equals 1. It then clears the animator's "fall" flag.
	/// </summary>
	public IEnumerator after (MuscleCollisionBroadcaster broadcaster)
	{
		Debug.Log ("AFTER SHOO	z");
		yield return new WaitForSeconds (0.5f);
		for (int i = 0; i < 10; i++) {
			float pw=broadcaster.puppetMaster.pinWeight;
			float pm=broadcaster.puppetMaster.muscleWeight;
			if (pw == 1) {
				break;
			}
			broadcaster.puppetMaster.pinWeight=Mathf.Clamp01(pw + 0.1f);
			broadcaster.puppetMaster.muscleWeight=Mathf.Clamp01(pm + 0.1f);;
			yield return new WaitForSeconds (0.1f);
		}
		broadcaster.puppetMaster.targetAnimator.SetBool ("fall", false);
	}

	public void hit()
	{
		if (easy.me.isfinish) {
			return;
		}
		if (move) {
			return;
		}
		if (Random.Range (0, 100) < dif) {
			move=false;
			life--;
			gg.change (life);
			// At zero lives the level ends; otherwise the screen shakes and a copy of the blood
			// overlay is parented under the original.
			if (life == 0) {
				easy.me.finish ("Raty");
			} else {
				HotEnable shake=this.gameObject.AddComponent<HotEnable>();
				shake.me=HotEnable.Do.shake;
				shake.loop=1;
				shake.Speed=0.75f;
				shake.move_to=new Vector3(0.75f,1.5f,0.75f);
				GameObject bloodCopy=Instantiate (uiblood);
				bloodCopy.transform.parent=uiblood.transform;
				bloodCopy.transform.localScale=Vector3.one;
				bloodCopy.SetActive(true);
			}
			// Cancelling first means a new hit restarts the 0.77 s delay instead of queueing a
			// second afterhit.
			this.CancelInvoke ("afterhit");
			this.Invoke ("afterhit", 0.77f);
		}
	}
	void afterhit()
	{
		move = true;
	}
	void heal()
	{
		// Healing is capped at five lives.
		life = Mathf.Clamp (life + 1, 0, 5);
		gg.change (life);
	}

	public void OneShoot()
	{
		easy.me.play_sound(easy.Sonnore.sonatk,transform.position);
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 10000f, layers))
		{
			// Getting the collision broadcaster object (if hit a ragdoll limb)
			MuscleCollisionBroadcaster broadcaster = null;
			if (hit.collider.attachedRigidbody != null) broadcaster = hit.collider.attachedRigidbody.GetComponent<MuscleCollisionBroadcaster>();
			Debug.Log ("HIT");
			if (broadcaster != null)
			{
				float multiplier=1;
				// Limb index 10 deals five times damage, and indices 7 and 0 deal three times;
				// every other limb deals 1×.
				if (broadcaster.muscleIndex == 10) {
					multiplier=5;
				}
				if (broadcaster.muscleIndex == 7) {
					multiplier=3;
				}
				if (broadcaster.muscleIndex == 0) {
					multiplier=3;
				}

				GameObject num = Instantiate (Txt.gameObject, Txt.transform.position, Quaternion.identity);
				Text t = num.GetComponent<Text> ();
				// With weapon slot 1 and attack 2, this gives 20 + 9 + a roll of 10 to 24, so 39
				// to 53 before the multiplier.
				float m = (GameManager.me.inweapon + 1) * 10 + (GameManager.me.weapon [GameManager.me.inweapon].atk + 1) * 3 + Random.Range (10, 25);
				m *= multiplier;
				int chan = GameManager.me.weapon [GameManager.me.inweapon].def+1;
				// The crit chance is (def + 1) × 1.5 percent, so def 4 gives 7.5% for a 1.5× hit.
				if (chan * 1.5f > Random.Range (0, 100)) {
					m *= 1.5f;
				}
				t.text = ((int)m).ToString ();
				easy.me.score += (int)m;
				// The hit limb's root must carry MonsterTitanBoss; when its Balance is set, the
				// knockback below is skipped.
				bool bal = broadcaster.transform.root.GetComponent<MonsterTitanBoss> ().Balance;
				num.transform.SetParent (Txt.gameObject.transform.parent);
				num.transform.localScale = Vector3.one;
				num.SetActive (true);
				Destroy (num, 3.0f);
				easy.me.Calcul_dmg(m);
				if (son_fast != easy.Sonnore.nothing) {
					easy.me.play_sound(son_fast,hit.point);
				}
					hit.collider.transform.root.BroadcastMessage ("takethis", m, SendMessageOptions.DontRequireReceiver);
					hit.collider.transform.root.BroadcastMessage ("use_by_name", "hit", SendMessageOptions.DontRequireReceiver);
					if (hit.collider.transform.root.GetComponentInChildren<Basic_anim>() != null) {
						hit.collider.transform.root.GetComponentInChildren<Basic_anim>().can_atk=false;
						hit.collider.transform.root.GetComponentInChildren<Basic_anim>().enabled=false;
					}
				if (!bal) {
					// Three times in four the limb is pushed along the shot, lifted by a third of
					// the force. Otherwise it is pushed back toward the shooter, lifted by half.
					if (Random.Range (0, 100) < 75) {
						broadcaster.Hit(unpin, ray.direction * force + Vector3.up * force/3, hit.point);
					} else {
						broadcaster.Hit(unpin, -ray.direction * force + Vector3.up * force/2, hit.point);
					}
					StartCoroutine (after (broadcaster));
				}
				if (Random.Range (0, 100) > 75) {
					count++;
					if (count <= 3) {
					}
				} else {
				}
				blood.transform.position=hit.point;
				blood.transform.rotation=Quaternion.LookRotation(-ray.direction);
				blood.Emit (5);
			} else {
				// Colliders without a broadcaster take a flat 20 damage and show smoke.
				hit.collider.transform.root.BroadcastMessage ("takethis", 20, SendMessageOptions.DontRequireReceiver);

				smoke.transform.position=hit.point;
				smoke.transform.rotation=Quaternion.LookRotation(-ray.direction);
				smoke.Emit (50);
				
				if (hit.collider.GetComponent<Use>() != null) {
					hit.collider.GetComponent<Use>().after_hit();
				}
			}
		}
	}
	// Update is called once per frame
	void Update()
	{
		if (easy.me.isfinish) {
			return;
		}
		if (move) {
			// The player moves 2.5 units and turns 2.5 degrees per second toward pos.
			this.transform.position=Vector3.MoveTowards (this.transform.position, pos.transform.position, Time.deltaTime * 2.5f);
			this.transform.rotation=Quaternion.RotateTowards (this.transform.rotation, pos.transform.rotation, Time.deltaTime * 2.5f);
			// Movement stops within 0.125 units, which lets hit register new damage again.
			if (Vector3.Distance (this.transform.position, pos.transform.position) < 0.125f) {
				move = false;
			}
		}
	}
}
