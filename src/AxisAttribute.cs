using UnityEngine;

// The data attribute an axis shows; it sits on the axis's own object, so a copied axis has its own
public class AxisAttribute : MonoBehaviour
{
	public string attributeType;
}
