// Stand-in for the UnityScript runtime library (no registry serves it): only the members that
// src/ calls.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Reads a public field or property by name.</summary>
		public static object GetProperty(object target, string name)
		{
			var field = target.GetType().GetField(name);
			return field != null ? field.GetValue(target) : target.GetType().GetProperty(name).GetValue(target);
		}
	}

	/// <summary>A list of untyped items, read and written by index.</summary>
	public class Array
	{
		readonly List<object> items;

		public Array(object[] items)
		{
			this.items = new List<object>(items);
		}

		public object this[int index]
		{
			get => items[index];
			set => items[index] = value;
		}
	}
}
