/*
 * Outcome of an action: success flag, message and exception text.
 */
using System;
namespace Solmeren.Common.Interfeces
{
	public interface IActionResult
	{
		bool Success { get; set; }

		string Message { get; set; }

		string Exception { get; set; }
	}
}
