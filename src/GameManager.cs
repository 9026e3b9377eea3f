/*
 * Holds the weapon list and current indices, exposed through static me from Awake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager me;
	public Weapon[] weapon;
	public int inweapon, inlevel;
	void Awake()
	{
		me = this;
	}
}

[System.Serializable]
public class Weapon
{
	public int atk, def;
}
