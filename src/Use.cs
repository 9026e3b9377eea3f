/*
 * Spent on a hit: after_hit raises "heal" and destroys its object.
 */
using UnityEngine;

public class Use : MonoBehaviour
{
	public void after_hit()
	{
		EventManager.TriggerEvent ("heal");
		Destroy (gameObject);
	}
}
