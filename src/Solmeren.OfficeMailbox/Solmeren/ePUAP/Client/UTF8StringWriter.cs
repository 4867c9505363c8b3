using System.IO;
using System.Text;

namespace Solmeren.ePUAP.Client
{
    /// <summary>
    /// A StringWriter that declares UTF-8, so serialized documents say encoding="utf-8".
    /// </summary>
    public class UTF8StringWriter : StringWriter
    {
        public override Encoding Encoding => Encoding.UTF8;
    }
}
