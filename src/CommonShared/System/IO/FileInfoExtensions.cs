/*
 * Matches files against FileFormats members and maps members to a MIME content type, with a binary
 * default.
 */
using Solmeren.Common.Attributes;
using Solmeren.Common.Enumerations;
using CommonShared.Extensions;

namespace System.IO
{
	public static class FileInfoExtensions
	{
		public static bool Is(this FileInfo fi, FileFormats format)
		{
			// Extension includes the leading dot and is lower-cased, so the description must equal
			// exactly that form.
			return fi != null && fi.Extension.ToLower() == format.GetDescription();
		}

		public static string GetContentType(this Solmeren.Common.Enumerations.FileFormats format)
		{
			try
			{
				var attrs = (ContentTypeAttribute[])format.GetType().GetField(format.ToString()).GetCustomAttributes(typeof(ContentTypeAttribute), false);
				return attrs.Length > 0 ? attrs[0].ContentType : "application/octet-stream";
			}
			catch
			{
				return "application/octet-stream";
			}
		}
	}
}
