/*
 * Keeps one multicast delegate per event name and joins or removes listeners with delegate + and
 * -; triggering a name nobody listens to does nothing.
 */
using System.Collections.Generic;
using UnityEngine.Events;

public static class EventManager
{
	static Dictionary<string, UnityAction> events = new ();
	public static void StartListening(string name, UnityAction listener)
	{
		events [name] = events.GetValueOrDefault (name) + listener;
	}
	public static void StopListening(string name, UnityAction listener)
	{
		events [name] = events.GetValueOrDefault (name) - listener;
	}
	public static void TriggerEvent(string name)
	{
		events.GetValueOrDefault (name)?.Invoke ();
	}
}
