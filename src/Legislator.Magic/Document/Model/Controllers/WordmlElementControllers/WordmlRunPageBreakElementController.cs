/*
 * Returns a single empty "podzial-strony" element whatever the source element contains.
 * WordmlRunLineBreakElementController emits the same element for page-type breaks.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Extensions;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunPageBreakElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunPageBreakElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion


        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XElement br = new XElement(N("podzial-strony"));
            list.Add(br);

            return list.ToArray();
        }

        #endregion
    }
}
