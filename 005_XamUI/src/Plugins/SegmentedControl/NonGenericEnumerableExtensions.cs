/*
 * Gives Any and a first-element lookup for untyped sequences; FirstOrNull accepts null, while Any
 * enumerates the source without a null check.
 */
using System.Collections;

namespace Xam.UI.Plugins.SegmentedControl
{
	public static class NonGenericEnumerableExtensions
	{
		public static bool Any(this IEnumerable source)
		{
			foreach (var item in source)
                return true;
			return false;
		}

		public static object FirstOrNull(this IEnumerable source)
		{
			if (source != null)
            {
				foreach (var item in source)
				{
					return item;
				}
			}
			return null;
		}
	}
}
