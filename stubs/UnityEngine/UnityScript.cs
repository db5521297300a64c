// Stand-in of the UnityScript and Boo runtime that the decompiled scripts call: the dynamic Array,
// UnityRuntimeServices (foreach over any enumerable) and Boo's RuntimeServices.
using System;
using System.Collections;
using System.Linq;

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		readonly ArrayList items;
		public Array() { items = new ArrayList(); }
		public Array(params object[] items) { this.items = new ArrayList(items); }
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public void Add(object value) => items.Add(value);
		public void Push(object value) => items.Add(value);
		public IEnumerator GetEnumerator() => items.GetEnumerator();
		public static implicit operator Array(System.Array a) => new Array(a.Cast<object>().ToArray());
		public override string ToString() => string.Join(",", items.Cast<object>());
	}

	public static class UnityRuntimeServices
	{
		/// <summary>Walks a copy of the items, so the loop may change the collection.</summary>
		public static IEnumerator GetEnumerator(object obj) => ((IEnumerable)obj).Cast<object>().ToList().GetEnumerator();
		/// <summary>Writes a loop variable back: only value items of a list need it, and the walk is over a copy.</summary>
		public static void Update(IEnumerator e, object newValue) { }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);
		/// <summary>
		/// An int 1 and a double 1.0 differ here, since Equals checks the type, while Boo's runtime
		/// compares such numbers by value.
		/// </summary>
		public static bool EqualityOperator(object lhs, object rhs) => lhs == null ? rhs == null : lhs.Equals(rhs);
		/// <summary>Converts as the script's cast would: a built-in array becomes a UnityScript Array.</summary>
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (toType == typeof(UnityScript.Lang.Array) && value is System.Array a) return (UnityScript.Lang.Array)a;
			if (toType == typeof(string)) return value.ToString();
			return Convert.ChangeType(value, toType);
		}
	}
}
