/*
 * Builds the catalogue of document attributes as IDocGroupAttribute objects, each with a label, a
 * symbol and, for many, XmlConfig entries naming the XML elements tied to it. LoadAllAttributes
 * first creates the numbered attributes. It then links each attribute that has a ParentSymbol to
 * its parent through GetAttributeBySymbol, marks every childless attribute that is not a
 * DocumentTypeAttribute with ClearAttributeInCreatingTemplate, and finally appends two
 * element-only attributes. LoadAllAttributesENadzor returns a separate flat list of bare
 * label/symbol pairs and runs none of these passes. Each call builds new objects, so no instances
 * are shared between calls.
 */
using LegislatorWord.DocTree.Logic;
using System.Collections.Generic;
using static LegislatorWord.DocTree.Logic.DocGroupAttribute;

namespace LegislatorWord.Configuration
{
    /// <summary>
    /// Holds no state: both loaders build fresh lists, and GetAttributeBySymbol only reads the list
    /// it is given.
    /// </summary>
    public static class Attributes
    {
        /// <summary>
        /// Returns 21 attributes: 19 numbered 1 to 19 in the order they are added, then two with
        /// sort order 0. The passes near the end act only on what is already in the list, so a new
        /// attribute that needs linking or clearing must be added above the linking loop.
        /// </summary>
        public static List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> LoadAllAttributes()
        {
            List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> docGroupAttributes = new List<LegislatorWord.DocTree.Logic.IDocGroupAttribute>();

            // Post-incremented on each use, so Miejscowość gets 1, Typ dokumentu 2 and the last
            // signature field, Tytuł, 19.
            int sortOrderIndex = 1;

            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Miejscowość", "miejscowosc", false, "wprowadź miejscowość"));

            // Reused for each attribute that needs setup after construction; it is added to the
            // list only once that setup is done.
            IDocGroupAttribute attribute;

            attribute = new DocGroupAttribute(sortOrderIndex++, "Typ dokumentu", "typ_dokumentu", true, true);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Data dokumentu", "data_dokumentu", AttributeType.date, true, true, "................");
            // Two-name XmlConfig form, here metryka and data; the document number and the
            // signature sub-fields use the same form.
            IXmlConfig xmlConfig = new XmlConfig("metryka", "data");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            // Organ wydający carries two XmlConfigs: the two-name form under metryka, and a
            // one-name organ-wydajacy entry with ParentName metryka that saves only the attribute
            // value and adds a default glowny=tak attribute.
            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Organ wydający", "organ_wydajacy", true, false, "wpisz nazwę organu wydającego");
            xmlConfig = new XmlConfig("metryka", "organ-wydajacy");
            attribute.XmlConfigs.Add(xmlConfig);
            xmlConfig = new XmlConfig("organ-wydajacy");
            xmlConfig.ParentName = "metryka";
            xmlConfig.SaveOnlyAttributeValue = true;
            xmlConfig.DefaultAttributes.Add(new XmlAttribute("glowny", "tak"));
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Znak sprawy", "znak_sprawy", false, true, "wprowadź znak sprawy"));
            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: false, "Sygnatura akt", "sygnatura", false, true, "wprowadź sygnaturę"));

            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Adresat", "adresat", false, true, "wprowadź adresata"); attribute.Multiple = 1;
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Nr dokumentu", "nr_dokumentu", false, true, "..........");
            xmlConfig = new XmlConfig("metryka", "numer");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Przedmiot regulacji", "przedmiot_regulacji", AttributeType.memo, false, true, "w sprawie - określ przedmiot regulacji");
            // Same one-name-plus-ParentName pattern as the second Organ wydający entry: tytul with
            // ParentName metryka, saving only the attribute value.
            xmlConfig = new XmlConfig("tytul"); xmlConfig.SaveOnlyAttributeValue = true; xmlConfig.ParentName = "metryka";
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            // This is the only attribute with Multiple = 2. Its XmlConfig pairs
            // strona-porozumienia with the parent name strony-porozumienia.
            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: false, "Strona porozumienia/umowy", "strona", true, "wprowadź stronę"); attribute.Multiple = 2;
            attribute.ClearAttributeInCreatingTemplate = true;
            xmlConfig = new XmlConfig("strona-porozumienia");
            xmlConfig.ParentName = "strony-porozumienia"; xmlConfig.SaveOnlyAttributeValue = true;
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Podstawa prawna", "podstawa_prawna", AttributeType.memo, false, false, "wprowadź podstawę prawną");
            // This is the only XmlConfig here with the formattedText value type; Podpis passes
            // text, and the rest pass no value type.
            xmlConfig = new XmlConfig("podstawa-prawna", XmlConfig.ValueTypes.formattedText);
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Rozstrzygnięcie/sentencja", "rozstrzygniecie", false, false, "wprowadź rozstrzygnięcie"));

            // Podpis is the only attribute flagged RootAttribute. The four signature sub-fields
            // below pass its symbol, podpis, as an extra constructor argument.
            attribute = new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Podpis", "podpis", true); attribute.RootAttribute = true; attribute.Multiple = 1;
            xmlConfig = new XmlConfig("podpis", XmlConfig.ValueTypes.text);
            xmlConfig.ParentName = "podpisy";
            xmlConfig.SaveFirstParagraphAsText = false;
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Data projektu", "data_projekt", AttributeType.date, true, true, "................"));
            docGroupAttributes.Add(new DocGroupAttribute(sortOrderIndex++, attrForAllDocuments: true, "Numer projektu", "projekt_nr", false, "wprowadź numer projektu"));

            // Each signature sub-field sets ClearAttributeInCreatingTemplate explicitly and has an
            // XmlConfig that pairs podpis with its own name (imie, nazwisko, funkcja, tytul).
            attribute = new DocGroupAttribute(sortOrderIndex++, "Imię", "podpis_imie", "podpis", false, "podpis: imię"); attribute.ClearAttributeInCreatingTemplate = true;
            xmlConfig = new XmlConfig("podpis", "imie");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, "Nazwisko", "podpis_nazwisko", "podpis", true); attribute.ClearAttributeInCreatingTemplate = true;
            // The other sub-fields pass their "podpis: ..." text as the last constructor argument;
            // this overload takes none, so the text is assigned through EmptyTextDescription.
            attribute.EmptyTextDescription = "podpis: nazwisko";
            xmlConfig = new XmlConfig("podpis", "nazwisko");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, "Pełniona funkcja", "podpis_funkcja", "podpis", false, "podpis: pełniona funkcja"); attribute.ClearAttributeInCreatingTemplate = true;
            xmlConfig = new XmlConfig("podpis", "funkcja");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex++, "Tytuł", "podpis_tytul", "podpis", false, "podpis: tytuł"); attribute.ClearAttributeInCreatingTemplate = true;
            xmlConfig = new XmlConfig("podpis", "tytul");
            attribute.XmlConfigs.Add(xmlConfig);
            docGroupAttributes.Add(attribute);

            // This loop runs only after all attributes are added, so a parent may sit anywhere in
            // the list, before or after its child. A ParentSymbol that matches no Symbol makes
            // GetAttributeBySymbol return null, and the Childs access then throws a
            // NullReferenceException.
            foreach (IDocGroupAttribute attr in docGroupAttributes)
            {
                if (!string.IsNullOrEmpty(attr.ParentSymbol))
                {
                    // The link is set in both directions: Parent on the child here, and the child
                    // in the parent's Childs on the next line.
                    attr.Parent = GetAttributeBySymbol(docGroupAttributes, attr.ParentSymbol);
                    attr.Parent.Childs.Add(attr);
                }
            }

            // Must follow the linking loop because it reads Childs.Count, which that loop fills.
            // The flag is only ever set to true here, never cleared, so attributes with children
            // keep whatever value earlier setup gave them.
            foreach (IDocGroupAttribute attr in docGroupAttributes)
            {
                if (!attr.DocumentTypeAttribute && attr.Childs.Count == 0)
                {
                    attr.ClearAttributeInCreatingTemplate = true;
                }
            }

            {
                // Added after both passes, so these sort-order-0 attributes are never linked or
                // marked by the clearing pass; the braces only scope the local variable.
                IDocGroupAttribute attr_zalacznik_do_typDokumentu = new DocGroupAttribute(0, "Typ dokumentu, do którego jest załącznik", "zalacznik_do_typDokumentu");
                attr_zalacznik_do_typDokumentu.OnlyElementAttribute = true;
                docGroupAttributes.Add(attr_zalacznik_do_typDokumentu);
            }

            {
                // Same pattern as the block above, for the second element-only attribute.
                IDocGroupAttribute attr_zalacznik_typDokumentu = new DocGroupAttribute(0, "Typ dokumentu, którym jest załącznik", "zalacznik_typDokumentu");
                attr_zalacznik_typDokumentu.OnlyElementAttribute = true;
                docGroupAttributes.Add(attr_zalacznik_typDokumentu);
            }

            return docGroupAttributes;
        }

        /// <summary>
        /// Linear search comparing Symbol exactly and case-sensitively. With duplicate symbols the
        /// first in list order wins, and null comes back when nothing matches, including for an
        /// empty list.
        /// </summary>
        public static IDocGroupAttribute GetAttributeBySymbol(List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> attributes, string symbol)
        {
            foreach (IDocGroupAttribute attribute in attributes)
            {
                if (attribute.Symbol == symbol)
                {
                    return attribute;
                }
            }

            return null;
        }

        /// <summary>
        /// Builds an independent list of 22 attributes using only the three-argument constructor:
        /// no XmlConfigs, no parent links and no clearing pass. Several symbols, such as
        /// organ_wydajacy and znak_sprawy, also occur in LoadAllAttributes, but the two lists share
        /// no objects.
        /// </summary>
        public static List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> LoadAllAttributesENadzor()
        {
            List<LegislatorWord.DocTree.Logic.IDocGroupAttribute> docGroupAttributes = new List<LegislatorWord.DocTree.Logic.IDocGroupAttribute>();

            // Never incremented in this method, so all 22 attributes get sort order 1 and differ
            // only by list position.
            int sortOrderIndex = 1;
            IDocGroupAttribute attribute;

            attribute = new DocGroupAttribute(sortOrderIndex, "Grafika", "grafika");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Organ wydający", "organ_wydajacy");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Znak sprawy", "znak_sprawy");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Miejscowość", "miejscowosc");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Data", "data_dokumentu");
            docGroupAttributes.Add(attribute);

            // The strona_* group splits a party into name, surname, position and address parts,
            // each a flat attribute with no parent link.
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-imię", "strona_imie");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-nazwisko", "strona_nazwisko");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-stanowisko", "strona_stanowisko");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-ADRES-ulica", "strona_adres_ulica");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-ADRES-ulica-numer", "strona_adres_numer");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-ADRES-kod", "strona_adres_kod");
            docGroupAttributes.Add(attribute);
            attribute = new DocGroupAttribute(sortOrderIndex, "Strona-ADRES-miejscowość", "strona_adres_miejscowosc");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Typ dokumentu", "typ_dokumentu");
            docGroupAttributes.Add(attribute);

            // The dotyczy_* symbols are distinct from the plain ones above (znak_sprawy,
            // data_dokumentu, organ_wydajacy), so a symbol lookup returns one or the other, never
            // both.
            attribute = new DocGroupAttribute(sortOrderIndex, "DOTYCZY-znak sprawy/numer aktu", "dotyczy_znak_sprawy");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "DOTYCZY-data", "dotyczy_data");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "DOTYCZY-organ wydający", "dotyczy_organ_wydajacy");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "DOTYCZY-przedmiot regulacji", "dotyczy_przedmiot_regulacji");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Podstawa prawna", "podstawa_prawna");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Rozstrzygnięcie", "rozstrzygniecie");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Uzasadnienie", "uzasadnienie");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Odwołanie", "odwolanie");
            docGroupAttributes.Add(attribute);

            attribute = new DocGroupAttribute(sortOrderIndex, "Pouczenie", "pouczenie");
            docGroupAttributes.Add(attribute);

            return docGroupAttributes;
        }
    }
}
