// Stand-in for the engine's UnityEngine.TooltipAttribute, the inspector tooltip on a field. PlayMaker
// declares an attribute of the same name, so a script that imports both namespaces must pick one
// with an alias, as the engine's compiler demands.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
			this.tooltip = tooltip;
		}

		public readonly string tooltip;
	}
}
