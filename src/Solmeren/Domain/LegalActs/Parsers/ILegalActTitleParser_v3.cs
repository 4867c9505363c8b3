/*
 * Declares single-argument title parsing for an implementation that must be disposed.
 */
using Solmeren.Domain.LegalActs.Model;
using System;

namespace Solmeren.Domain.LegalActs.Parsers
{
    public interface ILegalActTitleParser_v3 : IDisposable
    {
        ILegalActTitle GetLegalActTitle(string title);
    }
}
