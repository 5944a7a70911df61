// Stand-in for the engine's object model (UnityEngine): GameObjects that hold components and child
// GameObjects, behaviours with coroutines and delayed calls. Only what the scripts call, plus the
// least the example and the tests need to build a scene. Not the engine.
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

		/// <summary>
		/// Copies a GameObject with its components and child GameObjects, as the engine clones a
		/// prefab: references inside the copied hierarchy point at the copies, event subscribers are
		/// not copied, and each copied component gets its Awake.
		/// </summary>
		public static GameObject Instantiate(GameObject original)
		{
			var copies = new Dictionary<Object, Object>();
			CopyTree(original, copies);
			foreach (Object copy in copies.Values)
			{
				Relink(copy, copies);
			}
			var root = (GameObject)copies[original];
			root.transform.parent = null;
			foreach (GameObject go in copies.Values.OfType<GameObject>())
			{
				EngineLoop.Register(go);
				go.AwakePending();
			}
			return root;
		}

		private static void CopyTree(GameObject original, Dictionary<Object, Object> copies)
		{
			copies[original] = (Object)original.MemberwiseClone();
			foreach (Component component in original.components)
			{
				var copy = (Component)component.MemberwiseClone();
				copy.awoken = false;
				if (copy is MonoBehaviour behaviour)
				{
					behaviour.started = false;
				}
				copies[component] = copy;
			}
			foreach (Transform child in original.transform.children)
			{
				CopyTree(child.gameObject, copies);
			}
		}

		/// <summary>Points the copy's fields, lists included, at the copies; drops event subscribers.</summary>
		private static void Relink(Object copy, Dictionary<Object, Object> copies)
		{
			for (Type type = copy.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(copy);
					if (value is Delegate)
					{
						field.SetValue(copy, null);
					}
					else if (value is Object reference && copies.TryGetValue(reference, out Object mapped))
					{
						field.SetValue(copy, mapped);
					}
					else if (value is IList list && field.FieldType.IsGenericType && typeof(Object).IsAssignableFrom(field.FieldType.GetGenericArguments()[0]))
					{
						var relinked = (IList)Activator.CreateInstance(field.FieldType);
						foreach (Object item in list)
						{
							relinked.Add(item != null && copies.TryGetValue(item, out Object m) ? m : item);
						}
						field.SetValue(copy, relinked);
					}
				}
			}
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

		/// <summary>An inactive GameObject gets no Awake, Start or Update until it is activated.</summary>
		public bool activeSelf { get; private set; } = true;

		public void SetActive(bool value)
		{
			activeSelf = value;
			AwakePending();
		}

		/// <summary>On an active GameObject, calls Awake of each component that has not had it.</summary>
		internal void AwakePending()
		{
			foreach (Component component in components.Where(c => activeSelf && !c.awoken).ToArray())
			{
				component.awoken = true;
				EngineLoop.Call(component, "Awake");
			}
		}

		public GameObject gameObject { get { return this; } }

		/// <summary>Attaches a new component and, on an active GameObject, calls its Awake, as the engine does.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			Attach(component);
			AwakePending();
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
		internal bool awoken;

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
