using System;
using System.Collections.Generic;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Scripts.Tests
{
	/// <summary>Each test starts on an empty scene with empty preferences, as a fresh run of the game.</summary>
	public abstract class Scene
	{
		protected Scene()
		{
			EngineLoop.Clear();
			PlayerPrefs.DeleteAll();
			dreamloLeaderBoard.ClearBoard();
			GameCenterService.Clear();
		}

		/// <summary>A GameObject with an FSM whose states run in order, each moving on when its actions finish.</summary>
		protected static PlayMakerFSM RunStates(GameObject owner, params FsmStateAction[][] states)
		{
			var fsm = owner.AddComponent<PlayMakerFSM>();
			for (int i = 0; i < states.Length; i++)
			{
				fsm.Fsm.AddState("S" + i, states[i]);
				if (i > 0)
				{
					fsm.Fsm.AddTransition("S" + (i - 1), Fsm.Finished, "S" + i);
				}
			}
			EngineLoop.Frame();
			return fsm;
		}

		/// <summary>An FSM on the owner whose one state holds the actions, run for one frame.</summary>
		protected static PlayMakerFSM Run(GameObject owner, params FsmStateAction[] actions)
		{
			return RunStates(owner, actions);
		}

		/// <summary>
		/// An FSM whose "Listen" state holds the event action, sending HEARD, which leads to the
		/// state "Heard". The action's inspector fields are set by name, as the editor would.
		/// </summary>
		protected static PlayMakerFSM Listen(GameObject owner, FsmStateAction action, bool broadcast = false)
		{
			Field(action, "sendEvent", new FsmEvent("HEARD"));
			Field(action, "broadcastEvent", broadcast);
			var fsm = owner.AddComponent<PlayMakerFSM>();
			fsm.Fsm.AddState("Listen", action);
			fsm.Fsm.AddState("Heard");
			fsm.Fsm.AddTransition("Listen", "HEARD", "Heard");
			EngineLoop.Frame();
			return fsm;
		}

		/// <summary>
		/// Binds each FSM-variable output field of the action ("_control", "_value", ...) to a new
		/// variable, as the editor does, and returns the variables by field name.
		/// </summary>
		protected static Dictionary<string, NamedVariable> Bind(FsmStateAction action)
		{
			var bound = new Dictionary<string, NamedVariable>();
			foreach (var field in action.GetType().GetFields())
			{
				if (field.Name.StartsWith("_") && typeof(NamedVariable).IsAssignableFrom(field.FieldType))
				{
					bound[field.Name] = (NamedVariable)Activator.CreateInstance(field.FieldType);
					field.SetValue(action, bound[field.Name]);
				}
			}
			return bound;
		}

		protected static object ValueOf(NamedVariable variable)
		{
			return variable.GetType().GetProperty("Value").GetValue(variable);
		}

		protected static void Field(object action, string name, object value)
		{
			action.GetType().GetField(name).SetValue(action, value);
		}

		protected static T Action<T>() where T : FsmStateAction, new()
		{
			var action = new T();
			action.Reset();
			return action;
		}
	}
}
