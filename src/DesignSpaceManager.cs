/*
 * Keeps the registered spaces; instance searches the scene on every access and is not cached.
 */
using System.Collections.Generic;
using UnityEngine;

public class DesignSpaceManager : MonoBehaviour
{
	public List<DesignSpace> _DesignSpaceList = new List<DesignSpace>();

	public static DesignSpaceManager instance
	{
		get
		{
			return FindObjectOfType<DesignSpaceManager>();
		}
	}
}
