/*
 * Extracts an embedded Word template into a uniquely named temp .dotm file and returns its path.
 */
using LegislatorWord.JALTAVEL.Extensions;
using LegislatorWord.JALTAVEL.Properties;
using System;
using System.IO;

namespace LegislatorWord.JALTAVEL.Templete
{
    public class DocumentBuilderTemplateSelector
    {
        public string GetTemplateForActType(TemplateType templeteType)
        {
            
            // A fresh GUID per call gives each extraction its own file.
            string tempFilePath = Path.Combine(Path.GetTempPath(), $"szablon{Guid.NewGuid().ToString()}.dotm");

            // Only Otj picks the first resource; every other type gets the second.
            if (templeteType == TemplateType.Otj)
                Resources.Szablon_tekstu_jednolitego_4_0.SaveBytes(tempFilePath);
            else
                Resources.Szablon_aktu_prawnego_4_0.SaveBytes(tempFilePath);

            return tempFilePath;
        }
    }
}
