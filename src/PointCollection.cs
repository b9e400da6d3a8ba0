/*
 * Sets up a chain of target points. At Awake only the first point is active and set as the arrow
 * target, and the shared static Index is 0. PointCollission then advances both the point and the
 * Index.
 */
using UnityEngine;

public class PointCollection : MonoBehaviour
{
	public static int Index;

	public GameObject[] Points;

	public static GameObject ArrowRotationGameObject;

	private void Awake()
	{
		Index = 0;
		for (int i = 0; i < this.Points.Length; i++)
		{
			if (i == 0)
			{
				this.Points[i].gameObject.SetActive(true);
				PointCollection.ArrowRotationGameObject = this.Points[i].gameObject;
			}
			else
			{
				this.Points[i].gameObject.SetActive(false);
			}
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
