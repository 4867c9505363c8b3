/*
 * Describes a legal act for sending: its identity, date, number, title, issuing body in genitive
 * and nominative form, main file, attachments, signature state and total size. The receiver symbol
 * can be set, and the act can save its attachments to a directory and give the name for one of its
 * files.
 */
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using System;
using System.Collections.Generic;

namespace Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces
{
    public interface ILegalActInfo
    {
        string AdditionalReceiver { get; }

        IReceiverSymbols ReceiverSymbol { get; set; }

        string Id { get; }

        CommonShared.Enumerations.LegalActType Type { get; }

        string DisplayName { get; }

        DateTime Date { get; }

        string LegislativeBodyGenetive { get; }

        string LegislativeBodyNominative { get; }

        string Number { get; }

        string Title { get; }

        ILegalActFileInfo MainFile { get; }

        IEnumerable<ILegalActFileInfo> Attachments { get; }

        bool IsSigned { get; }

        double FilesSize { get; }

        string FileNamePrefix { get; }

        void SaveAttachments(string directoryPath);

        string GetFileName(ILegalActFileInfo fileInfo);
    }
}
