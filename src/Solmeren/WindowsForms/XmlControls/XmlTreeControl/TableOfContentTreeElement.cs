using Solmeren.Common.Extensions;
using Solmeren.Common.LegalActXml.Enumerations;
using Solmeren.Core.TreeFramework;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Solmeren.WindowsForms.XmlControls.XmlTreeControl
{
    /// <summary>
    /// Jednostka aktu w spisie treści: rodzaj z nazwy elementu, identyfikator, numer i indeks akapitu
    /// z atrybutów "id", "nr" i "par" (-1, gdy go nie ma), oraz identyfikator załącznika, w którym
    /// leży (null w treści aktu). Dzieci dopisują się do rodzica przy tworzeniu.
    /// </summary>
    public class TableOfContentTreeElement : ITree<TableOfContentTreeElement, TableOfContentTreeElement>
    {
        private const int NAME_LENGTH = 80;

        private readonly TableOfContentTreeElement parent;
        private readonly List<TableOfContentTreeElement> children = new List<TableOfContentTreeElement>();

        public TableOfContentTreeElement(TableOfContentTreeElement parent, XElement element, String id)
        {
            this.parent = parent;
            Id = id;
            Unit = element.Name.LocalName.GetRedactionalUnit();
            UnitId = element.Attribute("id").Value();
            Int32 paragraphIndex;
            ParagraphIndex = Int32.TryParse(element.Attribute("par").Value(), out paragraphIndex) ? paragraphIndex : -1;
            Name = GetName(element);
            if (parent != null)
            {
                parent.children.Add(this);
            }
        }

        public RedactionalUnit Unit { get; private set; }

        public String UnitId { get; private set; }

        public Int32 ParagraphIndex { get; private set; }

        /// <summary>
        /// Identyfikator załącznika, do którego należy jednostka.
        /// </summary>
        public String Id { get; private set; }

        public String Name { get; private set; }

        public TableOfContentTreeElement Tag
        {
            get { return this; }
        }

        public TableOfContentTreeElement GetParent
        {
            get { return parent; }
        }

        public IEnumerable<TableOfContentTreeElement> GetChildren
        {
            get { return children; }
        }

        public int CompareTo(object obj)
        {
            TableOfContentTreeElement other = obj as TableOfContentTreeElement;
            return other == null ? 1 : ParagraphIndex.CompareTo(other.ParagraphIndex);
        }

        /// <summary>
        /// Nazwa z atrybutu "nazwa", inaczej numer jednostki w jej formacie ("Art. 1.", "§ 2.", "3)")
        /// i początek jej własnego tekstu (bez jednostek podrzędnych) albo jej tytułu.
        /// </summary>
        private String GetName(XElement element)
        {
            String name = element.Attribute("nazwa").Value();
            if (name.IsNotNullOrEmpty())
            {
                return name;
            }

            String number = element.Attribute("nr").Value();
            String prefix = number.IsNotNullOrEmpty() ? Unit.Format(number) : String.Empty;

            String text = String.Join(" ", element.Nodes().OfType<XText>().Select(x => x.Value.Trim()).Where(x => x.Length > 0));
            if (text.IsNullOrEmpty())
            {
                XElement title = element.Elements().FirstOrDefault(x => x.Name.LocalName == "tytul");
                text = title == null ? String.Empty : title.Value.Trim();
            }
            if (text.Length > NAME_LENGTH)
            {
                text = text.Substring(0, NAME_LENGTH) + "…";
            }

            name = (prefix + " " + text).Trim();
            return name.IsNotNullOrEmpty() ? name : Unit.GetDescription();
        }
    }
}
