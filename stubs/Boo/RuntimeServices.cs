// Stand-in for the Boo runtime helpers (Boo.Lang.Runtime) that decompiled UnityScript calls;
// written for this project from those calls, not the maker's code.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>A boxed int, float or double alike.</summary>
		public static float UnboxSingle(object value) { return Convert.ToSingle(value); }
		public static int UnboxInt32(object value) { return value is int i ? i : (int)Convert.ToDouble(value); }

		/// <summary>Value equality, null-safe; numbers of any kind compare by value.</summary>
		public static bool EqualityOperator(object left, object right)
		{
			if (left == null || right == null) return left == null && right == null;
			if (IsNumber(left) && IsNumber(right)) return Convert.ToDouble(left) == Convert.ToDouble(right);
			return left.Equals(right);
		}

		static bool IsNumber(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte; }
	}
}
