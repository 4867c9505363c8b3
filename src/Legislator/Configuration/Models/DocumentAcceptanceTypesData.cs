using Solmeren.Common;
using Solmeren.Zipx.Package.Properties;
using CommonShared;
using Newtonsoft.Json;
using System.Drawing.Imaging;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    /// <summary>
    /// Model danych dla dokumentów
    /// </summary>
    public class DocumentAcceptanceTypesData : AcceptanceTypesData
    {
        /// <summary>
        /// Nazwa elementu XML dla typu
        /// </summary>
        public override string ElementName => "DocumentAcceptanceTypes";

        /// <summary>
        /// Nowy model danych dla dokumentów z domyślnymi wartościami
        /// </summary>
        public new DocumentAcceptanceTypesData Default => new DocumentAcceptanceTypesData();

        /// <summary>
        /// Ładuje dane do modelu z przekazanego elementu XML
        /// </summary>
        /// <param name="e">Element XML z danymi do załadowania</param>
        /// <returns>Wskaźnik na model danych modelu danych</returns>
        public new DocumentAcceptanceTypesData LoadData(XElement e)
        {
            // The base loader fills this same list and reads the XML element name through the
            // overridden ElementName, so only a "DocumentAcceptanceTypes" element is accepted
            // here.
            base.LoadData(e);
            return this;
        }
    }
}
