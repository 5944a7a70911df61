// Stand-in for the attributes PlayMaker's editor reads off the actions; here they only carry their
// arguments.
using System;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// This stub's enum holds only Application and Audio, unlike PlayMaker's ActionCategory, which
	/// lists many more categories.
	/// </summary>
	public enum ActionCategory
	{
		Application,
		Audio
	}

	public enum UIHint
	{
		Variable
	}

	[AttributeUsage(AttributeTargets.All)]
	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string text) { Text = text; }

		public string Text { get; }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ActionCategoryAttribute : Attribute
	{
		public ActionCategoryAttribute(string category) { Category = category; }

		public ActionCategoryAttribute(ActionCategory category) : this(category.ToString()) { }

		public string Category { get; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class RequiredFieldAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class CheckForComponentAttribute : Attribute
	{
		public CheckForComponentAttribute(Type type) { Type = type; }

		public Type Type { get; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class UIHintAttribute : Attribute
	{
		public UIHintAttribute(UIHint hint) { Hint = hint; }

		public UIHint Hint { get; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class CompoundArrayAttribute : Attribute
	{
		public CompoundArrayAttribute(string name, string firstArrayName, string secondArrayName)
		{
			Name = name;
			FirstArrayName = firstArrayName;
			SecondArrayName = secondArrayName;
		}

		public string Name { get; }
		public string FirstArrayName { get; }
		public string SecondArrayName { get; }
	}
}
