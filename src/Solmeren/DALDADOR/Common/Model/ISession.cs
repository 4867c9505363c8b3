/*
 * A session whose id, number and date are read-only and whose description is writable.
 */
using System;
using Solmeren.Common.Responses;

namespace DALDADOR.Common.Model
{
    public interface ISession
    {
        int Id { get; }
        string Number { get; }
        DateTime Date { get; }
        string Description { get; set; }
    }
}
