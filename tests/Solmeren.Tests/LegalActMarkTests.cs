/*
 * Checks LegalActMark's history and its saved session date. A mark is made with Create, its Xml is
 * taken, and it is read back with Load under a user name, so changes made after loading are
 * recorded against that saved state.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using DALDADOR.Common;
using DALDADOR.Common.LegalActs;
using Solmeren.Common.Enumerations.LegalAct;
using Xunit;

namespace Solmeren.Tests
{
    /// <summary>The mark of an act in the act base: the changes its history records on a save.</summary>
    public class LegalActMarkTests
    {
        [Fact]
        public void HistoryRecordsANewStatus()
        {
            XElement saved = LegalActMark.Create(1, LegalActDocumentType.@internal, true, LegalActAccessibility.Public, "jan").Xml;
            var mark = LegalActMark.Load(saved, "anna");

            // This is the only change after loading, so the history holds a single change whose
            // new value is the status's Polish display name.
            mark.Status.Set(LegalActStatus.Valid, "od 1 stycznia");

            Assert.Equal(new[] { "Obowiązujący" }, mark.Xml.Descendants("change").Select(c => c.Element("new-value").Value));
        }

        [Fact]
        public void SessionDateWrittenInPolandReadsTheSameUnderAnotherCalendar()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("pl-PL");
                var mark = LegalActMark.Load(LegalActMark.Create(1, LegalActDocumentType.@internal, true, LegalActAccessibility.Public, "jan").Xml, "jan");
                mark.Session.Set(7, TermType.CouncilSession, "XII", new DateTime(2024, 3, 5), "VIII", 8);
                XElement saved = mark.Xml;

                // Thai culture uses the Buddhist calendar, so the date would shift by years if it
                // were written or read with culture-dependent formatting.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");

                Assert.Equal(new DateTime(2024, 3, 5), LegalActMark.Load(saved, "anna").Session.Date);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
