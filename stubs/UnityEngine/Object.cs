// Stand-in for the engine's object model (UnityEngine): GameObjects that hold components and child
// GameObjects, behaviours with coroutines and delayed calls. Only what the scripts call, plus the
// least the example and the tests need to build a scene. Not the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DestroyImmediate(Object obj)
		{
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
				{
					DestroyImmediate(child.gameObject);
				}
				go.transform.parent = null;
				EngineLoop.Unregister(go);
			}
			else if (obj is Component component && component.gameObject != null)
			{
				component.gameObject.components.Remove(component);
			}
		}

		public static void Destroy(Object obj)
		{
			DestroyImmediate(obj);
		}

		public override string ToString()
		{
			return name;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			Attach(new Transform());
			EngineLoop.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }

		public GameObject gameObject { get { return this; } }

		/// <summary>Attaches a new component and calls its Awake, as the engine does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			Attach(component);
			EngineLoop.Call(component, "Awake");
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		private void Attach(Component component)
		{
			component.gameObject = this;
			component.name = name;
			components.Add(component);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		public Vector3 position;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// <summary>Local to world space. The stand-in has no rotation or scale.</summary>
		public Vector3 TransformPoint(Vector3 point)
		{
			return position + point;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public sealed class Coroutine
	{
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		/// <summary>Runs the coroutine to its end now; a nested StartCoroutine has already ended.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
			{
				if (routine.Current is IEnumerator nested)
				{
					StartCoroutine(nested);
				}
			}
			return new Coroutine();
		}

		/// <summary>Calls the named method, private ones too, once delay seconds of frames have passed.</summary>
		public void Invoke(string methodName, float delay)
		{
			EngineLoop.Schedule(this, methodName, delay);
		}
	}
}
