/*
 * Writes a small "updateinfo" XML file next to a zipx, with the extension changed to .zipxe. The
 * file records a creation date, a finished flag, a date and, when closing, a closed flag. It is
 * written only if the .zipxe already exists, and its content is replaced each time. The two
 * wrapper methods fix the flag pairs: finished without closing, or closed without finishing.
 */
using Legislator.Common.Types;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Legislator.Magic.Document.Model.LayoutAPI.Controllers.EditRedaction
{
    public class UpdateRedactionController
    {
        public const string MAGIC_DIRECTORY_PREFIX = @"Magic!@#$";

        public void SaveZipxEditiorFinishAndRefreshInRedaction(string zipxPath)
        {
            this.SaveZipxEditiorFile(zipxPath, true, false);
        }

        public void SaveZipxEditiorOnlyClose(string zipxPath)
        {
            this.SaveZipxEditiorFile(zipxPath, false, true);
        }

        public void SaveZipxEditiorFile(string zipxPath, bool isFinished, bool isClosed)
        {
            // "doc.zipx" becomes "doc.zipxe", while a path whose extension already holds "zipxe"
            // is kept as is.
            string zipxePath = Path.GetExtension(zipxPath).Contains("zipxe") ? zipxPath : zipxPath + "e";
            if (zipxePath.FileExists())
            {
                XElement updateXml = null;

                // A new element is built on every call, so nothing from the existing file is
                // carried into the saved content.
                updateXml = updateXml = new XElement
                (
                    "updateinfo",
                    new XAttribute("createdate", new XmlDateTime(DateTime.Now).Value)
                );

                if (updateXml.Attribute("isfinished").IsNotNull())
                {
                    // bool.ToString gives "True"/"False", so values are lowercased to
                    // "true"/"false".
                    updateXml.Attribute("isfinished").Value = isFinished.ToString().ToLower();
                }
                else
                {
                    updateXml.Add(new XAttribute("isfinished", isFinished.ToString().ToLower()));
                }

                if (updateXml.Attribute("date").IsNotNull())
                {
                    updateXml.Attribute("date").Value = new XmlDateTime(DateTime.Now).Value;
                }
                else
                {
                    updateXml.Add(new XAttribute("date", new XmlDateTime(DateTime.Now).Value));
                }

                // The isclosed attribute is written only on close; otherwise it is absent rather
                // than "false".
                if (isClosed)
                {
                    if (updateXml.Attribute("isclosed").IsNotNull())
                    {
                        updateXml.Attribute("isclosed").Value = "true";
                    }
                    else
                    {
                        updateXml.Add(new XAttribute("isclosed", true.ToString().ToLower()));
                    }
                }

                updateXml.Save(zipxePath);
            }

        }
    }
}
