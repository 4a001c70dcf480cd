using System.Collections;
using UnityEngine;

public class starFxController : MonoBehaviour
{
	public int NoOfStars;
	public bool isEnd;

	void OnEnable()
	{
		StartCoroutine(show_stars());
	}

	/// <summary>
	/// Shows the first NoOfStars children one by one, half a second apart.
	/// </summary>
	IEnumerator show_stars()
	{
		for (int i = 0; i < NoOfStars; i++)
		{
			yield return new WaitForSeconds(0.5f);
			transform.GetChild(i).gameObject.SetActive(true);
		}
		isEnd = true;
	}
}
