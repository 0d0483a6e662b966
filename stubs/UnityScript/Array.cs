// Stand-in for UnityScript's dynamic array (UnityScript.Lang), written for this project from the
// scripts' calls; not the maker's code.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public Array(params object[] values) { items.AddRange(values); }

		public int length { get { return items.Count; } }
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Add(object value) { items.Add(value); }
		public int Push(object value) { items.Add(value); return items.Count; }
		public int push(object value) { return Push(value); }

		/// <summary>Removes and returns the first element.</summary>
		public object Shift()
		{
			object first = items[0];
			items.RemoveAt(0);
			return first;
		}

		public void Clear() { items.Clear(); }
	}

	public static class UnityBuiltins
	{
		/// <summary>Truncates toward zero.</summary>
		public static int parseInt(float value) { return (int)value; }
	}
}
