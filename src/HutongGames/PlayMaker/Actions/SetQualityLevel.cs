/*
 * A PlayMaker action that, on entering its state, switches Unity's quality level to levelIndex and
 * then finishes. Costly changes such as anti-aliasing are applied only when applyExpensiveChanges
 * is true.
 */
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{

	[ActionCategory(ActionCategory.Application)]
	[Tooltip("Gets the name of a Game Object and stores it in a String Variable.")]
	public class SetQualityLevel : FsmStateAction
	{
		[RequiredField]
		[Tooltip("the number of the quality level so to say. 0 is the first quality level in the list")]
		[UIHint(UIHint.Variable)]
		public FsmInt levelIndex;

		[Tooltip("Anti-aliasing takes a lot of power to change, so you should only make this true in a menu or if ytou don't care for a noticable drop in perf for half a sec")]
		public FsmBool applyExpensiveChanges;

		public override void Reset()
		{
			// The defaults select the first quality level in the list, without expensive changes.
			levelIndex = 0;
			applyExpensiveChanges = false;
		}

		public override void OnEnter()
		{
			// When applyExpensiveChanges is false, Unity skips costly changes such as anti-aliasing.
			QualitySettings.SetQualityLevel(levelIndex.Value, applyExpensiveChanges.Value);

			// Finishing straight away makes this a one-shot action.
			Finish();
		}
	}
}
