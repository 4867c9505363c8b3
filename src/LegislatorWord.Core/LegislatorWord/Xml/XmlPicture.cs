/*
 * Plain data holder for a picture: file name, name, id and MIME type.
 */
namespace LegislatorWord.Xml
{
    public class XmlPicture
    {
        public string FileName { get; set; }

        public string Name { get; set; }

        public string Id { get; set; }

        public string Mime { get; set; }
    }
}
