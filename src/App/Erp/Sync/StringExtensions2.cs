/*
 * Case-insensitive ordinal string comparisons. Equality treats two nulls as equal, while the
 * prefix test returns false if either string is null.
 */
using System;

namespace App.Erp.Sync;

internal static class StringExtensions2
{
	public static bool EqualsIgnoreCase(this string value, string other)
	{
		return string.Equals(value, other, System.StringComparison.OrdinalIgnoreCase);
	}

	public static bool StartsWithIgnoreCase(this string value, string prefix)
	{
		if (value == null || prefix == null)
		{
			return false;
		}
		return value.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase);
	}
}
