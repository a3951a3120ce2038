// Stand-in for the Unity engine: game objects, their transforms and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		// A new object stands at the scene's root
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			EngineLoop.roots.Add(transform);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print(object message)
		{
			Console.WriteLine(message);
		}

		// Runs the engine's message (Awake, Start, Update) where the script has it
		internal void Call(string message)
		{
			GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		internal Transform()
		{
		}

		// Setting it moves the transform from its parent, or the scene's roots, to the new one
		public Transform parent
		{
			get
			{
				return parentTransform;
			}
			set
			{
				(parentTransform == null ? EngineLoop.roots : parentTransform.children).Remove(this);
				parentTransform = value;
				(value == null ? EngineLoop.roots : value.children).Add(this);
			}
		}

		// The direct children
		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
