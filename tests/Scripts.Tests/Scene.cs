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

		protected static T Action<T>() where T : FsmStateAction, new()
		{
			var action = new T();
			action.Reset();
			return action;
		}
	}
}
