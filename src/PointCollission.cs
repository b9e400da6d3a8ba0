/*
 * When the Player touches a point, hides the current point and activates the next one, using the
 * static Index and the PointCollection on the transform root.
 */
using UnityEngine;

public class PointCollission : MonoBehaviour
{
	private int index;

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			this.index = PointCollection.Index;
			// The static Index is read instead of this point's position. Example: with 3 points
			// and Index 2, the last point is hidden and the arrow target is cleared, so
			// ArrowRotation stops turning.
			if (this.index < transform.root.GetComponent<PointCollection>().Points.Length - 1)
			{
				transform.root.GetComponent<PointCollection>().Points[this.index].SetActive(false);
				transform.root.GetComponent<PointCollection>().Points[++this.index].SetActive(true);
				PointCollection.ArrowRotationGameObject = transform.root.GetComponent<PointCollection>().Points[this.index];
				PointCollection.Index = this.index;
			}
			else
			{
				PointCollection.ArrowRotationGameObject = null;
				transform.root.GetComponent<PointCollection>().Points[this.index].SetActive(false);
			}
		}
	}
}
