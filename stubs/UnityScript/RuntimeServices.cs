// Replacement for the UnityScript/Boo runtime helpers that scripts converted from UnityScript
// call: dynamic coercion, string addition, unboxing and list enumeration that can write back the
// element being visited. No registry serves this runtime, so it is written here.
using System;
using System.Collections;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(toType))
				return Convert.ChangeType(value, toType, System.Globalization.CultureInfo.InvariantCulture);
			throw new InvalidCastException("Cannot coerce " + value.GetType() + " to " + toType);
		}

		public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }

		public static int UnboxInt32(object value) { return Convert.ToInt32(value, System.Globalization.CultureInfo.InvariantCulture); }
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		/// <summary>Walks a list so that Update can replace the element being visited.</summary>
		class ListEnumerator : IEnumerator
		{
			readonly IList list;
			int index = -1;

			public ListEnumerator(IList list) { this.list = list; }

			public object Current { get { return list[index]; } }

			public bool MoveNext() { return ++index < list.Count; }

			public void Reset() { index = -1; }

			public void Update(object value)
			{
				if (!list.IsReadOnly && !Equals(list[index], value)) list[index] = value;
			}
		}

		public static IEnumerator GetEnumerator(object collection)
		{
			if (collection is IList list) return new ListEnumerator(list);
			return ((IEnumerable)collection).GetEnumerator();
		}

		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is ListEnumerator e) e.Update(newValue);
		}
	}
}
