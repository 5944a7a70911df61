// Stand-in for PlayMaker, the host that runs the actions: a finite state machine whose states hold
// actions and whose transitions follow events. Only what the scripts call, plus the least that lets
// the example and the tests build an FSM. Not PlayMaker.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class FsmStateAction
	{
		public Fsm Fsm { get; internal set; }

		public bool Finished { get; private set; }

		/// <summary>A finished action gets no more OnUpdate while its state stays active.</summary>
		public void Finish()
		{
			Finished = true;
		}

		internal void Enter()
		{
			Finished = false;
			OnEnter();
		}

		public virtual void Reset() { }
		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public virtual void OnExit() { }
	}

	public sealed class FsmState
	{
		public FsmState(string name, FsmStateAction[] actions)
		{
			Name = name;
			Actions = actions;
		}

		public string Name { get; }

		public FsmStateAction[] Actions { get; }

		/// <summary>Event name to the name of the next state.</summary>
		public Dictionary<string, string> Transitions { get; } = new Dictionary<string, string>();
	}

	public sealed class Fsm
	{
		/// <summary>The event sent when every action of the active state has finished.</summary>
		public const string Finished = "FINISHED";

		private readonly List<FsmState> states = new List<FsmState>();

		public GameObject Owner { get; internal set; }

		public FsmState ActiveState { get; private set; }

		public string ActiveStateName { get { return ActiveState?.Name; } }

		/// <summary>Adds a state; the first one added is where the FSM starts.</summary>
		public FsmState AddState(string name, params FsmStateAction[] actions)
		{
			var state = new FsmState(name, actions);
			foreach (FsmStateAction action in actions)
			{
				action.Fsm = this;
			}
			states.Add(state);
			return state;
		}

		public void AddTransition(string fromState, string eventName, string toState)
		{
			states.First(s => s.Name == fromState).Transitions[eventName] = toState;
		}

		public void Start()
		{
			EnterState(states[0]);
		}

		public void Update()
		{
			FsmState state = ActiveState;
			if (state == null)
			{
				return;
			}
			foreach (FsmStateAction action in state.Actions)
			{
				if (!action.Finished)
				{
					action.OnUpdate();
				}
				if (ActiveState != state)
				{
					return;
				}
			}
			SendFinishedWhenDone(state);
		}

		/// <summary>Follows the active state's transition for the event, if it has one.</summary>
		public void Event(FsmEvent fsmEvent)
		{
			if (fsmEvent != null)
			{
				Event(fsmEvent.Name);
			}
		}

		public void Event(string eventName)
		{
			if (ActiveState != null && ActiveState.Transitions.TryGetValue(eventName, out string next))
			{
				foreach (FsmStateAction action in ActiveState.Actions)
				{
					action.OnExit();
				}
				EnterState(states.First(s => s.Name == next));
			}
		}

		/// <summary>The GameObject that target names, or the owner when it names none.</summary>
		public GameObject GetOwnerDefaultTarget(FsmOwnerDefault target)
		{
			return target?.GameObject ?? Owner;
		}

		private void EnterState(FsmState state)
		{
			ActiveState = state;
			foreach (FsmStateAction action in state.Actions)
			{
				action.Enter();
				if (ActiveState != state)
				{
					return;
				}
			}
			SendFinishedWhenDone(state);
		}

		private void SendFinishedWhenDone(FsmState state)
		{
			if (state.Actions.All(a => a.Finished))
			{
				Event(Finished);
			}
		}
	}

	public sealed class FsmEvent
	{
		public FsmEvent(string name)
		{
			Name = name;
		}

		public string Name { get; }
	}

	public sealed class FsmOwnerDefault
	{
		/// <summary>The GameObject to act on; null means the FSM's owner.</summary>
		public GameObject GameObject { get; set; }
	}
}
