// Stand-in for PlayMaker's FSM variables: a value, IsNone for a field set to "None", and the
// implicit conversions the scripts use.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	public abstract class NamedVariable
	{
		public string Name { get; set; }

		/// <summary>True when the field is set to "None" rather than to a value or a variable.</summary>
		public bool IsNone { get; set; }
	}

	public abstract class FsmVariable<T> : NamedVariable
	{
		public T Value { get; set; }
	}

	public sealed class FsmBool : FsmVariable<bool>
	{
		public static implicit operator FsmBool(bool value) { return new FsmBool { Value = value }; }
	}

	public sealed class FsmInt : FsmVariable<int>
	{
		public static implicit operator FsmInt(int value) { return new FsmInt { Value = value }; }
	}

	public sealed class FsmFloat : FsmVariable<float>
	{
		public static implicit operator FsmFloat(float value) { return new FsmFloat { Value = value }; }
	}

	public sealed class FsmString : FsmVariable<string>
	{
		public FsmString()
		{
			Value = string.Empty;
		}

		public static implicit operator FsmString(string value) { return new FsmString { Value = value }; }
	}

	public sealed class FsmColor : FsmVariable<Color>
	{
		public static implicit operator FsmColor(Color value) { return new FsmColor { Value = value }; }
	}

	public sealed class FsmVector2 : FsmVariable<Vector2>
	{
		public static implicit operator FsmVector2(Vector2 value) { return new FsmVector2 { Value = value }; }
	}

	public sealed class FsmVector3 : FsmVariable<Vector3>
	{
		public static implicit operator FsmVector3(Vector3 value) { return new FsmVector3 { Value = value }; }
	}

	public sealed class FsmObject : FsmVariable<Object>
	{
		public static implicit operator FsmObject(Object value) { return new FsmObject { Value = value }; }
	}

	public sealed class FsmTexture : FsmVariable<Texture>
	{
		public static implicit operator FsmTexture(Texture value) { return new FsmTexture { Value = value }; }
	}

	public sealed class FsmVariables
	{
		private readonly Dictionary<string, FsmBool> bools = new Dictionary<string, FsmBool>();

		/// <summary>The variables every FSM of the game shares.</summary>
		public static FsmVariables GlobalVariables { get; } = new FsmVariables();

		/// <summary>The bool of that name, made on first use.</summary>
		public FsmBool GetFsmBool(string name)
		{
			if (!bools.TryGetValue(name, out FsmBool variable))
			{
				variable = new FsmBool { Name = name };
				bools[name] = variable;
			}
			return variable;
		}
	}
}
