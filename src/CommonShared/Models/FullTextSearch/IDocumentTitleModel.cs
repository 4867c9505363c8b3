/*
 * Read-only parts of a legal act's title; the act date is nullable.
 */
using System;

namespace CommonShared.Models.FullTextSearch;

public interface IDocumentTitleModel
{
    string LegalActTypeValue { get; }
    string ActNumber { get; }
    string LegislativeBody { get; }
    DateTime? ActDate { get; }
    string Title { get; }
}
