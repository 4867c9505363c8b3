/*
 * Minimal settable metadata of a request: id, number, date and user function.
 */
using System;

namespace Solmeren.OfficeMailbox.Request
{
    public interface IRequestBaseMetadata
    {
        int Id { get; set; }

        string Number { get; set; }

        DateTime Date { get; set; }

        string UserFunction { get; set; }
    }
}
