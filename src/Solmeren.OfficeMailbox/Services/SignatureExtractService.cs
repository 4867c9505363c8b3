/*
 * Reads the signer's function and name from a request XML. The path overload returns an empty
 * model when the file does not exist, and otherwise loads it and delegates. The XElement overload
 * takes Function from the first element named Funkcja at any depth, matched by local name so
 * namespaces are ignored. It then asks DigitalSignatures for the signatures. With no collection it
 * marks the document unsigned and returns; otherwise only the first signature's subject CN becomes
 * the name.
 */
using Solmeren.Common;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using Solmeren.Security.SignatureInfos;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
namespace Solmeren.OfficeMailbox.Services
{
    public class SignatureExtractService
    {
        public EmployeeModel GetSignatureInfo(string pathToXmlRequest)
        {
            EmployeeModel emp = new EmployeeModel();
            if (File.Exists(pathToXmlRequest))
            {
                XElement entirDocuemnt = XElement.Load(pathToXmlRequest);
                return GetSignatureInfo(entirDocuemnt);
            }
            return emp;
        }

        public EmployeeModel GetSignatureInfo(XElement xmlRequest)
        {
            EmployeeModel emp = new EmployeeModel();
            // Function is read before the signature check, so an unsigned document still carries
            // it.
            var functionXML = xmlRequest.Descendants().Where(a=>a.Name.LocalName== "Funkcja").FirstOrDefault();
            if (functionXML != null)
            {
                emp.Function = functionXML.Value;
            }
            using (var signingInfo = new DigitalSignatures(xmlRequest))
            {
                if (signingInfo.DigitalSignatureCollection == null)
                {
                    emp.DocumentNotSigned = true;
                    return emp;
                }

                // An empty collection skips the loop: Name is not set and DocumentNotSigned stays
                // false.
                foreach (var signature in signingInfo.DigitalSignatureCollection)
                {
                    var name = signature.CnSubjectName;

                    if (!string.IsNullOrEmpty(name))
                    {
                        // Backslashes are removed from the CN before it is split.
                        name = name.Replace("\\", "");
                    }

                    // The subject CN can hold several parts separated by ';', and only the first
                    // part is kept as the name. A null CN leaves the name null.
                    if (name != null && name.Contains(';'))
                    {
                        var names = name.Split(';');
                        emp.Name = names[0];
                    }
                    else
                    {
                        emp.Name = name;
                    }

                    break; // 1 signature is enough expected
                }
            }

            return emp;

        }
    }
}
