/*
 * Turns a document tree item into XML by delegating to GenerateXmlTreeItemsController with the
 * stored application version.
 */
using Legislator.Enumerations.Extensions;
using Legislator.Magic.Document.Model.Tree;
using System;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.XmlControllers
{
    public class CreateXmlController : IDisposable
    {
        private string applicationVersion;

        public CreateXmlController(string applicationVersion)
        {
            this.applicationVersion = applicationVersion;
        }
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns null for a missing item. Otherwise a new generator is created for each call and
        /// disposed once the XML is built.
        /// </summary>
        public XElement CreateXml(TreeItem documentItem)
        {
            XElement editXml;
            if (documentItem.IsNotNull())
            {
                using (GenerateXmlTreeItemsController treeController = new GenerateXmlTreeItemsController(applicationVersion))
                {
                    editXml = treeController.GenerateXml(documentItem);
                }
            }
            else
            {
                return null;
            }

            return editXml;
        }

    }
}
