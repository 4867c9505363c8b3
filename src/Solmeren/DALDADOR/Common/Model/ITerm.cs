/*
 * A term with a name and date span, tied to a legislative body.
 */
using System;

namespace DALDADOR.Common.Model
{
    public interface ITerm
    {
        int Id { get; }
        string Name { get; }
        DateTime From { get; }
        DateTime To { get; }
        int LegislativeBodyId { get; }
    }
}
