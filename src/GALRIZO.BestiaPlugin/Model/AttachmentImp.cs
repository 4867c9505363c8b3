/*
 * Concrete attachment loader that delegates XML traversal to an IBudgedPositionXmlParser and feeds
 * each parsed record into the base class, which accumulates the results in Positions.
 * PositionParser has to be set, through the constructor or the property, before any load or query
 * method runs, because the parameterless constructor leaves it null. The remaining methods report
 * which attachment types the XML offers or the loaded positions contain, and which task kinds
 * occur.
 */
using GALRIZO.BestiaPlugin.Abstraction;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Utils;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Model
{
    public class AttachmentImp : AttachmentBase
    {
        public List<AttachmentType> LoadedAttachmentTypes { get; set; }

        public IBudgedPositionXmlParser PositionParser { get; set; }


        public AttachmentImp()
        {
            this.LoadedAttachmentTypes = new List<AttachmentType>();
        }

        public AttachmentImp(IBudgedPositionXmlParser positionParser) : this()
        {
            this.PositionParser = positionParser;
        }



        /// <summary>
        /// Header date and year come from Dokument/Naglowek. If any element is missing or
        /// unparsable, both fall back to today's date and the current year. Positions is not
        /// cleared, so each call adds to what earlier calls loaded.
        /// </summary>
        public override List<BudgedPosition> LoadItems(XElement budgedXml, AttachmentType attachmentType)
        {
            try
            {
                this.BudgetDate = Convert.ToDateTime(budgedXml.Element("Dokument").Element("Naglowek").Element("DataWejscia").Value);
                this.BudgetYear = budgedXml.Element("Dokument").Element("Naglowek").Element("RokBudzetowy").Value.ToInt();
            }
            catch
            {
                this.BudgetDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month , DateTime.Now.Day);
                this.BudgetYear = DateTime.Now.Year;
            }
            foreach (var item in this.PositionParser.GetElementsForAttachmentType(attachmentType, budgedXml))
            {
                this.InitializeBudgedPosition(item);
            }
            return Positions;
        }

        public List<AttachmentType> GetAvaiableAttachmentTypes(XElement budgedXml)
        {
            this.LoadedAttachmentTypes = PositionParser.GetListOfAttachmentTypes(budgedXml);
            return LoadedAttachmentTypes;
        }
        public void LoadAllAttachments(XElement budgedXml)
        {
            // Calls LoadItems once per AttachmentType value, so the header is read again on each
            // pass and Positions collects every type the parser returns.
            foreach (AttachmentType item in (AttachmentType[])Enum.GetValues(typeof(AttachmentType)))
            {
                LoadItems(budgedXml, item);
            }
        }

        public string LoadTextRTFAttachment(XElement budgedxml)
        {
            return PositionParser.LoadRTFText(budgedxml);
        }
        /// <summary>
        /// Zaciąga typy zadań, jednakże tylko dla tylko tych pozycji które są ważne dla danego załącznika
        /// </summary>

        public IEnumerable<TaskKind> GetTaskKindFromPositions(List<BudgedPosition> positionList)
        {
            if (positionList != null)
            {
                // Distinct kinds other than Brak, evaluated lazily when enumerated. A null list
                // gives null, not an empty sequence.
                return positionList.Where(item => item.BudgedKind != TaskKind.Brak).Select(a => a.BudgedKind).Distinct();
            }
            return null;
        }

        public List<AttachmentType> GetLoadedAttachmentTypes()
        {
            var res = new List<AttachmentType>();

            // The result follows enum declaration order and includes a type only if at least one
            // position in Positions has it.
            foreach (AttachmentType atType in Enum.GetValues(typeof(AttachmentType)))
            {
                if (Positions.Where(pos => pos.AttachmentType == atType).Count() > 0)
                {
                    res.Add(atType);
                }
            }
            return res;

        }
    }

}
