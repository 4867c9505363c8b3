/*
 * LegalBasisJournalReference holds an act's journal publication together with its Changes, and
 * each change is a LegalBasisJournalReferenceChange. Both share IsTj and UseNumber, which is
 * derived from Year. ToString builds a short text form of the reference.
 */
using CommonShared.Enumerations;
using Solmeren.Recognition.Shared.Models;
using System;
using CommonShared.Extensions;
using System.Collections.Generic;

namespace Solmeren.Recognition.LegalBasis.LegalBasis
{
    public class LegalBasisJournalReference : LegalBasisJournalReferenceBase
    {
        public IEnumerable<LegalBasisJournalReferenceChange> Changes { get; set; }

        public override string ToString()
        {
            var result = this.Type.GetZTPName();
            result += (" z " + this.Year + " r.");
            if (base.UseNumber)
            {
                result += (" Nr " + this.Number);
            }
            // M.P. references omit the position, so only the type name, year and any number are
            // written.
            if (base.Type != JournalType.MP)
            {
                result += (" poz. " + this.Position);
            }
            return result;
        }
    }
    public abstract class LegalBasisJournalReferenceBase : JournalReferenceBaseModel
    {
        public bool UseNumber
        {
            get
            {
                // Years before 2012 carry a number, so 2011 gives true and 2012 gives false.
                return base.Year < 2012;
            }
        }

        public bool IsTj { get; set; }
    }

    public class LegalBasisJournalReferenceChange : LegalBasisJournalReferenceBase
    {
        public DateTime ValidFrom { get; set; }
    }
}
