/*
 * At Awake opens the level panel when the PlayerPrefs key "Restart" is 1.
 */
using UnityEngine;

public class restartCode : MonoBehaviour
{
	public GameObject levelpannel;

	private void Start()
	{
	}

	private void Awake()
	{
		if (PlayerPrefs.GetInt("Restart") == 1)
		{
			this.levelpannel.SetActive(true);
		}
	}

	private void Update()
	{
	}
}
