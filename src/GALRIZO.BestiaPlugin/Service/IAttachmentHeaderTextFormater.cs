/*
 * Formats attachment header text: an attachment value built from a metric and a number, and a date
 * as a string.
 */
using GALRIZO.BestiaPlugin.Model.ZipxXML;
using System;

namespace GALRIZO.BestiaPlugin.Service
{
    public interface IAttachmentHeaderTextFormater
    {
        string GetFormatedAttachmentValue(ILegalActMetric metric, string nr);

        string GetDateValue(DateTime actdate);
    }
}
