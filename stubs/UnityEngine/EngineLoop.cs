// Stand-in for the engine's player loop: the example and the tests drive its frames. Before a
// behaviour's first frame it calls Start, then each frame Update (by name, private ones too), and
// the calls that Invoke scheduled once their time has come.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly List<GameObject> live = new List<GameObject>();
		private static readonly List<(MonoBehaviour target, string method, float due)> invokes =
			new List<(MonoBehaviour, string, float)>();

		/// <summary>The components of that type on the scene's active GameObjects.</summary>
		public static IEnumerable<T> FindAll<T>()
		{
			return live.Where(go => go.activeSelf).ToArray().SelectMany(go => go.GetComponents<T>());
		}

		public static void Frame(float deltaTime = 1f / 60f)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>().Where(b => b.enabled && !b.started))
			{
				behaviour.started = true;
				if (Call(behaviour, "Start") is IEnumerator routine)
				{
					behaviour.StartCoroutine(routine);
				}
			}
			foreach (MonoBehaviour behaviour in FindAll<MonoBehaviour>().Where(b => b.enabled && b.started))
			{
				Call(behaviour, "Update");
			}
			foreach (var due in invokes.Where(i => i.due <= Time.time).ToArray())
			{
				invokes.Remove(due);
				Call(due.target, due.method);
			}
		}

		public static void Run(int frames, float deltaTime = 1f / 60f)
		{
			for (int i = 0; i < frames; i++)
			{
				Frame(deltaTime);
			}
		}

		/// <summary>Empties the scene and the clock, as loading a new scene would.</summary>
		public static void Clear()
		{
			live.Clear();
			invokes.Clear();
			Time.time = 0f;
		}

		internal static void Register(GameObject go)
		{
			live.Add(go);
		}

		internal static void Unregister(GameObject go)
		{
			live.Remove(go);
		}

		internal static void Schedule(MonoBehaviour target, string method, float delay)
		{
			invokes.Add((target, method, Time.time + delay));
		}

		/// <summary>Calls a parameterless instance method by name, private ones of base classes too.</summary>
		internal static object Call(object target, string method)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method,
					BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
					null, Type.EmptyTypes, null);
				if (info != null)
				{
					return info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
				}
			}
			return null;
		}
	}
}
