/*
 * Reads the filter string that a FilterAttribute attaches to a FileFormats member. It returns an
 * empty string when the attribute is absent or the lookup throws.
 */
using System.Reflection;
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;

namespace System.IO
{
	public static class FileFormatsExtensions
	{
		public static string GetFilter(this FileFormats value)
		{
			try
			{
				var attrs = (FilterAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(FilterAttribute), false);
				return attrs.Length > 0 ? attrs[0].Filter : string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
