/*
 * Removes the last character, so "abc" gives "ab"; null or empty input is returned unchanged.
 */
using UnityEngine;

public static class StringExtension
{

	public static string TrimLastCharacter(this string str)
	{
		if(string.IsNullOrEmpty(str))
			return str;
		
		return str.Substring(0, str.Length - 1);
	}

}
