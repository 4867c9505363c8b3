/*
 * Settable publication details of an act (journal, type, year, number, position, date and link),
 * implemented by PublishInfo.
 */
using Solmeren.Common.Enumerations;
using System;

namespace Solmeren.Domain.LegalActs.Model
{
    public interface IPublishInfo
    {
        DateTime Date { get; set; }

        string Link { get; set; }

        int? Number { get; set; }

        OfficialJournal? Journal { get; set; }

        int Position { get; set; }

        int Year { get; set; }

        OfficialJournalType Type { get; set; }

    }
}
