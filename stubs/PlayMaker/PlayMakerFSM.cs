// Stand-in for PlayMaker's FSM component: a MonoBehaviour that holds an Fsm, started and updated by
// the engine loop.
using System.Linq;
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
	private Fsm fsm;

	public Fsm Fsm
	{
		get
		{
			if (fsm == null)
			{
				fsm = new Fsm { Owner = gameObject };
			}
			return fsm;
		}
	}

	private void Start()
	{
		Fsm.Start();
	}

	private void Update()
	{
		Fsm.Update();
	}

	/// <summary>Sends the event to every FSM of the scene's live GameObjects.</summary>
	public static void BroadcastEvent(string fsmEventName)
	{
		foreach (PlayMakerFSM component in EngineLoop.FindAll<PlayMakerFSM>().ToArray())
		{
			component.Fsm.Event(fsmEventName);
		}
	}

	public static void BroadcastEvent(FsmEvent fsmEvent)
	{
		if (fsmEvent != null)
		{
			BroadcastEvent(fsmEvent.Name);
		}
	}
}
