/*
 * Reads a budget XML document. LoadBudgedHeader builds the header from a Naglowek element.
 * GetListOfAttachmentTypes reports which attachment kinds appear under Zalaczniki containers.
 * GetElementsForAttachmentType turns each child of a matching attachment element into a
 * PositionData, and LoadRTFText returns the text of the first Tekst element found there. The
 * methods keep no state between calls apart from the element-name fields, which nothing changes,
 * so they can be called in any order on the same XElement.
 */
namespace GALRIZO.BestiaPlugin.Import
{
    using GALRIZO.BestiaPlugin.Abstraction;
    using GALRIZO.BestiaPlugin.Enums;
    using GALRIZO.BestiaPlugin.Model;
    using GALRIZO.BestiaPlugin.Utils;
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class PositionXmlParser : IBudgedPositionXmlParser, System.IDisposable
    {
        private string elNameP4 = "P4";
        private const string elNameGrupa = "Grupa";
        private const string elNameRodzaj = "Rodzaj";
        private const string ELEMENT_ZALACZNIKI = "Zalaczniki";
        private const string ElementName_TaskName = "NazwaZadania";
        private const string ElementName_Tekst = "Tekst";

        /// <summary>
        /// Nagłowek z budżeu
        /// </summary>
        private const string ElementNameHeader = "Naglowek";

        /// <summary>
        ///  dokument budżetu jako całośc
        /// </summary>
        private const string ElementNameDocument = "Dokument";

        /// <summary>
        /// Wartość pozycji
        /// </summary>
        private const string ElementNameWartosc = "Wartosc";

        /// <summary>
        /// Pobierz element dla typu załącznika
        /// </summary>
        /// <param name="attachmentType"></param>
        /// <param name="xml"></param>
        /// <returns></returns>
        public IEnumerable<PositionData> GetElementsForAttachmentType(AttachmentType attachmentType, XElement xml)
        {
            // Descendants searches the whole tree, so every Zalaczniki element at any depth
            // contributes its direct children; if two containers hold the same attachment,
            // positions from both are yielded.
            IEnumerable<XElement> attachmentsElementsContainer = xml.Descendants(ELEMENT_ZALACZNIKI)
                                                         .Elements();
            foreach (var item in attachmentsElementsContainer)
            {
                // The match uses LocalName, so an attachment element is selected when its name
                // without namespace equals the requested AttachmentType member name.
                if (item.Name.LocalName == attachmentType.ToString())
                {
                    foreach (var position in item.Elements())
                    {
                        PositionData pd = InitializePositionData(attachmentType, position);
                        // The method is an iterator, so no XML is read until the caller
                        // enumerates, and each new enumeration walks the tree again and builds
                        // fresh PositionData objects.
                        yield return pd;
                    }
                }
            }
        }

        /// <summary>
        /// Zainicjalizuj obiekt posiadamościami z xmla
        /// </summary>
        /// <param name="attachmentType"></param>
        /// <param name="positon"></param>
        /// <returns></returns>
        private PositionData InitializePositionData(AttachmentType attachmentType, XElement positon)
        {
            // Each optional child element is copied only when present; a missing one leaves its
            // property at whatever PositionData starts with, except ValuePos, which is handled
            // below.
            var pd = new PositionData { AttachmentType = attachmentType };

            if (XmlHelper.HasElement(positon, BudgedUnitName.Div.GetDescription()))
            {
                pd.SymbolOfDivision = positon.Element(BudgedUnitName.Div.GetDescription()).Value;
            }
            if (XmlHelper.HasElement(positon, BudgedUnitName.Chapter.GetDescription()))
            {
                pd.SymbolOfChapter = positon.Element(BudgedUnitName.Chapter.GetDescription()).Value;
            }
            if (XmlHelper.HasElement(positon, ElementName_TaskName))
            {
                pd.TaskName = positon.Element(ElementName_TaskName).Value;
            }
            if (XmlHelper.HasElement(positon, elNameP4))
            {
                pd.P4 = positon.Element(elNameP4).Value;
            }
            if (XmlHelper.HasElement(positon, elNameGrupa))
            {
                pd.Grupa = positon.Element(elNameGrupa).Value;
            }
            if (XmlHelper.HasElement(positon, elNameRodzaj))
            {
                pd.BudgedKind = positon.Element(elNameRodzaj).Value;
            }

            if (XmlHelper.HasElement(positon, BudgedUnitName.Paragraph.GetDescription()))
            {
                pd.SymbolOfParagraph = positon.Element(BudgedUnitName.Paragraph.GetDescription()).Value;
            }
            if (XmlHelper.HasElement(positon, ElementNameWartosc))
            {
                pd.ValuePos = positon.Element(ElementNameWartosc).Value;
            }
            else
            {
                // ValuePos is always assigned, so a position without a Wartosc element carries an
                // empty string.
                pd.ValuePos = string.Empty;
            }
            return pd;
        }

        /// <summary>
        /// Załaduj nagłowek dokumentu
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public BudgedHeader LoadBudgedHeader(XElement xml)
        {
            XElement headerInfo = null;
            if (XmlHelper.HasElement(xml, ElementNameDocument))
            {
                // Two layouts are accepted: the header inside a Dokument wrapper, or directly
                // under the given element. If Dokument exists but has no Naglowek, headerInfo
                // stays null and is still handed to Load.
                headerInfo = xml.Element(ElementNameDocument).Element(ElementNameHeader);
            }
            else
            {
                headerInfo = xml.Element(ElementNameHeader);
            }
            var bh = new BudgedHeader();
            bh.Load(headerInfo);
            return bh;
        }

        /// <summary>
        ///  Pobierz liste załączników w documęcie
        /// </summary>
        /// <param name="xml"></param>
        /// <returns></returns>
        public List<AttachmentType> GetListOfAttachmentTypes(XElement xml)
        {
            List<AttachmentType> attachmentsList = new List<AttachmentType>();

            IEnumerable<XElement> attachmentsElementsContainer = xml.Descendants(ELEMENT_ZALACZNIKI)
                                  .Elements();
            foreach (var item in attachmentsElementsContainer)
            {
                try
                {
                    // Enum.Parse throws for a name that is not an AttachmentType member, and the
                    // empty catch skips that element, so unknown attachments are left out of the
                    // list. Duplicates are kept when several containers hold the same attachment.
                    AttachmentType at = (AttachmentType)System.Enum.Parse(typeof(AttachmentType), item.Name.ToString());
                    attachmentsList.Add(at);
                }
                catch
                {
                }
            }
            return attachmentsList;
        }

        public string LoadRTFText(XElement budgedxml)
        {
            var elements = budgedxml.Descendants(ELEMENT_ZALACZNIKI)
                                                                     .Elements();
            foreach (var item in elements)
            {
                // The string converts to an XName with no namespace; the first Tekst child of any
                // container wins, and an empty string is returned when there is none.
                if (item.Name == ElementName_Tekst)
                {
                    return item.Value;
                }
            }
            return string.Empty;
        }

        #region IDisposable

        /// <summary>
        /// The parser holds no resources, so disposing does nothing; it only lets callers wrap the
        /// parser in a using block.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion IDisposable
    }
}
