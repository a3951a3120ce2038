using UnityEngine;

public class Axis : MonoBehaviour
{
	public AxisAttribute attribute;
	// The handle that is grabbed to stretch the axis
	public GameObject controlGrabbable;
	public float max;

	// The maximum follows the handle's distance along the axis
	public void UpdateMax()
	{
		max = controlGrabbable.transform.localPosition.x;
	}
}
