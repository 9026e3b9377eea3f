/*
 * Shakes its object for Speed × loop seconds, each frame placing it at a random offset within
 * ±move_to of where it started, then removes this component.
 */
using UnityEngine;
using System.Collections;

public class HotEnable : MonoBehaviour
{
	public enum Do { shake }
	public Do me;
	public int loop;
	public float Speed;
	public Vector3 move_to;
	IEnumerator Start()
	{
		Vector3 from = transform.position;
		for (float t = 0; t < Speed * loop; t += Time.deltaTime) {
			transform.position = from + new Vector3 (Random.Range (-move_to.x, move_to.x), Random.Range (-move_to.y, move_to.y), Random.Range (-move_to.z, move_to.z));
			yield return null;
		}
		Destroy (this);
	}
}
