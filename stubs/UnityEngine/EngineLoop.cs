// Stand-in for the Unity engine's player loop: the scene's root objects, the frame time and the
// one entry point that steps a frame.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
	}

	public static class EngineLoop
	{
		internal static List<Transform> roots = new List<Transform>();
		internal static List<Object> pendingDestroys = new List<Object>();

		/// <summary>
		/// One frame: Start once on each script of an active object before its first Update, then
		/// Update, then the destroys asked for since the last frame.
		/// </summary>
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (var behaviour in Active<MonoBehaviour>(roots).ToList())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
			}
			foreach (var obj in pendingDestroys)
			{
				if (obj is GameObject gameObject)
				{
					// A destroyed object leaves its parent and the scene
					gameObject.transform.parent = null;
					roots.Remove(gameObject.transform);
				}
				else
				{
					((Component)obj).gameObject.components.Remove((Component)obj);
				}
				obj.destroyed = true;
			}
			pendingDestroys.Clear();
		}

		// The T components of active objects, depth first
		internal static IEnumerable<T> Active<T>(List<Transform> transforms)
		{
			foreach (var transform in transforms.Where(transform => transform.gameObject.activeSelf))
			{
				foreach (var component in transform.gameObject.components.OfType<T>().Concat(Active<T>(transform.children)))
				{
					yield return component;
				}
			}
		}
	}
}
