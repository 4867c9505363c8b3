/*
 * Builds PDF or XLS file names from a Guid in its default hyphenated text form.
 */
namespace System {
	public static class GuidExtension {
		public static string GeteratePdfFileName(this Guid guid) {
			return string.Format("{0}.pdf", guid);
		}

		public static string GeterateXlsFileName(this Guid guid) {
			return string.Format("{0}.xls", guid);
		}
	}
}
