/*
 * An exception type with only the parameterless and message constructors, adding no data of its
 * own.
 */
using System;

namespace DALDADOR.Common.Exceptions
{
	public class DuplicateLoginException: Exception
	{
		public DuplicateLoginException()
			: base()
		{

		}

		public DuplicateLoginException(string message)
			: base(message)
		{

		}
	}
}
