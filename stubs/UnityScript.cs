// Stand-in for UnityScript's runtime (namespace UnityScript.Lang), not the real library: the dynamic
// Array and the helpers that the scripts call, written from how they use them.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// A list whose elements come back as object.
	public class Array
	{
		readonly List<object> items = new List<object>();
		public void Push(object value) => items.Add(value);
		public int length => items.Count;
		public object this[int index] => items[index];
	}

	public static class UnityBuiltins
	{
		public static int parseInt(float value) => (int)value;
		// A string that is not a number gives -1, which names no level.
		public static int parseInt(string value) => int.TryParse(value, out int result) ? result : -1;
	}
}
