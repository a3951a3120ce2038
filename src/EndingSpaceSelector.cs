/*
 * Holds the ending space; instance searches the scene each access.
 */
using UnityEngine;

public class EndingSpaceSelector : MonoBehaviour
{
	public DesignSpace endingSpace;

	public static EndingSpaceSelector instance
	{
		get
		{
			return FindObjectOfType<EndingSpaceSelector>();
		}
	}
}
