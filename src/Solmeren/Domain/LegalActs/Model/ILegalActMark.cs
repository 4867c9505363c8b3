using System;

namespace Solmeren.Domain.LegalActs.Model
{
    /// <summary>
    /// User Friendly wrapper that hold values from other classes.
    /// </summary>
    public interface ILegalActMark
    {
        /// <summary>
        /// Read-only view of act metadata from its XML file.
        /// </summary>
        ILegalActType LegalActType { get; }

        string Number { get; }

        string Subject { get; }

        string LegislativeBodyNominative { get; }

        string LegislativeBodyGenitive { get; }

        DateTime? Date { get; }

        string Basis { get; }
    }
}
