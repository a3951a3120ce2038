using System.Collections.Generic;
using UnityEngine;
using Utilities;
using System.Linq;

public class SimilarityViewManager : MonoBehaviour
{
	private DesignSpace startingSpace;
	private DesignSpace endingSpace;
	public DesignSpace SimilarityDSTemplate;
	public Axis AxisTemplate;
	public List<DesignSpace> SimilaritySteps;
	/// <summary>
	/// Local placement and rotation of each axis kind under a preview's AxisParent. Every step that
	/// spawns an axis reapplies these after Instantiate, so the axis sits the same way in every
	/// preview.
	/// </summary>
	private Vector3 x_attr_pos = new Vector3(-0.1f, -0.5f, -0.1f);
	private Quaternion x_attr_rot = Quaternion.Euler(0f, 0f, -90f);
	private Vector3 y_attr_pos = new Vector3(0.5f, 0.1f, -0.1f);
	private Quaternion y_attr_rot = Quaternion.Euler(135f, 0f, 0f);
	private Vector3 z_attr_pos = new Vector3(-0.1f, 0.1f, 0.5f);
	private Quaternion z_attr_rot = Quaternion.Euler(-90f, 0f, -90f);

	public GameObject SimilaritySpaces;

	/// <summary>
	/// Backing field for the instance property; the getter falls back to a scene search when it is
	/// null.
	/// </summary>
	private static SimilarityViewManager _instance; //Instance of this singleton

	public static SimilarityViewManager instance
    {
		get
        {
			// When _instance is null, each access runs FindObjectOfType, which searches the whole
			// scene.
			return _instance ?? FindObjectOfType<SimilarityViewManager>();
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        // Start gives the list a value before the first UpdateSimilarityList call, which replaces
        // it with a new list anyway.
        SimilaritySteps = new List<DesignSpace>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

	/// <summary>
	/// Builds the preview row from the current starting and ending spaces. Each step is cloned from
	/// the previous last step, so changes build on each other in this order: x attribute, x cube
	/// position, y attribute, y cube position, z attribute, z cube position, then one step per
	/// object in the ending space.
	/// </summary>
	public void UpdateSimilarityList()
	{
		// Both selectors must already hold a space; later steps read the ending space's axes and
		// control cube directly.
		startingSpace = StartingSpaceSelector.instance.startingSpace;
		endingSpace = EndingSpaceSelector.instance.endingSpace;

		// The previous row is removed, and a fresh list each call starts indexes again from the first
		// preview.
		foreach (DesignSpace space in SimilaritySteps)
		{
			Destroy(space.gameObject);
		}
		SimilaritySteps = new List<DesignSpace>();

		// The flag is raised only around the Instantiate call below, so the clone carries it while
		// the starting space goes back to false right after.
		startingSpace.isSimilarityPreview = true; //Try to fix the bug that we have proxies in this copy

		//Spawn the first design space - the original space w/o anything new
		var DSClone = Instantiate(startingSpace, new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

        //Brute force delete the proxy objects from the clone
        foreach (Transform child in DSClone.transform)
        {
			// Destroy is deferred to the end of the frame, so removing children while looping over
			// the transform does not break the loop.
			if (child.GetComponent<Proxy>())
			{
				Destroy(child.gameObject);
				print("Destroy child objects");
			}
        }
        for (int i = 0; i < DSClone.proxyList.Count; i++)
        {
			// Removes the clone's proxy objects as well, since they may not be direct children of
			// the clone. Each is detached first, as the later steps are copied from this clone
			// before the destroy is carried out.
			DSClone.proxyList[i].transform.parent = null;
			Destroy(DSClone.proxyList[i].gameObject);
			print("Destroy the proxy");
        }
		// New empty lists so later steps, which are cloned from this one, start with no proxies
		// and no selected objects.
		DSClone.proxyList = new List<Proxy>();
        DSClone._gameObjectList = new List<GameObject>();

		// Every preview is shrunk to a tenth of full size so the row fits side by side.
		DSClone.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		DSClone.gameObject.SetActive(true);

		// The first preview records the starting space's ID. Every later step records this first
		// preview's ID instead, not the ID of the step it was cloned from.
		DSClone.originalSpaceIndex = startingSpace.DesignSpaceID;
		DSClone.directAncestorID = startingSpace.DesignSpaceID;

		//Add the first plane
		SimilaritySteps.Add(DSClone);

		// Resetting here keeps the starting space itself out of preview mode.
		startingSpace.isSimilarityPreview = false;

		//2
		//3 cases: add an x-axis, remove an x-axis, or replace an x-axis
		//2a: add an x-axis
		if (!DSClone.x_attr && endingSpace.x_attr)
        {
			//Spawn a design space to host the "moving" x_attr object
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Spawn a x attribute
			var axis = Instantiate(AxisTemplate, x_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			axis.gameObject.SetActive(true);
			// Parent, scale, rotation and position are set again after spawning, so the axis
			// matches the ending space's scale while using this preview's fixed placement.
			axis.transform.parent = DSClone1.AxisParent.transform;
			axis.attribute.attributeType = endingSpace.x_attr.attribute.attributeType;
			axis.transform.localScale = endingSpace.x_attr.transform.localScale;
			axis.transform.localRotation = x_attr_rot;
			axis.transform.localPosition = x_attr_pos;
			// The grab handle is moved before UpdateMax so UpdateMax sees the new handle position.
			axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
			axis.UpdateMax();
			// Adding an axis puts the cube's x at 0. Step 3 below then adds a separate step if the
			// ending x differs.
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetX(DSClone1.controlCube.transform.localPosition, 0f);
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateXAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
			print("!!! x axis addition designspace: " + DSClone1.DesignSpaceID);

		}
		// 2b: remove an x-axis
		else if (DSClone.x_attr && !endingSpace.x_attr)
        {
			//Spawn a design space to host the "moving" x_attr object: 1/3 atot
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the x axis
			DSClone1.x_attr.gameObject.SetActive(false);
            // The axis object is hidden and the manager is told it has no x axis. Both are needed
            // because the clone still holds the old axis object.
            DSClone1.axisManager.GetComponent<AxisManager>().RemoveXAxis();

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
			print("!!! x axis removal designspace: " + DSClone1.DesignSpaceID);
		}
		//2c: the x-axis changed !
		else if (DSClone.x_attr || endingSpace.x_attr)
        {
			// A replacement step is added only when the attribute type differs. The same type on
			// both sides adds no step here.
			if (DSClone.x_attr.attribute.attributeType != endingSpace.x_attr.attribute.attributeType)
			{
				//Spawn a design space to host the "moving" x_attr object: 1/3 atot
				var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

				//Remove the x axis
				DSClone1.x_attr.gameObject.SetActive(false);
				DSClone1.axisManager.GetComponent<AxisManager>().RemoveXAxis();

				//Spawn a x attribute
				var axis = Instantiate(endingSpace.x_attr, x_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
				axis.gameObject.SetActive(true);
				axis.transform.parent = DSClone1.AxisParent.transform;
				axis.attribute.attributeType = endingSpace.x_attr.attribute.attributeType;
				axis.transform.localScale = endingSpace.x_attr.transform.localScale;
				axis.transform.localRotation = x_attr_rot;
				axis.transform.localPosition = x_attr_pos;

				// As with an added axis, a replaced axis restarts the cube's x at 0, and the cube
				// move is left to step 3.
				DSClone1.controlCube.transform.localPosition = VectorUtilities.SetX(DSClone1.controlCube.transform.localPosition, 0f);
				axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
				axis.UpdateMax();
				DSClone1.axisManager.GetComponent<AxisManager>().UpdateXAxis(axis);

				DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				DSClone1.gameObject.SetActive(true);
				DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
				DSClone1.directAncestorID = DSClone.DesignSpaceID;

				SimilaritySteps.Add(DSClone1);
				print("!!! x axis replacement designspace: " + DSClone1.DesignSpaceID);
			}
        }

		//3: check the delta in the x positions and move the cube, along an x axis the ending space has
		if(endingSpace.x_attr && SimilaritySteps[SimilaritySteps.Count - 1].controlCube.transform.localPosition.x != endingSpace.controlCube.transform.localPosition.x)
        {
			//Spawn a design space for the moved cube
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the x axis
			DSClone1.x_attr.gameObject.SetActive(false);
			// The axis is rebuilt from the ending space's axis, so the moved cube sits beside the
			// ending space's axis object.
			DSClone1.axisManager.GetComponent<AxisManager>().RemoveXAxis();

			//Move the cube to its new position
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetX(DSClone1.controlCube.transform.localPosition, endingSpace.controlCube.transform.localPosition.x);

			//Add the new axis
			var axis = Instantiate(endingSpace.x_attr, x_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			// Only rotation and position are reset here. Scale and handle come as copied from the
			// ending space's axis.
			axis.transform.localRotation = x_attr_rot;
			axis.transform.localPosition = x_attr_pos;
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateXAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
			print("!!! x axis delta check designspace: " + DSClone1.DesignSpaceID);
		}

		//============ Y- Axis ============
		//2
		//3 cases: add an y-axis, remove an y-axis, or replace an y-axis
		//2a: add an y-axis
		if (!DSClone.y_attr && endingSpace.y_attr)
		{
			//Spawn a design space to host the "moving" y_attr object
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Spawn a y attribute
			var axis = Instantiate(AxisTemplate, y_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			axis.gameObject.SetActive(true);
			axis.transform.parent = DSClone1.AxisParent.transform;
			axis.attribute.attributeType = endingSpace.y_attr.attribute.attributeType;
			axis.transform.localScale = endingSpace.y_attr.transform.localScale;
			axis.transform.localRotation = y_attr_rot;
			axis.transform.localPosition = y_attr_pos;
			axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
			axis.UpdateMax();
			// The y steps mirror the x steps but change the cube's y. The handle is still moved
			// along its own local x, as for every axis.
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetY(DSClone1.controlCube.transform.localPosition, 0f);
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateYAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);

		}
		// 2b: remove a y-axis
		else if (DSClone.y_attr && !endingSpace.y_attr)
		{
			//Spawn a design space to host the "moving" y_attr object: 1/3 atot
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the y axis
			DSClone1.y_attr.gameObject.SetActive(false);
			DSClone1.axisManager.GetComponent<AxisManager>().RemoveYAxis();

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
		}
		//2c: the y-axis changed
		else if (DSClone.y_attr || endingSpace.y_attr)
		{
			// This is the same type check as for x. Equal y attribute types add no step.
			if (DSClone.y_attr.attribute.attributeType != endingSpace.y_attr.attribute.attributeType)
			{ 
				//Spawn a design space to host the "moving" y_attr object: 1/3 atot
				var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

				//Remove the y axis
				DSClone1.y_attr.gameObject.SetActive(false);
				DSClone1.axisManager.GetComponent<AxisManager>().RemoveYAxis();

				//Spawn a y attribute
				var axis = Instantiate(endingSpace.y_attr, y_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
				axis.gameObject.SetActive(true);
				axis.transform.parent = DSClone1.AxisParent.transform;
				axis.attribute.attributeType = endingSpace.y_attr.attribute.attributeType;
				axis.transform.localScale = endingSpace.y_attr.transform.localScale;
				axis.transform.localRotation = y_attr_rot;
				axis.transform.localPosition = y_attr_pos;

				DSClone1.controlCube.transform.localPosition = VectorUtilities.SetY(DSClone1.controlCube.transform.localPosition, 0f);
				axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
				axis.UpdateMax();
				DSClone1.axisManager.GetComponent<AxisManager>().UpdateYAxis(axis);

				DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				DSClone1.gameObject.SetActive(true);
				DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
				DSClone1.directAncestorID = DSClone.DesignSpaceID;

				SimilaritySteps.Add(DSClone1);
			}
		}

		//3: check the delta in the y positions and move the cube, along a y axis the ending space has
		if (endingSpace.y_attr && SimilaritySteps[SimilaritySteps.Count - 1].controlCube.transform.localPosition.y != endingSpace.controlCube.transform.localPosition.y)
		{
			//Spawn a design space for the moved cube
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the y axis
			DSClone1.y_attr.gameObject.SetActive(false);
			// The y axis is removed and then added again from the ending space, as for x.
			DSClone1.axisManager.GetComponent<AxisManager>().RemoveYAxis();

			//Move the cube to its new position
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetY(DSClone1.controlCube.transform.localPosition, endingSpace.controlCube.transform.localPosition.y);

			//Add the new axis
			var axis = Instantiate(endingSpace.y_attr, y_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			axis.transform.localRotation = y_attr_rot;
			axis.transform.localPosition = y_attr_pos;
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateYAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
		}
		
		//============ Z- Axis ============
		//2
		//3 cases: add an z-axis, remove an z-axis, or replace an z-axis
		//2a: add an z-axis
		if (!DSClone.z_attr && endingSpace.z_attr)
		{
			//Spawn a design space to host the moving z-axis attribute 
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Spawn a z attribute
			var axis = Instantiate(AxisTemplate, z_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			axis.gameObject.SetActive(true);
			axis.transform.parent = DSClone1.AxisParent.transform;
			axis.attribute.attributeType = endingSpace.z_attr.attribute.attributeType;
			axis.transform.localScale = endingSpace.z_attr.transform.localScale;
			axis.transform.localRotation = z_attr_rot;
			axis.transform.localPosition = z_attr_pos;
			axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
			axis.UpdateMax();
			// The z steps mirror x and y, but move the cube's z to 0.
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetZ(DSClone1.controlCube.transform.localPosition, 0f);
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateZAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);

		}
		// 2b: remove a z-axis
		else if (DSClone.z_attr && !endingSpace.z_attr)
		{
			//Spawn a design space to host the movign z axis attribute
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the z axis
			DSClone1.z_attr.gameObject.SetActive(false);
			DSClone1.axisManager.GetComponent<AxisManager>().RemoveZAxis();

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
		}
		//2c: the z-axis changed
		else if (DSClone.z_attr || endingSpace.z_attr)
		{
			// This is the same type check as for x and y. Equal z attribute types add no step.
			if (DSClone.z_attr.attribute.attributeType != endingSpace.z_attr.attribute.attributeType)
			{ 
				//Spawn a design space to host the movign z axis attribute
				var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);
			
				//Remove the z axis
				DSClone1.z_attr.gameObject.SetActive(false);
				DSClone1.axisManager.GetComponent<AxisManager>().RemoveZAxis();
			
				//Spawn a z attribute
				var axis = Instantiate(endingSpace.z_attr, z_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
				axis.gameObject.SetActive(true);
				axis.transform.parent = DSClone1.AxisParent.transform;
				axis.attribute.attributeType = endingSpace.z_attr.attribute.attributeType;
				axis.transform.localScale = endingSpace.z_attr.transform.localScale;
				axis.transform.localRotation = z_attr_rot;
				axis.transform.localPosition = z_attr_pos;
			
				DSClone1.controlCube.transform.localPosition = VectorUtilities.SetZ(DSClone1.controlCube.transform.localPosition, 0f);
				axis.controlGrabbable.transform.localPosition = VectorUtilities.SetX(axis.controlGrabbable.transform.localPosition, -0.5f);
				axis.UpdateMax();
				DSClone1.axisManager.GetComponent<AxisManager>().UpdateZAxis(axis);
			
				DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
				DSClone1.gameObject.SetActive(true);
				DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
				DSClone1.directAncestorID = DSClone.DesignSpaceID;
			
				SimilaritySteps.Add(DSClone1);
			}
		}

		//3: check the delta in the z positions and move the cube, along a z axis the ending space has
		if (endingSpace.z_attr && SimilaritySteps[SimilaritySteps.Count - 1].controlCube.transform.localPosition.z != endingSpace.controlCube.transform.localPosition.z)
		{
			//Spawn a design space for the moved cube
			var DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);

			//Remove the z axis
			DSClone1.z_attr.gameObject.SetActive(false);
			DSClone1.axisManager.GetComponent<AxisManager>().RemoveZAxis();

			//Move the cube to its new position
			DSClone1.controlCube.transform.localPosition = VectorUtilities.SetZ(DSClone1.controlCube.transform.localPosition, endingSpace.controlCube.transform.localPosition.z);

			//Add the new axis
			var axis = Instantiate(endingSpace.z_attr, z_attr_pos, Quaternion.identity, DSClone1.AxisParent.transform);
			axis.transform.localRotation = z_attr_rot;
			axis.transform.localPosition = z_attr_pos;
			DSClone1.axisManager.GetComponent<AxisManager>().UpdateZAxis(axis);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
		}

        // Adds one step per object in the ending space, each built on the previous step, so
        // selections accumulate. For example, 3 objects add 3 steps, with the last having all 3
        // selected. An empty list adds none.
        for (int i = 0; i < endingSpace._gameObjectList.Count; i++)
        {
			DesignSpace DSClone1 = Instantiate(SimilaritySteps[SimilaritySteps.Count - 1], new Vector3(0, 0, 0), Quaternion.identity, SimilaritySpaces.transform);
			// Selects the ending space's own object on the clone, not a copy of it.
			DSClone1.SelectObject(endingSpace._gameObjectList[i]);

			DSClone1.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
			DSClone1.gameObject.SetActive(true);
			DSClone1.originalSpaceIndex = DSClone.DesignSpaceID;
			DSClone1.directAncestorID = DSClone.DesignSpaceID;

			SimilaritySteps.Add(DSClone1);
		}
	}

	/// <summary>
	/// Builds paired position vectors for the query space and each registered space from
	/// control-cube coordinates, for axes whose attribute types match. For each query axis, only
	/// the first match is used, checked in x, y, z order. For example, if the query's x attribute
	/// type equals another space's y attribute type, that space's cube y adds to the x component of
	/// instanceDSPosition.
	/// </summary>
	private void FindSimilarityNeighbours(DesignSpace querySpace)
    {
		var DS = DesignSpaceManager.instance._DesignSpaceList;
		for (int i = 0; i < DS.Count; i++)
		{
			// Both vectors are reset for each space, so sums never carry over from one space to
			// the next.
			Vector3 instanceDSPosition = new Vector3(0, 0, 0);
			Vector3 querySpaceDSPosition = new Vector3(0, 0, 0);

			//X - axis correspondents
			if (querySpace.x_attr)
			{
				// Each comparison needs the other space to have that axis, or the attribute read
				// would hit a missing object.
				if (DS[i].x_attr && querySpace.x_attr.attribute.attributeType == DS[i].x_attr.attribute.attributeType) //x<->x
				{
					instanceDSPosition += new Vector3(DS[i].controlCube.transform.localPosition.x, 0, 0);
					querySpaceDSPosition += new Vector3(querySpace.controlCube.transform.localPosition.x, 0, 0);
				}
				else if (DS[i].y_attr && querySpace.x_attr.attribute.attributeType == DS[i].y_attr.attribute.attributeType) //x<->y
				{
					instanceDSPosition += new Vector3(DS[i].controlCube.transform.localPosition.y, 0, 0);
					querySpaceDSPosition += new Vector3(querySpace.controlCube.transform.localPosition.x, 0, 0);
				}
				else if (DS[i].z_attr && querySpace.x_attr.attribute.attributeType == DS[i].z_attr.attribute.attributeType) //x<->z
				{
					instanceDSPosition += new Vector3(DS[i].controlCube.transform.localPosition.z, 0, 0);
					querySpaceDSPosition += new Vector3(querySpace.controlCube.transform.localPosition.x, 0, 0);
				}
			}

			//Y - axis correspondents
			if (querySpace.y_attr)
			{
				if (DS[i].x_attr && querySpace.y_attr.attribute.attributeType == DS[i].x_attr.attribute.attributeType) //y<->x
				{
					instanceDSPosition += new Vector3(0, DS[i].controlCube.transform.localPosition.x, 0);
					querySpaceDSPosition += new Vector3(0, querySpace.controlCube.transform.localPosition.y, 0);
				}
				else if (DS[i].y_attr && querySpace.y_attr.attribute.attributeType == DS[i].y_attr.attribute.attributeType) //y<->y
				{
					instanceDSPosition += new Vector3(0, DS[i].controlCube.transform.localPosition.y, 0);
					querySpaceDSPosition += new Vector3(0, querySpace.controlCube.transform.localPosition.y, 0);
				}
				else if (DS[i].z_attr && querySpace.y_attr.attribute.attributeType == DS[i].z_attr.attribute.attributeType) //y<->z
				{
					instanceDSPosition += new Vector3(0, DS[i].controlCube.transform.localPosition.z, 0);
					querySpaceDSPosition += new Vector3(0, querySpace.controlCube.transform.localPosition.y, 0);
				}
			}

			//Z - axis correspondents
			if (querySpace.z_attr)
			{
				if (DS[i].x_attr && querySpace.z_attr.attribute.attributeType == DS[i].x_attr.attribute.attributeType) //z<->x
				{
					instanceDSPosition += new Vector3(0, 0, DS[i].controlCube.transform.localPosition.x);
					querySpaceDSPosition += new Vector3(0, 0, querySpace.controlCube.transform.localPosition.z);
				}
				else if (DS[i].y_attr && querySpace.z_attr.attribute.attributeType == DS[i].y_attr.attribute.attributeType) //z<->y
				{
					instanceDSPosition += new Vector3(0, 0, DS[i].controlCube.transform.localPosition.y);
					querySpaceDSPosition += new Vector3(0, 0, querySpace.controlCube.transform.localPosition.z);
				}
				else if (DS[i].z_attr && querySpace.z_attr.attribute.attributeType == DS[i].z_attr.attribute.attributeType) //z<->z
				{
					instanceDSPosition += new Vector3(0, 0, DS[i].controlCube.transform.localPosition.z);
					querySpaceDSPosition += new Vector3(0, 0, querySpace.controlCube.transform.localPosition.z);
				}
			}
		}
    }

	/// <summary>
	/// Activates every step and lays them out along x in 0.25 steps, counting down from the number
	/// of steps. For example, with 3 steps the offsets are 0.75, 0.5 and 0.25, so the first step
	/// ends up furthest along +x.
	/// </summary>
	public void UpdateSpaceContents()
    {
        int spaceCount = 0;
        // After this loop spaceCount equals the step count, and every step is active, so the check
        // below always passes.
        foreach (DesignSpace space in SimilaritySteps)
        {
            space.gameObject.SetActive(true);
            spaceCount++;
        }


        for (int i = 0; i < SimilaritySteps.Count; i++)
        {
            if (SimilaritySteps[i].gameObject.activeSelf)
            {
                // Setting the position
                Vector3 offset = new Vector3(0.25f * spaceCount, 0.0f, 0.0f);
                // The offset is local, so the row follows the SimilaritySpaces parent it was
                // spawned under.
                SimilaritySteps[i].transform.AnimateLocalPosition(offset);
                // Each preview takes the parent's local rotation so the whole row faces the same
                // way.
                SimilaritySteps[i].AnimateLocalRotation(SimilaritySpaces.transform.localRotation);
                // spaceCount counts down once per placed step, which keeps the offsets distinct and
                // in list order.
                spaceCount--;
            }
        }
    }
}
