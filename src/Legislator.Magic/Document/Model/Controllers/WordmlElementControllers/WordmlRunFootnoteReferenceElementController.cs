/*
 * Turns a w:footnoteReference into a "przypis" element whose "nr" is the reference's w:id, read
 * with "1" as fallback. WordmlFootnotesElementController later finds this element by "nr" and
 * gives it the id that its footnote points to.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Extensions;
using Legislator.Enumerations;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunFootnoteReferenceElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunFootnoteReferenceElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion

        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XElement przypis = new XElement(N("przypis"), new XAttribute("nr", WordmlElementXml.Attribute(W("id")).Value("1")));
            list.Add(przypis);

            return list.ToArray();
        }

        #endregion
    }
}
