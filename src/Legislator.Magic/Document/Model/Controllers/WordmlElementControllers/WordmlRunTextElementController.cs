/*
 * Copies the text of a w:t element into a single XText node with no formatting of its own.
 * WordmlRunElementController places it inside the run's fragment, which carries the formatting.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunTextElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunTextElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion


        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XNode text = new XText(WordmlElementXml.Value);
            list.Add(text);

            return list.ToArray();
        }

        #endregion
    }
}
