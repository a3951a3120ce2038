using System.Linq;
using UnityEngine;

// Builds in code the scene that the engine would load: the SimilarityViewManager with its row
// parent and axis template, the DesignSpaceManager, and the two selectors with their spaces.
public static class DemoScene
{
	// The example's spaces: x replaced by another type, y removed, z added, the cube moved on x, y
	// and z
	public static GameObject BuildExample()
	{
		return Build(new[] { "Price", "Weight", null }, new Vector3(0.2f, 0.3f, 0f), new[] { "Size", null, "Color" }, new Vector3(0.4f, 0.6f, 0.5f), "Chair", "Table");
	}

	// Axis types come x, y, z; null leaves that axis out. The starting space's proxy sits under its
	// Proxies child. Returns the scene's root object.
	public static GameObject Build(string[] startAxes, Vector3 startCube, string[] endAxes, Vector3 endCube, params string[] endObjects)
	{
		var root = new GameObject("Scene");
		Child("DesignSpaceManager", root.transform).AddComponent<DesignSpaceManager>();
		var manager = Child("SimilarityViewManager", root.transform).AddComponent<SimilarityViewManager>();
		manager.SimilaritySpaces = Child("SimilaritySpaces", manager.transform);
		manager.SimilaritySpaces.transform.localRotation = Quaternion.Euler(0f, 30f, 0f);
		manager.AxisTemplate = MakeAxis("Template", manager.transform);
		manager.AxisTemplate.gameObject.SetActive(false);

		var start = MakeSpace("Starting space", root.transform, startAxes, startCube);
		start.proxyList.Add(Child("Proxy", Child("Proxies", start.transform).transform).AddComponent<Proxy>());
		Child("StartingSpaceSelector", root.transform).AddComponent<StartingSpaceSelector>().startingSpace = start;
		var end = MakeSpace("Ending space", root.transform, endAxes, endCube);
		foreach (var name in endObjects)
		{
			end.SelectObject(Child(name, end.transform));
		}
		Child("EndingSpaceSelector", root.transform).AddComponent<EndingSpaceSelector>().endingSpace = end;
		return root;
	}

	// The space's x, y and z attribute types, "-" for a missing axis
	public static string Axes(DesignSpace space)
	{
		return string.Join(" ", new[] { space.x_attr, space.y_attr, space.z_attr }.Select(axis => axis ? axis.attribute.attributeType : "-"));
	}

	private static DesignSpace MakeSpace(string name, Transform parent, string[] axes, Vector3 cube)
	{
		var space = Child(name, parent).AddComponent<DesignSpace>();
		space.AxisParent = Child("AxisParent", space.transform);
		space.controlCube = Child("ControlCube", space.transform);
		space.controlCube.transform.localPosition = cube;
		space.axisManager = Child("AxisManager", space.transform);
		var axisManager = space.axisManager.AddComponent<AxisManager>();
		axisManager.designSpace = space;
		axisManager.UpdateXAxis(MakeAxis(axes[0], space.AxisParent.transform));
		axisManager.UpdateYAxis(MakeAxis(axes[1], space.AxisParent.transform));
		axisManager.UpdateZAxis(MakeAxis(axes[2], space.AxisParent.transform));
		return space;
	}

	// An axis with its attribute and grab handle; none for a null type
	private static Axis MakeAxis(string type, Transform parent)
	{
		if (type == null)
		{
			return null;
		}
		var axis = Child("Axis " + type, parent).AddComponent<Axis>();
		axis.attribute = axis.gameObject.AddComponent<AxisAttribute>();
		axis.attribute.attributeType = type;
		axis.controlGrabbable = Child("Handle", axis.transform);
		return axis;
	}

	// The proxies left under the space's Proxies child
	public static int Proxies(DesignSpace space)
	{
		return space.transform.Cast<Transform>().Single(child => child.gameObject.name == "Proxies").Cast<Transform>().Count();
	}

	private static GameObject Child(string name, Transform parent)
	{
		var child = new GameObject(name);
		child.transform.parent = parent;
		return child;
	}
}
