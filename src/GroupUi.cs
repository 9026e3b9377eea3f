/*
 * Shows one heart per life: change(2) activates hearts 0 and 1.
 */
using UnityEngine;

public class GroupUi : MonoBehaviour
{
	public GameObject[] hearts;
	public void change(int life)
	{
		for (int i = 0; i < hearts.Length; i++) {
			hearts [i].SetActive (i < life);
		}
	}
}
