// Stand-ins for the runtime classes of the engine's UnityScript and Boo languages that the
// scripts use: UnityScript's growing Array, Boo's Hash and two of Boo's runtime conversions.
using System;
using System.Collections;

namespace UnityScript.Lang
{
	public class Array
	{
		ArrayList items = new ArrayList();

		public Array() { }
		public Array(IEnumerable values) { foreach (object value in values) items.Add(value); }

		public int length { get { return items.Count; } }

		/// <summary>Setting past the end grows the array, with nulls in between.</summary>
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		public void Sort() { items.Sort(); }
		public System.Array ToBuiltin(Type type) { return items.ToArray(type); }
	}
}

namespace Boo.Lang
{
	public class Hash : Hashtable { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static bool ToBool(object value) { return value is bool b ? b : value != null; }
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}
