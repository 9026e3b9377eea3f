/*
 * Game-state singleton set in Awake that adds up score and damage, plays Sonnore-indexed sounds,
 * and whose finish marks the game over with result text.
 */
using UnityEngine;
using UnityEngine.UI;

public class easy : MonoBehaviour
{
	public enum Sonnore { nothing, sonatk }
	public static easy me;
	public bool isfinish;
	public int score;
	public float dmg;
	public Text result;
	public AudioClip[] sounds;
	void Awake()
	{
		me = this;
	}
	public void finish(string s)
	{
		isfinish = true;
		result.text = s;
	}
	public void play_sound(Sonnore s, Vector3 at)
	{
		AudioSource.PlayClipAtPoint (sounds [(int)s], at);
	}
	public void Calcul_dmg(float m)
	{
		dmg += m;
	}
}
