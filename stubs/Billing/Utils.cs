// Stand-in for the Google Play billing plug-in: its logging helper.
using System.Collections;
using UnityEngine;

namespace Prime31
{
	public static class Utils
	{
		/// <summary>
		/// Logs the object; a list (not a string) is logged item by item.
		/// </summary>
		public static void logObject(object obj)
		{
			if(obj is IEnumerable && !(obj is string))
			{
				foreach(object item in (IEnumerable)obj)
					Debug.Log(item);
			}
			else
			{
				Debug.Log(obj);
			}
		}
	}
}
