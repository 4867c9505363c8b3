using System.Linq;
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

            mark.Status.Set(LegalActStatus.Valid, "od 1 stycznia");

            Assert.Equal(new[] { "Obowiązujący" }, mark.Xml.Descendants("change").Select(c => c.Element("new-value").Value));
        }
    }
}
