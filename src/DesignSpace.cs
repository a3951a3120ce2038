/*
 * Holds one design space: its ID, origin and ancestor IDs, three axes, control cube, proxies and
 * selected objects; SelectObject appends, keeping duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

public class DesignSpace : MonoBehaviour
{
	public int DesignSpaceID;
	public int originalSpaceIndex;
	public int directAncestorID;
	public bool isSimilarityPreview;
	public Axis x_attr;
	public Axis y_attr;
	public Axis z_attr;
	public GameObject AxisParent;
	public GameObject controlCube;
	public GameObject axisManager;
	public List<Proxy> proxyList = new List<Proxy>();
	public List<GameObject> _gameObjectList = new List<GameObject>();

	// Every space, copies included, registers with the manager and takes a new ID there
	void Awake()
	{
		// Needs an active DesignSpaceManager already in the scene, as DemoScene builds it first.
		var spaces = DesignSpaceManager.instance._DesignSpaceList;
		spaces.Add(this);
		// IDs start at 1: the first space added makes Count 1.
		DesignSpaceID = spaces.Count;
	}

	public void SelectObject(GameObject selected)
	{
		_gameObjectList.Add(selected);
	}
}
