// The engine's part: builds the scene, runs its first frame, calls the jobs as the scene's UI
// would, runs frames until the row's animation ends, then prints one line per preview step.
using System;
using System.Linq;
using UnityEngine;
using Utilities;

const float frame = 0.02f;
DemoScene.BuildExample();
EngineLoop.Step(frame);
SimilarityViewManager.instance.UpdateSimilarityList();
SimilarityViewManager.instance.UpdateSpaceContents();
for (float time = 0f; time < LocalAnimation.duration; time += frame)
{
	EngineLoop.Step(frame);
}

foreach (var step in SimilarityViewManager.instance.SimilaritySteps)
{
	var selected = string.Join(", ", step._gameObjectList.Select(selection => selection.name));
	Console.WriteLine($"space {step.DesignSpaceID} (from {step.originalSpaceIndex}): axes {DemoScene.Axes(step)}, cube {step.controlCube.transform.localPosition}, selected [{selected}], at {step.transform.localPosition} turned {step.transform.localRotation}, proxies: {DemoScene.Proxies(step)}");
}
