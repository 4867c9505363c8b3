/*
 * Extension helpers that turn a legal act's publication and its decision-type relations into
 * display text, plus a helper that runs a call on the thread owning a synchronizing object.
 * GetDecisionRelationText filters with GetDecisionRelation and formats each entry with
 * GetPublicationString, the same formatter GetPublicationText uses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using CommonShared.Models.Spartakus;
using Solmeren.Common.Enumerations;
using System.Diagnostics.Contracts;
using System.ComponentModel;

namespace LegislatorWord.MeltazaIntegration.Controls {
    public static class SpartakusExtensions
    {
        [Pure]
        public static string GetPublicationText(this LegalAct legalAct) {
            var texttoRet = string.Empty;
            if (legalAct.Publication.IsNotNull()) {
                return legalAct.Publication.GetPublicationString();
            }
            return texttoRet;
        }

        [Pure]
        public static string GetDecisionRelationText(this LegalAct legalAct) {
            var publicationText = string.Empty;
            var relations = legalAct.GetDecisionRelation();
            // GetDecisionRelation returns null when the act has no relations, so the result is
            // then an empty string.
            if (relations.IsNotNull()) {
                foreach (var item in relations) {
                    if (item.LegalActMark.IsNotNull() && item.Publication.IsNotNull()) {
                        // Each kept entry appends number, publication and a trailing space, so any
                        // non-empty result ends with a space.
                        publicationText += (item.LegalActMark.Number + " " + item.Publication.GetPublicationString() + " ");
                    }
                }
            }
            return publicationText;
        }

        [Pure]
        public static IEnumerable<Relation> GetDecisionRelation(this LegalAct legalAct) {
            if (legalAct.Relations.IsNotNull()) {
                return legalAct.Relations
                    .Where(x => x.LegalActMark.IsNotNull() == true && (x.LegalActMark.Type == LegalActType.decyzja || x.LegalActMark.Type == LegalActType.postanowienie));
            }
            // Callers get null here, not an empty sequence.
            return null;
        }

        [Pure]
        public static string GetPublicationString(this Publication p) {
            OfficialJournal j = OfficialJournalInfo.FindBySymbol(p.Symbol);
            // No space is added before "z"; for Year 2020, Position 15 this yields "<category>z
            // 2020r. poz. 15".
            return j.GetCategory() + "z " + p.Year + "r. poz. " + p.Position;
        }

        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            // Off the owning thread the call is queued with BeginInvoke and this returns before it
            // runs; otherwise it runs synchronously.
            if (isi.InvokeRequired) {
                isi.BeginInvoke(call, new object[] { isi });
            } else {
                call(isi);
            }
        }
    }
}
