/*
 * Each frame hides the lock overlay for each of levels 2 to 5 whose PlayerPrefs key LockN is 1; it
 * never shows a lock again.
 */
using UnityEngine;

public class lockScript : MonoBehaviour
{
	public GameObject Lock2;

	public GameObject Lock3;

	public GameObject Lock4;

	public GameObject Lock5;

	private void Update()
	{
		if (PlayerPrefs.GetInt("Lock2") == 1)
		{
			Lock2.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Lock3") == 1)
		{
			Lock3.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Lock4") == 1)
		{
			Lock4.SetActive(false);
		}
		if (PlayerPrefs.GetInt("Lock5") == 1)
		{
			Lock5.SetActive(false);
		}
	}
}
