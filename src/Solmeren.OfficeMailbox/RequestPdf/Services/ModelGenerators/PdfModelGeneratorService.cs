/*
 * Builds a DocumentModel from a request XML document. The bytes are parsed into an XElement, then
 * GenerateRequestPdf fills in sender, receiver, employee, attachment and statement data. Elements
 * are found by local name only, so namespaces and prefixes are ignored. GetUserNameFromSignature
 * supplies the employee name from the certificate subject, and AttachmentDesciption splits each
 * attachment's description into the parts used to build its title. Whole-document lookups take the
 * first matching element in document order, while address fields are searched inside the sender
 * (Nadawcy) or addressee (Adresaci) element.
 */
using Solmeren.Common.Extensions;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.RequestPdf.Model;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Solmeren.OfficeMailbox.RequestPdf.Services.ModelGenerators
{
    /// <summary>
    /// Generator modelu na podstawie wniosku w postaci XML'a
    /// </summary>
    public class PdfModelGeneratorService : IPdfModelGeneratorService
    {
        /// <summary>
        /// Wraps the raw bytes in a stream only long enough for XElement.Load to read the whole
        /// tree. Malformed XML throws from Load before any field is read, and hideSignatureData is
        /// passed through unchanged.
        /// </summary>
        public DocumentModel GenerateModel(byte[] xmlRequestContent, bool hideSignatureData)
        {
            using (var stream = new MemoryStream(xmlRequestContent))
            {
                XElement requestXml = XElement.Load(stream);

                return GenerateRequestPdf(requestXml, hideSignatureData);
            }
        }


        /// <summary>
        /// Despite its name this returns the populated model rather than a PDF, and it can be
        /// called directly with an already parsed element. Fields are filled in a fixed order:
        /// signer name, document-level identifiers, sender address, one receiver address,
        /// attachments, then the statement text.
        /// </summary>
        public DocumentModel GenerateRequestPdf(XElement requestXml, bool hideSignatureData)
        {
            string userName = string.Empty;

            // The empty userName is what comes back when the signature carries no subject name.
            userName = GetUserNameFromSignature(requestXml, userName);

            // Scoping the sender lookups to this element keeps them from matching the same element
            // names under the addressee section.
            XElement senderPart = requestXml.Descendants().Where(x => x.Name.LocalName == "Nadawcy").FirstOrDefault();

            // Identifiers are told apart by their typIdentyfikatora attribute; the same pattern
            // yields Symbol and the request number below.
            var requestType = requestXml.Descendants().Where(x => x.Name.LocalName == "Identyfikator" && x.Attribute("typIdentyfikatora").Value() == "TypPismaNadzoru").FirstOrDefault().Value().Trim();

            // Used when the request carries no letter-type identifier; otherwise the trimmed text
            // is upper-cased and matched against the enum members' descriptions.
            var supervisionLetterType = SupervisionLetterType.kontrollSuspension;
            if (requestType.IsNotNullOrEmpty())
            {
                supervisionLetterType = requestType.ToUpper().GetEnumByDescription<SupervisionLetterType>();
            }

            // AdditionalReceiverType for the whole document comes from the first Zalacznik element
            // found, not from each attachment. DocumentNotSigned and ShowIsNotSendedLabel share
            // one test: both are true exactly when no element named Signature exists anywhere in
            // the request. Statement starts empty and is replaced only once the statement block
            // below finishes.
            var model = new DocumentModel()
            {
                Symbol = requestXml.Descendants().Where(x => x.Name.LocalName == "Identyfikator" && x.Attribute("typIdentyfikatora").Value() == "Symbol").FirstOrDefault().Value().Trim(),
                AdditionalReceiverType = requestXml.Descendants().Where(x => x.Name.LocalName == "Zalacznik").FirstOrDefault().Attribute("AdditionalReceiver").Value().GetEnumByValue<AdditionalReceiverType.Type>(),
                LetterType = supervisionLetterType,
                Statement = "",
                Employee = new EmployeeModel()
                {
                    Name = userName,
                    Function = requestXml.Descendants().Where(x => x.Name.LocalName == "Funkcja").FirstOrDefault().Value(),
                    DocumentNotSigned = requestXml.Descendants().Where(x => x.Name.LocalName == "Signature").Count() == 0,
                    NotShowEmployeData = hideSignatureData
                },
                RequestCity = senderPart.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value(),
                RequestCreateDate = requestXml.Descendants().Where(x => x.Name.LocalName == "Czas").FirstOrDefault().Value().ToDateTime(),
                RequestNumber = requestXml.Descendants().Where(x => x.Name.LocalName == "Identyfikator" && x.Attribute("typIdentyfikatora").Value() == "Nr wniosku").FirstOrDefault().Value().Trim(),
                RequestText = requestXml.Descendants().Where(x => x.Name.LocalName == "Informacja").FirstOrDefault().Value(),
                RequestVersion = requestXml.Descendants().Where(x => x.Name.LocalName == "TrescDokumentu").FirstOrDefault().Attribute("wersja").Value().ToInt(),
                DocumentTitle = requestXml.Descendants().Where(x => x.Name.LocalName == "NazwaDokumentu").FirstOrDefault().Value(),
                RequestXmlIssueID = requestXml.Descendants().Where(x => x.Name.LocalName == "CID").FirstOrDefault().Value(),
                ShowIsNotSendedLabel = requestXml.Descendants().Where(x => x.Name.LocalName == "Signature").Count() == 0,
            };

            // The same first Miejscowosc in the sender section feeds both RequestCity above and
            // the sender address.
            model.SenderAddress.City = senderPart.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value();
            var districtSender = senderPart.Descendants().Where(x => x.Name.LocalName == "TypInstytucji").FirstOrDefault();
            // The sender gets a DistrictType only when TypInstytucji is present, whereas the
            // receiver below always gets one.
            if (districtSender.IsNotNull())
            {
                model.SenderAddress.DistrictType = new DistrictType()
                {
                    Description = districtSender.Attribute("Description").Value(),
                    Id = districtSender.Attribute("ID").Value().ToInt(),
                    Name = districtSender.Attribute("Nazwa").Value()
                };
            }

            model.SenderAddress.InstitutionName = senderPart.Descendants().Where(x => x.Name.LocalName == "NazwaInstytucji").FirstOrDefault().Value();
            model.SenderAddress.PostBoxAddres = senderPart.Descendants().Where(x => x.Name.LocalName == "Poczta").FirstOrDefault().Value();
            var senderStreet = senderPart.Descendants().Where(x => x.Name.LocalName == "Ulica").FirstOrDefault();
            var senderBuilding = senderPart.Descendants().Where(x => x.Name.LocalName == "Budynek").FirstOrDefault().Value();
            var senderFlat = senderPart.Descendants().Where(x => x.Name.LocalName == "Lokal").FirstOrDefault().Value();
            // The street line is the street-type attribute, a dot and space, the street name, then
            // the optional building after a space and the optional flat after a slash. For
            // example, type "ul", street "Polna", building "5" and flat "3" give "ul. Polna 5/3";
            // with no flat the result is "ul. Polna 5", and with a flat but no building it is "ul.
            // Polna/3".
            model.SenderAddress.StreetWithBuilding = senderStreet.Attribute("rodzajUlicy").Value() + ". " + senderStreet.Value()
                + (senderBuilding.IsNotNullOrEmpty() ? " " + senderBuilding : string.Empty)
                + (senderFlat.IsNotNullOrEmpty() ? "/" + senderFlat : string.Empty);
            model.SenderAddress.ZipCode = senderPart.Descendants().Where(x => x.Name.LocalName == "KodPocztowy").FirstOrDefault().Value();

            //Ustawianie danych odbiorców
            XElement receiverPart = requestXml.Descendants().Where(x => x.Name.LocalName == "Adresaci").FirstOrDefault();
            // When TypInstytucji is missing, the null-conditional passes null into each Value()
            // call below instead of dereferencing the missing element.
            XElement districtreceiver = receiverPart.Descendants().Where(x => x.Name.LocalName == "TypInstytucji").FirstOrDefault();
            XElement street = receiverPart.Descendants().Where(x => x.Name.LocalName == "Ulica").FirstOrDefault();
            var building = receiverPart.Descendants().Where(x => x.Name.LocalName == "Budynek").FirstOrDefault().Value();
            var flat = receiverPart.Descendants().Where(x => x.Name.LocalName == "Lokal").FirstOrDefault().Value();
            // Only one receiver is added, assembled from the first match of each field inside the
            // first Adresaci element.
            model.ReceiverAddress.Add(new AddressModel()
            {
                City = receiverPart.Descendants().Where(x => x.Name.LocalName == "Miejscowosc").FirstOrDefault().Value(),
                DistrictType = new DistrictType()
                {
                    Description = (districtreceiver?.Attribute("Description")).Value(),
                    Id = (districtreceiver?.Attribute("ID")).Value().ToInt(),
                    Name = (districtreceiver?.Attribute("Nazwa")).Value()
                },
                InstitutionName = receiverPart.Descendants().Where(x => x.Name.LocalName == "NazwaInstytucji").FirstOrDefault().Value(),
                ZipCode = receiverPart.Descendants().Where(x => x.Name.LocalName == "KodPocztowy").FirstOrDefault().Value(),
                PostBoxAddres = receiverPart.Descendants().Where(x => x.Name.LocalName == "Poczta").FirstOrDefault().Value(),
                StreetWithBuilding = street.Attribute("rodzajUlicy").Value() + ". " + street.Value()
                + (building.IsNotNullOrEmpty() ? " " + building : string.Empty)
                + (flat.IsNotNullOrEmpty() ? "/" + flat : string.Empty)
            });


            // Every direct child of Zalaczniki becomes one attachment. Inside each, OpisZalacznika
            // and DaneZalacznika are searched among direct children only.
            XElement attachments = requestXml.Descendants().Where(x => x.Name.LocalName == "Zalaczniki").FirstOrDefault();

            foreach (XElement attachment in attachments.Elements())
            {
                // The description text is parsed into key|value parts that supply the number,
                // genitive body, date and title used below.
                var attachmentDescription = new AttachmentDesciption(attachment.Elements().Where(x => x.Name.LocalName == "OpisZalacznika").FirstOrDefault().Value());

                var attachmentTitle = attachment.Elements().Where(x => x.Name.LocalName == "DaneZalacznika").FirstOrDefault().Value();

                // The rodzajZalacznika attribute is matched to a LegalActType by member name, and
                // that member's description starts the display title.
                LegalActType attachmentTyp = attachment.Attribute("rodzajZalacznika").Value().GetEnumByName<LegalActType>();

                // Title joins these pieces in order: the act-type description; " Nr " and the
                // number when present; a space; the genitive body plus a space when present; the
                // date through GetDateName("z dnia") plus a space when present; and finally the
                // title text. In the title, "\r\n" is replaced before "\n" so a CRLF pair becomes
                // one space without a stray carriage return. For
                // "Numer|12;OrganDopelniacz|Rady;Tytul|w sprawie X" this gives "<type> Nr 12 Rady
                // w sprawie X"; with only a title it gives "<type> w sprawie X".
                model.Attachments.Add(new AttachmentModel()
                {
                    AdditionalReceiver = attachment.Attribute("AdditionalReceiver").Value(),
                    AttachmentNumber = attachment.Attribute("AttachmentNr").Value(),
                    AttachmentTitle = attachmentTitle,
                    Title = attachmentTyp.GetDescription()
                        + (attachmentDescription.Number.IsNotNullOrEmpty() ? " Nr " + attachmentDescription.Number : "")
                        + " " + (attachmentDescription.LegislativeBodyGenetive.IsNotNullOrEmpty() ? attachmentDescription.LegislativeBodyGenetive + " " : string.Empty)
                        + (attachmentDescription.Date.IsNotNullOrEmpty() ? attachmentDescription.Date.ToDateTime().GetDateName("z dnia") + " " : string.Empty)
                        + attachmentDescription.Title.Replace("\r\n", " ").Replace("\n", " "),
                    Name = attachment.Attribute("nazwaPliku").Value(),
                    FileHash = attachment.Attribute("Sh1Code").Value(),
                    GroupId = attachment.Attribute("Grupa").Value()
                });
            }


            // Any exception while collecting the statement is swallowed. Statement then keeps the
            // empty string from the initializer, because it is assigned only after both parts are
            // appended.
            try
            {
                StringBuilder builder = new StringBuilder();
                XElement statementElement = requestXml.Descendants().FirstOrDefault(w => w.Name.LocalName == "Oswiadczenie");
                if (statementElement.IsNotNull())
                {
                    // Each part is trimmed and followed by a line break, so statement text
                    // precedes annotations on separate lines and the result ends with a newline;
                    // with neither element present Statement becomes empty.
                    builder.AppendLine(statementElement.Value.Trim());
                }

                XElement annotationsElement = requestXml.Descendants().FirstOrDefault(w => w.Name.LocalName == "Adnotacje");
                if (annotationsElement.IsNotNull())
                {
                    builder.AppendLine(annotationsElement.Value.Trim());
                }
                model.Statement = builder.ToString();
            }
            catch (System.Exception)
            {
                // ignored
            }

            return model;
        }

        public string GetUserNameFromSignature(XElement requestXml, string userName)
        {
            var certificateSubjectName = requestXml.Descendants().Where(x => x.Name.LocalName == "X509SubjectName").FirstOrDefault().Value();

            if (certificateSubjectName.IsNotNullOrEmpty())
            {
                // Splits on commas that are not escaped and each part at its first '=', so a value
                // may itself contain either character.
                var certificateSubjectNameLines = System.Text.RegularExpressions.Regex.Split(certificateSubjectName, @"(?<!\\),");
                string nameDemiliter = "";
                string surnameDemiliter = "";
                string nick = "";


                // Keys are trimmed before matching but values are not, so spaces after '=' stay in
                // the name, and a backslash that escaped a comma also stays in the value.
                foreach (var line in certificateSubjectNameLines)
                {
                    // Splitting at the first '=' only keeps any later '=' inside the value; a part
                    // without '=' gives a single element and is skipped.
                    var certificateKeyValue = line.Split(new[] { '=' }, 2);
                    if (certificateKeyValue.IsNotNull() && certificateKeyValue.Length > 1)
                    {
                        switch (certificateKeyValue[0].Trim())
                        {
                            case "2.5.4.42":
                                if (nameDemiliter.IsNotNullOrWhiteSpace())
                                {
                                    nameDemiliter = nameDemiliter + " " + certificateKeyValue[1];
                                }
                                else
                                {
                                    nameDemiliter = certificateKeyValue[1];
                                }
                                break;
                            case "2.5.4.4":
                                if (surnameDemiliter.IsNotNullOrWhiteSpace())
                                {
                                    surnameDemiliter = surnameDemiliter + " " + certificateKeyValue[1];
                                }
                                else
                                {
                                    surnameDemiliter = certificateKeyValue[1];
                                }
                                break;
                            case "CN":
                                nick = certificateKeyValue[1];
                                break;
                        }
                    }
                }

                // A full name needs both parts; with only one of them present, the CN fallback
                // below applies.
                if (nameDemiliter.IsNotNullOrEmpty() && surnameDemiliter.IsNotNullOrEmpty())
                {
                    userName = nameDemiliter + " " + surnameDemiliter;
                }

                if (userName.IsNullOrWhiteSpace() && nick.IsNotNullOrWhiteSpace())
                {
                    userName = nick;
                }

                // A name beginning with '#' matches the hex form that distinguished-name strings
                // use for encoded values, so the trimmed CN is preferred when one exists.
                if (userName.IsNotNullOrWhiteSpace() && userName.ToLower().StartsWith("#") && nick.IsNotNullOrWhiteSpace())
                {
                    userName = nick.Trim();
                }
            }

            return userName;
        }

        /// <summary>
        /// Reads an instance of T from an XML string with XmlSerializer; the reader is disposed
        /// before the result is returned, and input that does not match T throws from Deserialize.
        /// </summary>
        private T Deserialize<T>(string xml) where T : new()
        {
            var serializer = new XmlSerializer(typeof(T));
            T obj;
            using (var stringReader = new StringReader(xml))
            {
                obj = (T)serializer.Deserialize(stringReader);
            }
            return obj;
        }


    }

    /// <summary>
    /// Parses a description of ';'-separated fields, each "key|value", into named parts. Keys are
    /// matched exactly, untrimmed and case-sensitive; unknown or empty keys are ignored, a repeated
    /// key keeps its last value, and only the text between the first and second '|' is kept. For
    /// "Numer|12;Tytul|w sprawie X", Number is "12" and Title is "w sprawie X".
    /// </summary>
    class AttachmentDesciption
    {
        public AttachmentDesciption(string description)
        {
            // A null or whitespace description leaves every part at its empty default.
            if (description.IsNotNullOrWhiteSpace())
            {
                var additionalFields = description.Split(';');
                foreach (var field in additionalFields)
                {
                    var temp = field.Split('|');
                    switch (temp[0])
                    {
                        case "Numer":
                            Number = temp[1];
                            break;
                        case "Data":
                            Date = temp[1];
                            break;
                        case "Organ":
                            LegislativeBodyNominative = temp[1];
                            break;
                        case "OrganDopelniacz":
                            LegislativeBodyGenetive = temp[1];
                            break;
                        case "Tytul":
                            Title = temp[1];
                            break;
                        case "Id":
                            Id = temp[1];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Every part defaults to string.Empty so an absent key never leaves null, which the
        /// attachment title relies on when it calls Replace on Title and IsNotNullOrEmpty on the
        /// others.
        /// </summary>
        public string Number { get; set; } = string.Empty;
        public string LegislativeBodyNominative { get; set; } = string.Empty;
        public string LegislativeBodyGenetive { get; set; } = string.Empty;
        public string Title { get; set; } = string.Empty;
        public string Date { get; set; } = string.Empty;

        public string Id { get; set; } = string.Empty;
    }
}
