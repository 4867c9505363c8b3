/*
 * Plain settable implementation of IPublishInfo with no logic. Date, Position, Year and Type start
 * at their default values, while Number and Journal may be null.
 */
using Solmeren.Common.Enumerations;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;

namespace Solmeren.Domain.LegalActs.Model
{
    public class PublishInfo : IPublishInfo
    {
        public DateTime Date { get; set; }

        public string Link { get; set; }

        public int? Number { get; set; }

        public OfficialJournal? Journal { get; set; }

        public int Position { get; set; }

        public int Year { get; set; }

        public OfficialJournalType Type { get; set; }
    }
}
