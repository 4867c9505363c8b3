 /*
  * Converts a list of document creators to and from a Tworcy XML element. Each XCreator pairs a
  * function in the team with the creator's entity data inside a Tworca element. XCreators
  * delegates each entry's XML to XCreator.GetXml, and XCreator delegates the entity part to
  * XEntity.
  */
 using System.Collections.Generic;
    using System;
    using System.Xml.Linq;

namespace Solmeren.OfficeMailbox.Request.Meta
{
    /// <summary>
    /// Twórca dokumentu.
    /// </summary>
    public sealed class XCreators : BaseElement, IRequestElement
    {
        public List<XCreator> Creator { get; private set; }

        public XCreators()
        {
            this.Creator = new List<XCreator>();
        }

        public XCreators Add(XCreator c)
        {
            this.Creator.Add(c);
            return this;
        }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            // At least one creator is required. An empty list makes GetXml throw before any XML is
            // built.
            if (this.Creator.Count == 0)
            {
                throw new Exception("Nie wskazano żadnego twórcy!");
            }
            var Tworcy = new XElement(M("Tworcy"));
            foreach (var c in this.Creator)
            {
                Tworcy.Add(c.GetXml());
            }
            L.Add(Tworcy);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            Creator = new List<XCreator>();
            // Every child element is read as a creator, whatever its name. The as cast succeeds
            // because XCreator.SetXml returns the same instance.
            foreach (var c in e.Elements())
            {
                Creator.Add(new XCreator().SetXml(c) as XCreator);
            }
            return this;
        }
    }

    /// <summary>
    /// Twórca informacji zawartej w dokumencie lub przedmiotu dokumentu, który został sporządzony przez zespół osób.
    /// </summary>
    public sealed class XCreator : BaseElement, IRequestElement
    {
        /// <summary>
        /// Funkcja w zespole tworzącym dokument.
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// Dane podmiotu.
        /// </summary>
        public XEntity Entity { get; set; }

        public IEnumerable<XElement> GetXml()
        {
            InitInternalList();
            // Both parts are mandatory for output. Only null is rejected, so an empty Function
            // string passes this check.
            if (Function == null)
            {
                throw new Exception("Nie wskazano funkcji twórcy!");
            }
            if (Entity == null)
            {
                throw new Exception("Nie wskazano podmiotu twórcy!");
            }
            var Tworca = new XElement(M("Tworca"), new XElement(M("Funkcja"), new XText(Function)), Entity.GetXml());
            L.Add(Tworca);
            return L;
        }

        public BaseElement SetXml(XElement e)
        {
            if (IsExist(e, M("Funkcja")))
            {
                Function = e.Element(M("Funkcja")).Value;
            }
            // A missing Funkcja or Podmiot child leaves the matching property unchanged, so a
            // creator read this way may later fail in GetXml.
            if (IsExist(e, M("Podmiot")))
            {
                Entity = new XEntity().SetXml(e.Element(M("Podmiot"))) as XEntity;
            }
            return this;
        }
    }
}
