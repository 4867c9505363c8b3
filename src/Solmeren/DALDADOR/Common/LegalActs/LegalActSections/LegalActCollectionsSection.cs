/*
 * Keeps a list of collections, each an id and a name, as "collection" child elements of the
 * section XML, and parses them into the read-only Collections property. Add and Remove edit that
 * XML directly and then call the base Load. GetCollections is the one reader used by parsing,
 * diffing and the new- and deleted-section reports, so entries without a usable id are skipped the
 * same way in all of them. Every modification is reported under the property key "collection" with
 * a single display label, the old or new value being the collection name and an empty string
 * standing for absence.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using Solmeren.Common;
using DALDADOR.Common.Base;
using DALDADOR.Common.LegalActs.Model;
using CommonShared.Attributes;
using CommonShared.Extensions;

#endregion

namespace DALDADOR.Common.LegalActs.LegalActSections
{
    public class LegalActCollectionsSection : LegalActSectionBase<LegalActCollectionsSection>,
        ILegalActCollectionsSection
    {
        public ReadOnlyCollection<LegalActSectionCollection> Collections { get; private set; }

        internal LegalActCollectionsSection(LegalActMark legalActMark)
            : base(legalActMark, LegalActSection.Collections)
        {
        }

        /// <summary>
        /// Removes the first "collection" element whose id text equals the given number, then
        /// reloads even when nothing matched or Xml was null.
        /// </summary>
        public void Remove(int collectionId)
        {
            if (Xml != null)
            {
                // Unlike Add, this reads the id with the Value() extension and compares text, not
                // parsed integers.
                var element = Xml.Elements("collection").FirstOrDefault(x => x.Attribute("id").Value() == collectionId.ToString());
                element?.Remove();
            }

            Load();
        }

        public void Add(int id, string name)
        {
            // Creates the section root on first use so the first Add works on an empty section.
            if (Xml == null)
                Xml = new XElement(Section.GetElementName());
            // int.Parse throws on a non-numeric id attribute, whereas GetCollections skips such
            // entries.
            var collectionElement =
                Xml.Elements("collection").Where(
                    x => x.Attribute("id") != null && int.Parse(x.Attribute("id").Value) == id).FirstOrDefault();

            // A duplicate id is ignored silently: the existing name is not updated and Load is not
            // called.
            if(collectionElement != null)
                return;
            
            collectionElement = new XElement("collection",  name);
            collectionElement.Add(new XAttribute("id", id));
            Xml.Add(collectionElement);

            Load();
        }

        protected override void Parse()
        {
            // ToList materializes the lazy iterator once, so Collections is a fixed snapshot of
            // the XML at parse time.
            Collections = GetCollections(Xml).ToList().AsReadOnly();
        }

        protected override void SetDefault()
        {
            // Leaves Collections empty rather than null.
            Collections = new List<LegalActSectionCollection>().AsReadOnly();
        }

        /// <summary>
        /// Pairs current and changed collections, reports a name change for each pair, then reports
        /// every unpaired current entry as removed and every unpaired changed entry as added.
        /// </summary>
        protected override IEnumerable<LegalActMarkModification> GetDiffer(XElement currentXml, XElement changerXml)
        {
            var currentCollections = GetCollections(currentXml).ToList();
            var newCollections = GetCollections(changerXml).ToList();

            var diff = new List<LegalActMarkModification>();

            // i advances only when no pair is found, because RemoveAt shifts the next entry into
            // index i; with [a, b] where a pairs, b moves to index 0 and is checked next.
            for (var i = 0; currentCollections.Count() > i;)
            {
                if (newCollections.Contains(currentCollections[i]))
                {
                    // The counterpart is looked up by Id; it is removed from newCollections so it
                    // cannot be reported again as an addition.
                    var collection = newCollections.Where(c => c.Id == currentCollections[i].Id).FirstOrDefault();
                    if (currentCollections[i].Name != collection.Name)
                    {
                        var c = new LegalActMarkModification(Section, "collection",GetPropertyName("collection"), currentCollections[i].Name,
                            collection.Name);
                        diff.Add(c);
                    }
                    newCollections.Remove(collection);
                    currentCollections.RemoveAt(i);
                }
                else
                    i++;
            }


            foreach (var t in currentCollections)
            {
                var c = new LegalActMarkModification(Section,"collection", GetPropertyName("collection"), t.Name, string.Empty);

                diff.Add(c);
            }
            foreach (var t in newCollections)
            {
                var c = new LegalActMarkModification(Section,"collection", GetPropertyName("collection"), string.Empty, t.Name);

                diff.Add(c);
            }

            return diff;
        }


        protected override IEnumerable<LegalActMarkModification> SetDeletedSection(XElement xml)
        {
            foreach (var collection in GetCollections(xml))
            {
                var diff = new LegalActMarkModification(Section, "collection", GetPropertyName("collection"), collection.Name,
                    string.Empty);

                yield return diff;
            }
        }

        protected override IEnumerable<LegalActMarkModification> SetNewSection(XElement xml)
        {
            foreach (var collection in GetCollections(xml))
            {
                var diff = new LegalActMarkModification(Section,"collection", GetPropertyName("collection"), string.Empty,
                    collection.Name);

                yield return diff;
            }
        }

        /// <summary>
        /// Every property of this section gets the same label, whatever name is passed.
        /// </summary>
        protected override string GetPropertyName(string name)
        {
            return "Zbiór";
        }

        private IEnumerable<LegalActSectionCollection> GetCollections(XElement xml)
        {
            foreach (var item in xml.Elements("collection"))
            {
                // Entries with no id attribute, or whose id the conversion does not turn into a
                // number, yield null here and are skipped.
                var id = item.Attribute("id")?.Value.ToInt();
                if (id == null)
                    continue;
                var c = new LegalActSectionCollection(id.Value, item.Value);

                yield return c;
            }
        }
    }
}
