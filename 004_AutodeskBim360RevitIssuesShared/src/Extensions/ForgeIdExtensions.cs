/*
 * Adds or removes the leading "b." on id strings; null and empty input come back unchanged.
 */
using System.Text.RegularExpressions;
using System;

namespace Autodesk.Bim360.Revit.Issues.Shared.Extensions
{
	public static class ForgeIdExtensions
	{
		private static readonly Regex ForgePrefixRegex = new Regex("^b\\.", RegexOptions.None, TimeSpan.FromSeconds(5));

		public static string StripForgePrefix(this string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return input;
			}

			// The pattern is anchored and case-sensitive, so only one leading prefix is removed:
			// "b.b.x" becomes "b.x".
			return ForgePrefixRegex.Replace(input, String.Empty);
		}

		public static string EnsureForgePrefix(this string input)
		{
			if (string.IsNullOrEmpty(input))
			{
				return input;
			}

			if (ForgePrefixRegex.IsMatch(input))
			{
				return input;
			}
			else
			{
				// For example, "abc" becomes "b.abc".
				return "b." + input;
			}
		}
	}
}
