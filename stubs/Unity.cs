// A plain stand-in for Unity, its PuppetMaster plug-in and DOTween: only what src/ and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DG.Tweening { }
namespace UnityEngine.Events { public delegate void UnityAction(); }
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public float alpha = 1;
		/// <summary>
		/// The alpha jumps to a in one step once the seconds have passed, unlike Unity, which fades
		/// it gradually over that time; ignoreTimeScale is not used.
		/// </summary>
		public void CrossFadeAlpha(float a, float seconds, bool ignoreTimeScale) => Engine.Run(null, Engine.Later(seconds, () => alpha = a));
	}
}
namespace RootMotion.Dynamics
{
	using UnityEngine;
	public class PuppetMaster : Component { public float pinWeight = 1, muscleWeight = 1; public Animator targetAnimator; }
	public class MuscleCollisionBroadcaster : Component
	{
		public PuppetMaster puppetMaster;
		public int muscleIndex;
		public void Hit(float unPin, Vector3 force, Vector3 position) { puppetMaster.pinWeight = Mathf.Clamp01(puppetMaster.pinWeight - unPin); GetComponent<Rigidbody>().velocity += force; }
	}
}
namespace UnityEngine
{
	// The player loop: Frame plays one frame, Clear unloads the scene.
	public static class Engine
	{
		public static List<GameObject> objects = new();
		internal static List<(MonoBehaviour m, string n, IEnumerator e)> routines = new();
		public static void Frame(float dt)
		{
			Time.time += Time.deltaTime = dt;
			foreach (var m in Behaviours().Where(m => m.enabled && m.gameObject.active))
			{
				if (!m.started) { m.started = true; if (m.Call("Start") is IEnumerator e) m.StartCoroutine(e); }
				m.Call("Update");
			}
			foreach (var r in routines.ToList()) if (!r.e.MoveNext()) routines.Remove(r);
		}
		public static void Clear() { foreach (var m in Behaviours()) m.enabled = false; objects.Clear(); routines.Clear(); }
		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		internal static void Run(MonoBehaviour m, IEnumerator e, string n = null) { var r = (m, n, Wait(e)); routines.Add(r); if (!r.Item3.MoveNext()) routines.Remove(r); }
		// Steps e once a frame, holding it while its WaitForSeconds lasts.
		static IEnumerator Wait(IEnumerator e)
		{
			while (e.MoveNext())
			{
				float at = Time.time + (e.Current is WaitForSeconds w ? w.seconds : 0);
				do yield return null; while (Time.time < at);
			}
		}
		internal static IEnumerator Later(float t, Action a) { yield return new WaitForSeconds(t); a(); }
	}
	public record WaitForSeconds(float seconds);
	public static class Time { public static float time, deltaTime; }
	public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
	public static class Input { public static Vector3 mousePosition; }
	public static class Mathf { public static float Clamp01(float v) => Math.Clamp(v, 0, 1); public static int Clamp(int v, int min, int max) => Math.Clamp(v, min, max); }
	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
		public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
	}
	public struct Color { }
	public struct LayerMask { public int value; }
	public enum SendMessageOptions { DontRequireReceiver }
	public struct Vector3(float x, float y, float z)
	{
		public float x = x, y = y, z = z;
		public static readonly Vector3 one = new(1, 1, 1), up = new(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator -(Vector3 a) => a * -1;
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator /(Vector3 a, float f) => a * (1 / f);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance(Vector3 a, Vector3 b) => MathF.Sqrt(Dot(a - b, a - b));
		public static Vector3 MoveTowards(Vector3 a, Vector3 b, float step) => Distance(a, b) <= step ? b : a + (b - a) * (step / Distance(a, b));
	}
	public struct Quaternion
	{
		public static Quaternion identity;
		/// <summary>
		/// LookRotation always gives identity and RotateTowards returns the target at once,
		/// whatever the step, unlike Unity, which computes a real rotation and limits each turn to
		/// the given degrees.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward) => identity;
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float degrees) => to;
	}
	public struct Ray { public Vector3 origin, direction; }
	public struct RaycastHit { public Collider collider; public Vector3 point; }
	public class Object
	{
		/// <summary>
		/// The rotation argument is ignored here, unlike Unity, which gives the copy that rotation.
		/// </summary>
		public static GameObject Instantiate(GameObject original, Vector3? position = null, Quaternion rotation = default)
		{
			var g = new GameObject { active = original.active };
			g.components.Clear();
			foreach (var c in original.components) g.Add((Component)c.MemberwiseClone());
			g.transform.position = position ?? g.transform.position;
			return g;
		}
		public static void Destroy(Object o, float t = 0) => Engine.Run(null, Engine.Later(t, () => { if (!Engine.objects.Remove(o as GameObject)) ((Component)o).gameObject.components.Remove((Component)o); }));
	}
	public class GameObject : Object
	{
		public string tag;
		public int layer;
		public bool active = true;
		public List<Component> components = new();
		public GameObject() { Engine.objects.Add(this); Add(new Transform()); }
		public Transform transform => (Transform)components[0];
		public void SetActive(bool value) => active = value;
		public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);
		internal Component Add(Component c) { c.gameObject = this; components.Add(c); c.Call("Awake"); if (c is MonoBehaviour m) { m.on = m.started = false; m.enabled = true; } return c; }
	}
	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => Below().OfType<T>().FirstOrDefault();
		public void BroadcastMessage(string name, object value, SendMessageOptions options) { foreach (var c in Below()) c.Call(name, value); }
		List<Component> Below() => Engine.objects.Where(o => o.transform.Under(transform)).SelectMany(o => o.components).ToList();
		internal object Call(string name, params object[] args) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
	}
	public class Transform : Component
	{
		public Vector3 position, localScale = Vector3.one;
		public Quaternion rotation;
		public Transform parent;
		public Transform root => parent?.root ?? this;
		public void SetParent(Transform p) => parent = p;
		internal bool Under(Transform t) => this == t || parent?.Under(t) == true;
	}
	public class MonoBehaviour : Component
	{
		internal bool on, started;
		public bool enabled { get => on; set { if (on != value) { on = value; Call(value ? "OnEnable" : "OnDisable"); } } }
		public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);
		public void Invoke(string name, float t) => Engine.Run(this, Engine.Later(t, () => Call(name)), name);
		public void CancelInvoke(string name) => Engine.routines.RemoveAll(r => r.m == this && r.n == name);
	}
	// Pixel (x, y) is a ray from (x, y) units beside the camera, straight ahead.
	public class Camera : Component
	{
		public static Camera main;
		public Ray ScreenPointToRay(Vector3 pixel) => new() { origin = transform.position + pixel, direction = new(0, 0, 1) };
	}
	// Balls of radius 1.
	public class Collider : Component { public Rigidbody attachedRigidbody => GetComponent<Rigidbody>(); }
	public class Rigidbody : Component { public Vector3 velocity; }
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, LayerMask mask)
		{
			hit = default;
			foreach (var c in Engine.objects.Where(o => (mask.value >> o.layer & 1) == 1).SelectMany(o => o.components).OfType<Collider>())
			{
				var p = c.transform.position - ray.origin;
				float a = Vector3.Dot(p, ray.direction), d = a - MathF.Sqrt(1 - Vector3.Dot(p, p) + a * a);
				if (d >= 0 && d < maxDistance) { maxDistance = d; hit = new() { collider = c, point = ray.origin + ray.direction * d }; }
			}
			return hit.collider != null;
		}
	}
	/// <summary>
	/// Emit only adds to particleCount and nothing ever expires, unlike Unity, where emitted
	/// particles age and die.
	/// </summary>
	public class ParticleSystem : Component { public int particleCount; public void Emit(int count) => particleCount += count; }
	/// <summary>
	/// SetBool does nothing here, unlike Unity, which stores the parameter on the animator.
	/// </summary>
	public class Animator : Component { public void SetBool(string name, bool value) { } }
	public class AudioClip { public string name; }
	/// <summary>
	/// Only logs the clip name, unlike Unity, which plays the clip from a temporary audio source at
	/// that position.
	/// </summary>
	public class AudioSource : Component { public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Debug.Log("plays " + clip.name); }
}
