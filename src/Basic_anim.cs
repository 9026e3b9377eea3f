/*
 * Holds a single can_atk flag, which starts true.
 */
using UnityEngine;

public class Basic_anim : MonoBehaviour
{
	public bool can_atk = true;
}
