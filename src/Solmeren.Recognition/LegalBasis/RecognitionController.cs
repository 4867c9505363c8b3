using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml.Linq;

using CommonShared;

using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Interfaces;
using Solmeren.Recognition.LegalBasis.Services;
using Solmeren.Recognition.LegalBasis.Signatures;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Recognition.LegalBasis
{
    /// <summary>
    /// Entry point for recognising legal bases and signatures. Most calls build a fresh recogniser
    /// per request and dispose it before returning, so the controller holds no recognition state of
    /// its own.
    /// </summary>
    public class RecognitionController : IRecognitionController, IDisposable
    {
        private readonly ILegalBasisRecognitionService _legalBasisRecognitionService;

        /// <summary>
        /// The injected service may be null; GetLegalBasisRecognitionService then builds a default
        /// one for each call.
        /// </summary>
        public RecognitionController(
            ILegalBasisRecognitionService legalBasisRecognitionService)
        {
            _legalBasisRecognitionService = legalBasisRecognitionService;
        }

        /// <summary>
        /// Funkcja rozpoznajaca podstawy prawne aktow prawnych mozesz przekopiowac z BELTETO i od razu rozpozna podstawy prawne
        /// </summary>
        /// <param name="legalBasisText">Tekst podstawa prawna aktu prawnego</param>
        public List<ILegalBasisAct> GetLegalBasis(string legalBasisText)
        {
            // When the service was injected, that shared instance is left undisposed so later
            // calls can reuse it; only a per-call default is disposed.
            var legalBasisRecognitionService = GetLegalBasisRecognitionService();
            using (ReferenceEquals(legalBasisRecognitionService, _legalBasisRecognitionService) ? null : legalBasisRecognitionService)
            { 
                return legalBasisRecognitionService.GetLegalBasis(legalBasisText);
            }
        }

        /// <summary>
        /// Funkcja rozpoznajaca sygnatury aktu prawnego
        /// </summary>
        /// <param name="text">Tekst z sygnaturami</param>
        public List<ISignature> GetSignatures(string text)
        {
            // A new SignaturesRecognition is made per call; it keeps no state between calls, so
            // this costs only the allocation.
            using (var signatures = new SignaturesRecognition())
            {
                return signatures.GetSignatures(text);
            }
        }

        /// <summary>
        /// Funkcja rozpoznajaca podstawy prawne aktow prawnych wraz z aktimii ktore je zmienily lub uchylily z BELTETO w tekscie jest znacznik sinjpobegbeg
        /// </summary>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(string legalBasisText)
        {
            // The derogation variants go straight to LegalBasisRecognition and never use the
            // injected service.
            using (LegalBasisRecognition legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.GetLegalBasisWithDerogations(legalBasisText);
            }
        }

        /// <summary>
        /// Funkcja rozpoznajaca podstawy prawne aktow prawnych wraz z aktimii ktore je zmienily lub uchylily z BELTETO
        /// </summary>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(List<XElement> html)
        {
            using (LegalBasisRecognition legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.GetLegalBasisWithDerogations(html);
            }
        }

        /// <summary>
        /// Funkcja rozpoznajaca pojedynczego aktu prawnego bez dodatkowych informacji nt. uchylenia itd
        /// </summary>
        /// <param name="text">Tekst x</param>
        /// <param name="parseRange">Info czy brac pod uwage fraze "do" która w BELTETO jest podpakowana do jednostek -> czy trzeba ja podzielic</param>
        public List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false)
        {
            var legalBasisRecognitionService = GetLegalBasisRecognitionService();
            using (ReferenceEquals(legalBasisRecognitionService, _legalBasisRecognitionService) ? null : legalBasisRecognitionService)
            {
                return legalBasisRecognitionService.GetLegalBasisWithSingleUnits(text, parseRange);
            }
        }

        /// <summary>
        /// Funkcja rozpoznajaca pojedynczego aktu prawnego bez dodatkowych informacji nt. uchylenia itd
        /// </summary>
        /// <param name="text">Tekst x</param>
        public List<ILegalBasisActUnit> GetSingleUnits(string text)
        {
            var legalBasisRecognitionService = GetLegalBasisRecognitionService();
            using (ReferenceEquals(legalBasisRecognitionService, _legalBasisRecognitionService) ? null : legalBasisRecognitionService)
            {
                return legalBasisRecognitionService.GetSingleUnits(text);
            }
        }

        /// <summary>
        /// Funkcja wstawia informacje nt. podstaw prawnych w postaci:
        /// </summary>
        /// <p>art.1  ust.1  pkt.2  lit. a</p>
        /// <p>art.2 ust.4</p>
        /// <p>art.3 pkt.4</p>
        /// <p>art.4 lit.b</p>
        /// <p>ust.4</p>
        /// <p>art.1 pkt.3 kropka c</p>
        /// <p>ustęp 4</p>
        /// <p>pkt 8</p>
        /// <p>litera b+</p>
        /// <p>
        /// <...>tekst ktory nie pasuje do schematu <...>jest przekazywany w polu additionalInfo
        /// </p>
        /// <p>
        /// paragraf 1 + paragraf 1a
        /// </p>
        /// Rowniez jesli sa rozdzielone to cala informacja na temat podstaw prawnych jest podawana w obiekcie z jednego wyszukiwania jednoczesnie odwolania 
        /// do tekstu z ktorego pochodza podstawy (czyli regulationContentInHtml).
        /// </p>
        /// <param name="text">tekst podstawy prawnej</param>
        public LegalBasisInfo GetInternalLegalBasisInfo(string text)
        {
            using (var legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.GetInternalLegalBasisInfo(text);
            }
        }

        /// <summary>
        /// Runs the pattern through LegalBasisRecognition.GetValues; captures receives the matched
        /// Capture objects in the same order as the returned strings.
        /// </summary>
        public List<string> GetLegalBasisValues(string text, string pattern, string groupName, bool withStartAndEndChar, out List<Capture> captures)
        {
            using (var legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.GetValues(text, pattern, groupName, withStartAndEndChar, out captures);
            }
        }

        /// <summary>
        /// Exposes the raw regex fragment for regulation marks so callers can build their own
        /// patterns from it.
        /// </summary>
        public string GetRegulationMarksPattern()
        {
            using (var legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.oznaczeniePrzepisow;
            }
        }

        /// <summary>
        /// Exposes the raw regex fragment for articles and paragraphs, again for composing patterns
        /// outside this class.
        /// </summary>
        public string GetArticlesAndParagraphsPattern()
        {
            using (var legalBasisRecognition = new LegalBasisRecognition())
            {
                return legalBasisRecognition.art_paragrafy;
            }
        }

        /// <summary>
        /// Nothing to release; the injected service is not disposed here.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Returns the injected service when there is one; otherwise builds a new journal parser,
        /// journal service and regulation service on every call, so defaults are never cached.
        /// </summary>
        public ILegalBasisRecognitionService GetLegalBasisRecognitionService()
        {
            if (_legalBasisRecognitionService.IsNotNull()) { return _legalBasisRecognitionService; }

            IJournalParser journalParser = new JournalParser();
            IJournalService journalService = new JournalService(journalParser);
            ILegalBasisRegulationRecognitionService regulationRecognitionService = new LegalBasisRegulationRecognitionService();
            return new LegalBasisRecognitionService(journalService, regulationRecognitionService);
        }
    }
}
