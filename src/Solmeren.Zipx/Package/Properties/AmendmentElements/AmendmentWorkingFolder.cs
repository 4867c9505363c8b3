/*
 * A top-level collection of amendment working folders, named in the amendments namespace.
 * Importing previous-version XML reads the id attribute and loads each child element as a folder
 * item, which is appended to the inherited list in document order.
 */
using System.Xml.Linq;
using Solmeren.Common.Attributes;
using Solmeren.Zipx.Xml;

namespace Solmeren.Zipx.Package.Properties.AmendmentElements
{
    public class AmendmentWorkingFolder : ZipxXmlBaseCollection<AmendmentWorkingFolderItem>
    {
        [PropertyVisibility(false)]
        protected override bool IsMainElement => true;

        public bool IsTechnicalAmendment { get; set; }

        public AmendmentWorkingFolder()
        {
        }


        public AmendmentWorkingFolder(XElement xml) : base(xml)
        {
        }

        protected override void ImportPreviousVersionXml(XElement xml)
        {
            if (xml != null)
            {
                Id = xml.Attribute("id").Value();

                if (xml.HasElements)
                {
                    // Every child element is loaded as a folder item whatever its name.
                    foreach (var element in xml.Elements())
                    {
                        var folder = new AmendmentWorkingFolderItem();

                        folder.LoadXml(element);

                        list.Add(folder);
                    }
                }
            }
        }

        protected override XName N(string localName)
        {
            return Get(localName, "amendments");
        }
    }
}
