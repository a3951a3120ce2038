// Stand-in for the Unity engine: the base of every engine object, with the copying, destroying
// and finding that the project's scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False for null and for destroyed objects
		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// Copies the original's whole GameObject tree and puts the copy under parent at the given
		/// local position and rotation. In the copied scripts, fields that point inside the tree
		/// point at the copies, and each list is a list of its own. Returns the copy of original.
		/// </summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
		{
			var copies = new Dictionary<Object, Object>();
			var copy = CopyTree(original as GameObject ?? (original as Component).gameObject, copies);
			foreach (var pair in copies)
			{
				for (var type = pair.Key.GetType(); pair.Key is MonoBehaviour && type != typeof(MonoBehaviour); type = type.BaseType)
				{
					foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), copies));
					}
				}
			}
			copy.transform.parent = parent;
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (var behaviour in copies.Values.OfType<MonoBehaviour>())
			{
				behaviour.Call("Awake");
			}
			return (T)copies[original];
		}

		static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
		{
			var copy = new GameObject(original.name);
			copy.SetActive(original.activeSelf);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			foreach (var component in original.components)
			{
				var componentCopy = (Component)Activator.CreateInstance(component.GetType());
				componentCopy.gameObject = copy;
				copy.components.Add(componentCopy);
				copies[component] = componentCopy;
			}
			foreach (Transform child in original.transform)
			{
				CopyTree(child.gameObject, copies).transform.parent = copy.transform;
			}
			return copy;
		}

		static object CopyValue(object value, Dictionary<Object, Object> copies)
		{
			if (value is Object obj && copies.TryGetValue(obj, out var copy))
			{
				return copy;
			}
			if (value is IList list)
			{
				var listCopy = (IList)Activator.CreateInstance(list.GetType());
				foreach (var item in list)
				{
					listCopy.Add(CopyValue(item, copies));
				}
				return listCopy;
			}
			return value;
		}

		// Carried out at the end of the frame
		public static void Destroy(Object obj)
		{
			EngineLoop.pendingDestroys.Add(obj);
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			return EngineLoop.Active<T>(EngineLoop.roots).FirstOrDefault();
		}
	}
}
