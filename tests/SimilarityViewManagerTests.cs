/*
 * Runs SimilarityViewManager against DemoScene scenes: Load steps the first frame, each test calls
 * the manager's jobs and steps frames, then checks the row of preview steps. xUnit builds a new
 * instance per test, so Dispose clears each scene before the next.
 */
using System;
using System.Linq;
using UnityEngine;
using Utilities;
using Xunit;

// Each test builds the example's scene (or a variant) and destroys it afterwards.
public class SimilarityViewManagerTests : IDisposable
{
	private GameObject scene;

	// The scene after its first frame, which runs Start
	private SimilarityViewManager Load(GameObject built)
	{
		scene = built;
		EngineLoop.Step(0.02f);
		return SimilarityViewManager.instance;
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy(scene);
		// Destroy only queues; this zero-length frame carries it out, taking the scene out of the
		// roots.
		EngineLoop.Step(0f);
	}

	[Fact]
	public void UpdateSimilarityListStepsFromStartingToEndingSpace()
	{
		var manager = Load(DemoScene.BuildExample());
		Assert.Empty(manager.SimilaritySteps);
		manager.UpdateSimilarityList();
		EngineLoop.Step(0.02f);

		var steps = manager.SimilaritySteps;
		var start = StartingSpaceSelector.instance.startingSpace;
		var end = EndingSpaceSelector.instance.endingSpace;
		// Trace: a copy of the start, x swapped to Size, x cube moved, y removed, Color z added, z
		// cube moved, then one step per selected Chair and Table.
		Assert.Equal(new[] { "Price Weight -", "Size Weight -", "Size Weight -", "Size - -", "Size - Color", "Size - Color", "Size - Color", "Size - Color" }, steps.Select(DemoScene.Axes));
		Assert.Equal(new[] { 0.2f, 0f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f }, steps.Select(step => step.controlCube.transform.localPosition.x));
		Assert.Equal(new[] { 0f, 0f, 0f, 0f, 0f, 0.5f, 0.5f, 0.5f }, steps.Select(step => step.controlCube.transform.localPosition.z));
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0, 1, 2 }, steps.Select(step => step._gameObjectList.Count));
		Assert.Equal(end._gameObjectList, steps[7]._gameObjectList);
		// Eight steps plus start and end make ten, so every copy took a fresh ID.
		Assert.Equal(10, steps.Select(step => step.DesignSpaceID).Concat(new[] { start.DesignSpaceID, end.DesignSpaceID }).Distinct().Count());
		Assert.Equal(start.DesignSpaceID, steps[0].originalSpaceIndex);
		Assert.All(steps.Skip(1), step => Assert.Equal(steps[0].DesignSpaceID, step.directAncestorID));
		Assert.All(steps, step => Assert.Equal(new Vector3(0.1f, 0.1f, 0.1f), step.transform.localScale));
		Assert.False(start.isSimilarityPreview);
		Assert.All(steps, step => Assert.Equal(0, DemoScene.Proxies(step)));

		// A second call replaces the row
		manager.UpdateSimilarityList();
		EngineLoop.Step(0.02f);
		// Leftovers of the first row, once destroyed by the frame, would not be counted here.
		Assert.Equal(manager.SimilaritySteps.Count, manager.SimilaritySpaces.transform.Cast<Transform>().Count());
	}

	[Fact]
	public void UpdateSpaceContentsAnimatesTheRowIntoPlace()
	{
		var manager = Load(DemoScene.BuildExample());
		manager.UpdateSimilarityList();
		var steps = manager.SimilaritySteps;
		steps[3].gameObject.SetActive(false);
		manager.UpdateSpaceContents();

		// Halfway, steps[0] aims at 0.25 × 8 = 2 on x and stands at 1, so it started from 0.
		EngineLoop.Step(LocalAnimation.duration / 2);
		Assert.Equal(1f, steps[0].transform.localPosition.x, 0.001f);
		Assert.NotEqual(manager.SimilaritySpaces.transform.localRotation, steps[0].transform.localRotation);
		EngineLoop.Step(LocalAnimation.duration / 2);
		// Step i ends at 0.25 × (8 − i), so steps[7] sits at 0.25.
		Assert.Equal(steps.Select((step, i) => new Vector3(0.25f * (steps.Count - i), 0f, 0f)), steps.Select(step => step.transform.localPosition));
		Assert.All(steps, step => Assert.Equal(manager.SimilaritySpaces.transform.localRotation, step.transform.localRotation));
		Assert.True(steps[3].gameObject.activeSelf);
	}

	// x removed while its cube x differs, y added and its cube moved, z of the same type on both
	// sides, and no objects to select: neither the x move, z nor the objects add a step
	[Fact]
	public void UpdateSimilarityListBranches()
	{
		var manager = Load(DemoScene.Build(new[] { "Price", null, "Color" }, new Vector3(0.2f, 0.3f, 0.4f), new[] { null, "Weight", "Color" }, new Vector3(0.5f, 0.6f, 0.4f)));
		manager.UpdateSimilarityList();

		var steps = manager.SimilaritySteps;
		Assert.Equal(new[] { "Price - Color", "- - Color", "- Weight Color", "- Weight Color" }, steps.Select(DemoScene.Axes));
		// Cube y keeps 0.3 until Weight is added, which starts at 0, then moves to the end's 0.6.
		Assert.Equal(new[] { 0.3f, 0.3f, 0f, 0.6f }, steps.Select(step => step.controlCube.transform.localPosition.y));
		Assert.False(steps[1].AxisParent.transform.Cast<Transform>().First().gameObject.activeSelf);
	}
}
