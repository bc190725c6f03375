// Stand-in for the UnityScript runtime library (UnityScript.Lang): the growable Array and
// parseFloat, as the game's converted scripts call them.
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;

		public Array(params object[] items) { this.items = new List<object>(items); }

		public void Add(object value) { items.Add(value); }

		// A typed array of the items, as ToBuiltin(SomeType) gives in UnityScript.
		public System.Array ToBuiltin(System.Type type)
		{
			System.Array result = System.Array.CreateInstance(type, items.Count);
			for (int i = 0; i < items.Count; i++) result.SetValue(items[i], i);
			return result;
		}
	}

	public static class UnityBuiltins
	{
		// NaN where the text is no number.
		public static float parseFloat(string value)
		{
			float result;
			return float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : float.NaN;
		}
	}
}
