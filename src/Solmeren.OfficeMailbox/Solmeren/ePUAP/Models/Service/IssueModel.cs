/*
 * Carries what is needed to build one outgoing ePUAP issue: request type, dates, number, source
 * and target institutions, free text and attachments. Title and RequestText are computed on every
 * read from the symbol that GetSymbolValue yields for RequestType, so changing RequestType changes
 * both; RequestSymbol exposes that same symbol. PostboxService.SendRequest replaces Attachments
 * with uploaded copies that carry repository ids. It then passes the model to EpuapDocumentBuilder
 * to produce the XML.
 */
using Solmeren.OfficeMailbox.Common;
using CommonShared.Extensions;
using System;
using System.Collections.Generic;

namespace Solmeren.ePUAP.Models.Service
{
    public class IssueModel
    {
        /// <summary>
        /// Id rekordu.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Czy istnieje skrypt na ePUAP.
        /// </summary>
        public bool Epuap { get; set; }

        /// <summary>
        /// Typ wysyłanego żądania.
        /// </summary>
        public RequestTypes RequestType { get; set; }

        /// <summary>
        /// Typ pisma nadzorczego.
        /// </summary>
        public SupervisionLetterType SupervisionLetterType { get; set; }

        /// <summary>
        /// Data wystawienia.
        /// </summary>
        public DateTime IssueDate { get; set; }

        /// <summary>
        /// Numer sprawy / dokumentu.
        /// </summary>
        public string IssueNumber { get; set; }

        /// <summary>
        /// Identyfikator sprawy wykorzystywany przez ePUAP
        /// </summary>
        public string Concerns { get; set; }

        /// <summary>
        /// Tytul sprawy.
        /// </summary>
        private string _title;

        /// <summary>
        /// Uwagi.
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Tytuł sprawy.
        /// </summary>
        public string Title
        {
            // The getter picks the title from the request symbol. e_Nadzor and e_Nadzor_Protocol
            // have fixed texts.
            get
            {
                string symbol = this.RequestType.GetSymbolValue();

                switch (symbol)
                {
                    case "e_Nadzor": return "Pismo z aktami do nadzoru prawnego Wojewody";
                    case "e_Nadzor_Protocol": return "Pismo z dodatkowymi dokumentami związanymi z procesem nadzoru";
                    // For the general letter the title depends on Epuap: true gives a fixed title,
                    // false takes the element name of SupervisionLetterType.
                    case "e_Nadzor_Letter": 
                        string result = string.Empty;
                        if (Epuap)
                        {
                            result = "Pismo ogólne eNadzór";
                        }
                        else
                        {
                            result = this.SupervisionLetterType.GetElementName();
                        }
                        return result;
                    // Any other symbol gives a null title, including symbols that RequestText does
                    // handle, such as Rio or AN_F.W.MELBEREL.
                    default: return null;
                }
            }
            set {
                _title = value;
            }
        }

        /// <summary>
        /// Instytucja wysyłająca pismo.
        /// </summary>
         public InstitutionInfo SourceInstitution { get; set; }

        /// <summary>
        /// Instytucja docelowa.
        /// </summary>
         public InstitutionInfo TargetInstitution { get; set; }

        /// <summary>
        /// Tekst wniosku.
        /// </summary>
        private string _RequestText;
        public string RequestText {
            // Like Title, this picks the text from the request symbol. Only e_Nadzor_Letter
            // returns the value assigned through the setter. The other listed symbols return fixed
            // Polish legal wording, and unlisted symbols return null.
            get {
                string symbol = this.RequestType.GetSymbolValue();

                switch (symbol)
                {
                    case "e_Nadzor_Letter": return _RequestText;
                    case "AN_F.W.MELBEREL": return "Zgodnie z art. 15 ust. 1 w zw. z art. 13 ustawy z dnia 20 lipca 2000 r. o ogłaszaniu aktów normatywnych i niektórych innych aktów prawnych (t.j. Dz.U. z 2019 r. poz. 1461), niniejszym przekazuję celem ogłoszenia w Wojewódzkim Dzienniku Urzędowym niżej wymienione akty normatywne / inne akty prawne.";
                    case "e_Nadzor": return "Zgodnie z art. 81 ustawy z dnia 5 czerwca 1998 r. o samorządzie województwa (t.j. Dz. U. 2019 r. poz. 512 z późn. zm.) niniejszym przedkładam niżej wymienione akty prawne objęte zakresem nadzoru Wojewody.";
                    case "Rio": return "Zgodnie z art. 90 ust. 2 ustawy z dnia 8 marca 1990 r. o samorządzie gminnym (t.j. Dz. U. z 2019 r. poz. 506 z późn. zm.) niniejszym przedkładam niżej wymienione uchwały / inne akty prawne objęte zakresem nadzoru Regionalnej Izby Obrachunkowej.";
                    // e_Nadzor_Protocol has no body of its own and falls through to share
                    // RioProtocol's text.
                    case "e_Nadzor_Protocol":
                    case "RioProtocol": return "W załączniku przekazuję dodatkowe dokumenty związane z prowadzonym procesem nadzoru.";
                    case "RioOpinion": return "W załączeniu przekazuję dokumenty podlegające opiniowaniu Regionalnej Izbie Obrachunkowej.";
                    case "AN_F.W.A.N":
                        // The withdrawal text depends on which additional postbox the target
                        // institution names. TargetInstitution must therefore be non-null for this
                        // symbol, or the getter throws NullReferenceException. A PostboxClient
                        // value not listed here yields null.
                        switch (this.TargetInstitution.AdditionalReceiver)
                        {
                            case PostboxClient.RioPostbox: return "Niniejszym wycofuję niżej wymienione akty normatywne / inne akty prawne z Regionalnej Izby Obrachunkowej.";
                            case PostboxClient.WojewodaPostbox: return "Niniejszym wycofuję niżej wymienione akty normatywne / inne akty prawne z nadzoru Wojewody.";
                            case PostboxClient.WDUPostbox: return "Niniejszym wycofuję niżej wymienione akty normatywne / inne akty prawne z ogłoszenia w Wojewódzkim Dzienniku Urzędowym.";
                            default: return null;
                        }
                    default: return null;
                }
            }
            set
            {
                _RequestText = value;
            }
        }

        /// <summary>
        /// Symbol rodzaju wnioska
        /// </summary>
        public string RequestSymbol
        {
            // Recomputed on every read, so it always matches the current RequestType.
            get
            {
                return this.RequestType.GetSymbolValue();
            }
        }

        /// <summary>
        /// Miejscowość z której wnioskowane dokumenty / pismo.
        /// </summary>
        public string RequestCity { get; set; }

        /// <summary>
        /// Hash  załączonych plików.
        /// </summary>
        public string RequestFileHash { get; set; }

        /// <summary>
        /// Załączniki.
        /// </summary>
        public List<AttachmentModel> Attachments { get; set; }
    }
}
