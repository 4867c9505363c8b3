using CommonShared.Extensions;
using System;

namespace System.Data
{
	/// <summary>
	/// Zawiera metody rozszerzające dla objektów <see cref="System.Data.DataRow"/>.
	/// </summary>
	public static class DataRowExtensions
	{
		/// <summary>
		/// Null for an empty field name, a DBNull or empty value; an unparsable value becomes 0 via
		/// ToInt.
		/// </summary>
		public static Nullable<int> GetNullableInt(this DataRow row, string fieldName)
		{
			if (string.IsNullOrEmpty(fieldName))
				return null;
			if (string.IsNullOrEmpty(row[fieldName].ToString()))
				return null;
			return row[fieldName].ToInt();
		}
	}
}
