/*
 * Carries the data read from one attachment element of a legal act: number, file name, id, text,
 * title, kind flags and the id of the enclosing zalacznik. All values are set once, by the
 * constructor that takes an XElement.
 */
namespace Solmeren.Zipx.Package.RootElements.XmlFiles
{
    public class LegalActXmlAttachment
    {
        public string Number { get; protected set; }
        public string Text { get; protected set; }
        public string Title { get; protected set; }
        public string FileName { get; protected set; }
        public bool IsBinary { get; private set; }
        public bool IsIsland { get; private set; }

        public string Id { get; protected set; }

        public string ParentId { get; protected set; }

        protected LegalActXmlAttachment()
        {
            // ParentId is an empty string, not null, when the attachment is not nested in another
            // one.
            ParentId = string.Empty;
        }

        /// <summary>
        /// Reads an attachment element of the act: number, title, file name, its id and the id
        /// of the attachment it is nested in.
        /// </summary>
        internal LegalActXmlAttachment(System.Xml.Linq.XElement xml, Properties.MarkElements.Mark mark)
            : this()
        {
            Number = xml.Attribute("nr")?.Value;
            FileName = xml.Attribute("nazwa")?.Value;
            Id = xml.Attribute("id")?.Value;
            // Both spellings, with an underscore and with a hyphen, count as binary.
            IsBinary = xml.Name.LocalName == "zalacznik_bin" || xml.Name.LocalName == "zalacznik-bin";
            IsIsland = xml.Name.LocalName == "wyspa";
            // This is the concatenated text of all descendants, so it includes the title text too.
            Text = xml.Value;
            // Only the first direct tytul child is used; deeper tytul elements are ignored.
            foreach (var element in xml.Elements())
            {
                if (element.Name.LocalName == "tytul")
                {
                    Title = element.Value;
                    break;
                }
            }
            // Walks up the ancestors and stops at the nearest zalacznik. If that ancestor has no
            // id, ParentId stays empty, even when a higher zalacznik has one.
            for (var parent = xml.Parent; parent != null; parent = parent.Parent)
            {
                if (parent.Name.LocalName == "zalacznik")
                {
                    ParentId = parent.Attribute("id")?.Value ?? string.Empty;
                    break;
                }
            }
        }
    }
}
