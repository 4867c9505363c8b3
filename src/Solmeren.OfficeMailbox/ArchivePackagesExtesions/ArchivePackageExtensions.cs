/*
 * Extension methods that find the request XML inside an extracted archive package, turn it into a
 * typed request object and check its signatures. GetRequestPath finds the file on disk. GetRequest
 * and GetRequstFromXmlFile read the file's Symbol identifier and pick the request class that loads
 * it. VerifyRequest runs signature verification on the same file. If there is at least one
 * signature and the request lists attachments for custom verification, each attachment file in the
 * same folder is hashed and compared with its stored ShCode, and the outcome is added to the first
 * signature's results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.ArchivePackages;
using Solmeren.OfficeMailbox.Request;
using Solmeren.Security.SBXML.Verification;
using Solmeren.OfficeMailbox.Request.Content;
using System.IO;
using Solmeren.OfficeMailbox.Security;

namespace Solmeren.OfficeMailbox.ArchivePackagesExtesions
{
    using ArchivePackage = Solmeren.ArchivePackages.ArchivePackage;
    public static class ArchivePackageExtensions
    {
        /// <summary>
        /// Scans the files of the document named "Wniosek" and returns the full path of the first
        /// file whose name contains "Wniosek.xml" and that exists on disk. It returns an empty
        /// string when the document is missing or no file matches, and GetRequest and VerifyRequest
        /// both treat that as "no request".
        /// </summary>
        public static string GetRequestPath(this ArchivePackage package)
        {
            ArchivePackageDocument wniosek = package.GetDocument("Wniosek");

            if (wniosek != null)
            {
                foreach (var file in wniosek.Files)
                {
                    if (file.Name.Contains("Wniosek.xml"))
                    {
                        if (File.Exists(file.FullName))
                        {
                            return file.FullName;
                        }
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Returns null when no request file was found. Otherwise it returns whatever
        /// GetRequstFromXmlFile yields, which is also null for an unrecognised symbol.
        /// </summary>
        public static IBaseRequest GetRequest(this ArchivePackage package)
        {
            IBaseRequest Request = null;

            string requestPath = GetRequestPath(package);

            if (!string.IsNullOrEmpty(requestPath)) 
            {
                Request = GetRequstFromXmlFile(requestPath);
            }

            return Request;
        }

        /// <summary>
        /// Loads the whole XML and takes the first Identyfikator element at any depth whose
        /// typIdentyfikatora attribute is "Symbol". Elements are matched by local name, so
        /// namespaces are ignored. It reads the text of that element's first child element, and the
        /// symbol selects which request type loads the same file. An empty or unknown symbol, or no
        /// such identifier, returns null.
        /// </summary>
        public static IBaseRequest GetRequstFromXmlFile(string path)
        {
            IBaseRequest request = null;

            XElement indentityCodeElement = XElement.Load(path);

            IEnumerable<XElement> ss = indentityCodeElement.Descendants().Where(xe => xe.Name.LocalName == "Identyfikator" && xe.Attribute("typIdentyfikatora").Value == "Symbol");
            if(ss.Count() > 0)
            {
                XElement s = ss.First();
                string symbol = (s.FirstNode as XElement).Value;

                if (!string.IsNullOrEmpty(symbol))
                    switch (symbol)
                    {
                        case "AN_F.W.MELBEREL":
                            request = new XmlRequest().Load(path);
                            break;

                        case "AN_F.W.O.O.A.B":
                            request = new NonXmlRequest().Load(path);
                            break;

                        case "AN_F.W.A.N":
                            request = new WithdrawalRequest().Load(path);
                            break;

                        case "AN_F.W.O":
                            request = new GeneralRequest().Load(path);
                            break;

                        case "FO.01":
                            request = new ESPGeneralRequest().Load(path);
                            break;

                        case "e_Nadzor":
                            request = new LegalSupervisionRequest().Load(path);
                            break;

                        case "e_Nadzor_Letter":
                            // Only this case reads a second identifier. Its value fixes the letter
                            // type that is passed to the constructor before loading.
                            var letterType = GetSupervisionLetterType(indentityCodeElement);
                            request = new LegalSupervisionLetterRequest(letterType).Load(path);
                            break;
                        case "e_Nadzor_UPO":
                            request = new LegalSupervisionConfirmationRequest().Load(path);
                            break;

                        case "RioOpinion":
                            request = new RioOpinionRequest().Load(path);
                            break;

                        case "RioProtocol":
                            request = new RioProtocolRequest().Load(path);
                            break;

                        case "Rio":
                            request = new LegalRioRequest().Load(path);
                            break;
                    }
            }

            return request;
        }

        /// <summary>
        /// Finds the first Identyfikator whose typIdentyfikatora is "TypPismaNadzoru" and reads its
        /// first child element's text. It maps that text to the enum member whose description
        /// matches. First() throws InvalidOperationException when no such identifier exists.
        /// </summary>
        private static Solmeren.Common.Enumerations.OfficeMailbox.SupervisionLetterType GetSupervisionLetterType(XElement indentityCodeElement)
        {
            XElement t = indentityCodeElement.Descendants().Where(xe => xe.Name.LocalName == "Identyfikator" && xe.Attribute("typIdentyfikatora").Value == "TypPismaNadzoru").First();
            string typeOfLetter = (t.FirstNode as XElement).Value;
            return EnumExtensions.GetEnumByDescription<Solmeren.Common.Enumerations.OfficeMailbox.SupervisionLetterType>(typeOfLetter);
        }

        /// <summary>
        /// Returns null for a null package or when no request file is found. Otherwise it verifies
        /// the request file's own signatures. If at least one signature was found and the request
        /// lists attachments for custom verification, it adds the attachment hash checks to that
        /// same result. Attachments are looked up in the folder that holds the request file.
        /// </summary>
        public static SignaturesVerifyInfo VerifyRequest(this ArchivePackage package)
        {
            if (package != null)
            {
                string path = GetRequestPath(package);
                if (!string.IsNullOrEmpty(path))
                {
                    if (File.Exists(path))
                    {
                        SignaturesVerifyInfo verifyresult = VerificationController.Verify(path, false, false, false);
                        // GetRequest resolves the path again and parses the file only to read its
                        // attachment list. A null request gives an empty list, which skips the
                        // attachment checks.
                        var request = GetRequest(package);
                        // load other files to verify
                        var attachmentList = request != null ? request.Content.Attachments.GetAttachmentToCustomVerification() : new List<XAttachment>();

                        FileInfo file = new FileInfo(path);
                        
                        string packageExtractedFolderPath = file.Directory.FullName;

                        if (verifyresult.Signatures != null && verifyresult.Signatures.Length > 0 && attachmentList.Count > 0)
                            VerifyAttachmentSh1code(verifyresult, attachmentList, packageExtractedFolderPath);

                        return verifyresult;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// For each attachment, joins the folder with its FileName. An existing file is hashed and
        /// compared, and a missing file is recorded as vrInvalid. Every entry goes to
        /// Signatures[0], with reference text built from the file name, the description id and, for
        /// existing files, the computed hash.
        /// </summary>
        private static void VerifyAttachmentSh1code(SignaturesVerifyInfo verifyresult, List<XAttachment> attachmentList, string packageExtractedFolderPath)
        {
            try
            {
                foreach (XAttachment attachment in attachmentList)
                {
                    ReferenceVerifyInfo reference = new ReferenceVerifyInfo();

                    string fileToCheck = Path.Combine(packageExtractedFolderPath, attachment.FileName);

                    if (File.Exists(fileToCheck))
                    {
                        ResultHash verifiModel = VerifiAttachmentHashCode(attachment, fileToCheck);
                        VerifyResult verifyResult = CreateVerifiAttachmentResult(attachment, verifiModel);

                        reference.CreateReferenceVerifyResultFromStringHash(verifyResult, attachment.FileName, attachment.Description.Id, verifiModel.hashCode);
                        verifyresult.Signatures[0].AddVerifyResult(verifyResult, reference.ResultText);
                    }
                    else
                    {
                        reference.CreateReferenceVerifyResult(VerifyResult.vrInvalid, attachment.FileName, attachment.Description.Id, null);
                        verifyresult.Signatures[0].AddVerifyResult(VerifyResult.vrInvalid, reference.ResultText);
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop. Attachments already processed keep their entries,
                // and one extra vrInvalid entry carries the exception message.
                verifyresult.Signatures[0].AddVerifyResult(VerifyResult.vrInvalid, ex.Message);
            }
        }

        /// <summary>
        /// For SH512, SH1 and NONE, compares the stored ShCode with the computed hash using
        /// ordinal, case-sensitive string equality. A match gives vrOk and a mismatch gives
        /// vrInvalid.
        /// </summary>
        private static VerifyResult CreateVerifiAttachmentResult(XAttachment attachment, ResultHash verifiModel)
        {
            VerifyResult result = VerifyResult.vrOk;

            if (verifiModel.HashAlgoritm == HashAlgoritm.SH512)
            {
                if (attachment.ShCode != verifiModel.hashCode)
                {
                    result = VerifyResult.vrInvalid;
                }
                else
                {
                    result = VerifyResult.vrOk;
                }
            }

            if (verifiModel.HashAlgoritm == HashAlgoritm.SH1 || verifiModel.HashAlgoritm == HashAlgoritm.NONE)
            {
                if (attachment.ShCode != verifiModel.hashCode)
                {
                    result = VerifyResult.vrInvalid;
                }
                else
                {
                    result = VerifyResult.vrOk;
                }
            }

            return result;
        }

        /// <summary>
        /// Copies the attachment's algorithm into the result. It computes a digest only when the
        /// attachment has a non-empty ShCode: GenerateReferenceDigitSHA1 for SH1 and NONE, and
        /// GenerateReferenceDigitSHA512 for SH512. Otherwise hashCode stays null.
        /// </summary>
        private static ResultHash VerifiAttachmentHashCode(XAttachment attachment, string filePath)
        {
            ResultHash verifiModel = new ResultHash();
            verifiModel.HashAlgoritm = attachment.HashAlgoritm;

            var FileContent = new FileContentSh1DigitService();

            if (!string.IsNullOrEmpty(attachment.ShCode))
            {
                if (attachment.HashAlgoritm == HashAlgoritm.SH1 || attachment.HashAlgoritm == HashAlgoritm.NONE)
                {
                    var s = FileContent.GenerateReferenceDigitSHA1(filePath);
                    verifiModel.hashCode = s;
                }
                if (attachment.HashAlgoritm == HashAlgoritm.SH512)
                {
                    verifiModel.hashCode = FileContent.GenerateReferenceDigitSHA512(filePath);
                }
            }

            return verifiModel;
        }

        /// <summary>
        /// Pairs the computed digest with the algorithm used, so CreateVerifiAttachmentResult knows
        /// which comparison applies.
        /// </summary>
        public class ResultHash
        {
            public string hashCode { get; set; }

            public HashAlgoritm HashAlgoritm { get; set; }
        }
    }
}
