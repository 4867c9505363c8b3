/*
 * Read-only view of a parsed act title; LegalActTitle implements it with setters, and the title
 * parser and creator build it.
 */
namespace Solmeren.Domain.LegalActs.Model
{
    using System;

    /// <summary>
    /// Defines structure representing legal act title
    /// </summary>
    public interface ILegalActTitle
    {
        ILegalActType Type { get; }

        string Subject { get; }

        ILegislativeBody LegislativeBody { get; }

        DateTime? Date { get; }

        string Number { get; }

        string Signature { get; }

        string AttachmentNumber { get; }
    }
}
