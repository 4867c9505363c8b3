/*
 * Maps a w:br to one output element: "podzial-strony" when its w:type is "page", otherwise "nl".
 * The "nl" case covers plain line breaks and any other type, such as "column".
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Extensions;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunLineBreakElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunLineBreakElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion


        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XElement br = null;
            // The comparison is exact and case-sensitive.
            if (WordmlElementXml.Attribute(W("type")).Value().Equals("page"))
            {
                br = new XElement(N("podzial-strony"));
            }
            else
            {
                br = new XElement(N("nl"));
            }

            list.Add(br);

            return list.ToArray();
        }

        #endregion
    }
}
