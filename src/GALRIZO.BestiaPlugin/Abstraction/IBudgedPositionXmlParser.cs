/*
 * Contract for a disposable parser that reads a budget XML element into positions per attachment
 * type, the header, the list of attachment types present and RTF text.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.Abstraction
{
    public interface IBudgedPositionXmlParser : IDisposable
    {
        IEnumerable<Model.PositionData> GetElementsForAttachmentType(Enums.AttachmentType attachmentType, XElement xml);

        Model.BudgedHeader LoadBudgedHeader(XElement xml);

        List<Enums.AttachmentType> GetListOfAttachmentTypes(XElement xml);

        string LoadRTFText(XElement budgedxml);
    }
}
