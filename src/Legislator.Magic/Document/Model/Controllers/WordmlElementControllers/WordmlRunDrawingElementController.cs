/*
 * Turns a drawing inside a run into a single "link" element of type "zalacznik" that refers to an
 * embedded image. SetImageProperties follows the blip's relationship id through the controller's
 * relationships to a target path. It then finds the matching part in the flat package XML and
 * decodes its base64 content. The bytes are registered in WordmlController.RecognizedImages under
 * the same file name that goes into "cel". The element also gets the mime type, a hash and a pixel
 * size. If any step of that chain finds nothing, the element is returned with only "typ" and
 * possibly an id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CommonShared.Extensions;
using Legislator.Common;
using Legislator.Extensions;

namespace Legislator.Magic.Document.Model.Controllers.WordmlElementControllers
{
    public class WordmlRunDrawingElementController : WordmlElementController
    {
        #region Properties

        #endregion

        #region Constructors

        public WordmlRunDrawingElementController(XElement wordmlElementXml, BaseWordmlController wordmlController) : base(wordmlElementXml, wordmlController)
        {
        }

        #endregion


        #region Methods

        public override XNode[] GetXml()
        {
            List<XNode> list = new List<XNode>();

            XElement img = new XElement(N("link"), new XAttribute("typ", "zalacznik"));
            SetImageProperties(img);

            list.Add(img);

            return list.ToArray();
        }

        private void SetImageProperties(XElement img)
        {
            // Only the first a:blip in the drawing is used.
            XElement embed = WordmlElementXml.Descendants(XName.Get("blip", "http://schemas.openxmlformats.org/drawingml/2006/main")).FirstOrDefault();
            if (embed.IsNotNull())
            {
                // r:embed holds the relationship id that names the image part.
                string rid = embed.Attribute(XName.Get("embed", "http://schemas.openxmlformats.org/officeDocument/2006/relationships")).Value();
                if (rid.IsNotNullOrEmpty())
                {
                    // The id is generated once here; the "cel" file name below is built from it.
                    if (img.Attribute("id").IsNull())
                    {
                        img.Add(new XAttribute("id", string.Empty.GenerateId()));
                    }


                    XElement relsXml = WordmlController.GetRelationships();
                    if (relsXml.IsNotNull())
                    {
                        XElement rel = relsXml.Elements().Where(x => x.Attribute("Id").Value() == rid).FirstOrDefault();
                        if (rel.IsNotNull())
                        {
                            string target = rel.Attribute("Target").Value();
                            if (target.IsNotNullOrEmpty())
                            {
                                // Parts are matched by their pkg:name containing the target, so
                                // target "media/image1.png" matches a part named
                                // "/word/media/image1.png"; the first such part wins.
                                XElement file = WordmlController.Wordml.Elements().Where(x => x.Attribute(XName.Get("name", "http://schemas.microsoft.com/office/2006/xmlPackage")).Value().Contains(target)).FirstOrDefault();
                                if (file.IsNotNull())
                                {
                                    byte[] bytes = file.Value().Base64ToByteArray();
                                    img.Add(new XAttribute("mime", file.Attribute(XName.Get("contentType", "http://schemas.microsoft.com/office/2006/xmlPackage")).Value()));
                                    // The file name is "Zalacznik", then the generated id, a dot
                                    // and the target's extension.
                                    img.Add(new XAttribute("cel", "Zalacznik" +
                                            img.Attribute("id").Value() +
                                            "." + target.FileGetExt()));
                                    
                                    // The registered name is read back from "cel", so the image
                                    // entry and the link always carry the same file name.
                                    WordmlController.RecognizedImages.Add(new ImageInfo
                                    {
                                        FileData = bytes,
                                        FileName = img.Attribute("cel").Value()
                                    });
                                    img.Add(new XAttribute("hash", bytes.GetHash()));

                                    // Width and height start at zero and are first read from a wp
                                    // element named "extend". An a:xfrm/a:ext, when present, then
                                    // overrides them, so the shape transform wins when both exist.
                                    // Both values are in EMUs until converted below.
                                    int cx = 0;
                                    int cy = 0;
                                    XElement ext = WordmlElementXml.Descendants(XName.Get("extend", "http://schemas.openxmlformats.org/drawingml/2006/wordprocessingDrawing")).FirstOrDefault();
                                    if (ext.IsNotNull())
                                    {
                                        cx = ext.Attribute("cx").Value().ToInt();
                                        cy = ext.Attribute("cy").Value().ToInt();
                                    }
                                    XElement xfrm = WordmlElementXml.Descendants(XName.Get("xfrm", "http://schemas.openxmlformats.org/drawingml/2006/main")).FirstOrDefault();
                                    if (xfrm.IsNotNull())
                                    {
                                        XElement aext = xfrm.Element(XName.Get("ext", "http://schemas.openxmlformats.org/drawingml/2006/main"));
                                        if (aext.IsNotNull())
                                        {
                                            cx = aext.Attribute("cx").Value().ToInt();
                                            cy = aext.Attribute("cy").Value().ToInt();
                                        }
                                    }
                                    img.Add(new XAttribute("szerokosc", UnitConverter.ConvertEmuToPixels(cx)));
                                    img.Add(new XAttribute("wysokosc", UnitConverter.ConvertEmuToPixels(cy)));
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
