/*
 * Holds the starting space; instance searches the scene each access.
 */
using UnityEngine;

public class StartingSpaceSelector : MonoBehaviour
{
	public DesignSpace startingSpace;

	public static StartingSpaceSelector instance
	{
		get
		{
			return FindObjectOfType<StartingSpaceSelector>();
		}
	}
}
