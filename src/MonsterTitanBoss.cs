/*
 * Only carries a public Balance flag, which the tests set.
 */
using UnityEngine;

public class MonsterTitanBoss : MonoBehaviour
{
	public bool Balance;
}
