/*
 * Writes its designSpace's x, y or z axis field; an update with null, as DemoScene passes for a
 * missing axis, clears that field like a remove.
 */
using UnityEngine;

public class AxisManager : MonoBehaviour
{
	public DesignSpace designSpace;

	public void UpdateXAxis(Axis axis)
	{
		designSpace.x_attr = axis;
	}

	public void UpdateYAxis(Axis axis)
	{
		designSpace.y_attr = axis;
	}

	public void UpdateZAxis(Axis axis)
	{
		designSpace.z_attr = axis;
	}

	public void RemoveXAxis()
	{
		designSpace.x_attr = null;
	}

	public void RemoveYAxis()
	{
		designSpace.y_attr = null;
	}

	public void RemoveZAxis()
	{
		designSpace.z_attr = null;
	}
}
