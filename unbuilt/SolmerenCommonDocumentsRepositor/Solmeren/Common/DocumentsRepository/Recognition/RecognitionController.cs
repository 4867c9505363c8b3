/*
 * Front door for recognition. Each method creates a fresh LegalBasisRecognition,
 * SignaturesRecognition or FootnotesRecognition in a using block, forwards a single call and
 * returns that call's result. No recognizer outlives its call, and the controller keeps no state
 * of its own. The two pattern getters return pattern text held by LegalBasisRecognition, so
 * callers can build their own regular expressions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Solmeren.Common.DocumentsRepository.Recognition.Interfaces;
using Solmeren.Common.DocumentsRepository.Recognition.LegalBasis;
using Solmeren.Common.DocumentsRepository.Recognition.Signatures;
using Solmeren.Common.DocumentsRepository.Recognition.Footnotes;
using Solmeren.Recognition.Shared.Services;

namespace Solmeren.Common.DocumentsRepository.Recognition
{
    /// <summary>
    /// Implementacja REcognitonController
    /// </summary>
    public class RecognitionController : IRecognitionController, IDisposable
    {
        public List<ILegalBasisAct> GetLegalBasis(string legalBasisText)
        {
            // Returning from inside a using block still disposes the recognizer, after the return
            // value has been computed.
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {                
               return lr.GetLegalBasis(legalBasisText);
            }
        }

        /// <summary>
        /// SignaturesRecognition catches any failure, including a null text that makes
        /// Regex.Matches throw, and rethrows it as a new Exception prefixed with "GetSignatures: ".
        /// </summary>
        public List<ISignature> GetSignatures(string text)
        {
            using (SignaturesRecognition sr = new SignaturesRecognition())
            {
                return sr.GetSignatures(text);
            }
        }

        /// <summary>
        /// zwraca podstawy prawne wraz z informacjami na temat dozwolonych i zabronionych uchyleń przepisów
        /// </summary>
        /// <param name="legalBasisText"></param>
        /// <returns></returns>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(string legalBasisText)
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.GetLegalBasisWithDerogations(legalBasisText);
            }
        }

        /// <summary>
        /// zwraca podstawy prawne wraz z informacjami na temat dozwolonych i zabronionych uchyleń przepisów
        /// </summary>
        /// <param name="html"></param>
        /// <returns></returns>
        public List<ILegalBasisAct> GetLegalBasisWithDerogations(List<XElement> html)
        {
            // Same delegation as the string overload, but the input is a list of XML elements.
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
             
                return lr.GetLegalBasisWithDerogations(html);
            }
        }

        /// <summary>
        /// Info:(data, wdr, tytul itd) + Pojedyncze artykuly, paragrafy itd
        /// </summary>
        /// <param name="text"></param>
        /// <param name="parseRange"></param>
        /// <returns></returns>
        public List<ILegalBasisAct> GetLegalBasisWithSingleUnits(string text, bool parseRange = false)
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                // parseRange is passed on unchanged. Its default of false applies when a caller
                // leaves it out.
                return lr.GetLegalBasisWithSingleUnits(text, parseRange);
            }

        }

        /// <summary>
        /// Samo rozpoznanie pojedyncze jednostki bez sygnatur itd
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public List<ILegalBasisActUnit> GetSingleUnits(string text)
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.GetSingleUnits(text);
            }
        }

        public List<IAmendingAct> GetAmendingFromFootnote(string text)
        {
            using (FootnotesRecognition lr = new FootnotesRecognition())
            {
                return lr.GetAmendingActsWithUnits(text);                
            }
        }

        public LegalBasisInfo GetInternalLegalBasisInfo(string text)
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.GetInternalLegalBasisInfo(text);
            }
        }

        /// <summary>
        /// The pattern, group name, anchoring flag and out list all pass straight through. captures
        /// is assigned by the recognizer's GetValues before this returns.
        /// </summary>
        public List<string> GetLegalBasisValues(string text, string pattern, string groupName, bool withStartAndEndChar, out List<System.Text.RegularExpressions.Capture> captures)
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.GetValues(text, pattern, groupName, withStartAndEndChar, out captures);
            }
        }

       

        /// <summary>
        /// Creates a whole recognizer only to read its oznaczeniePrzepisow member.
        /// </summary>
        public string GetRegulationMarksPattern()
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.oznaczeniePrzepisow;
            }
        }

        /// <summary>
        /// Same pattern as the getter above, but reads art_paragrafy.
        /// </summary>
        public string GetArticlesAndParagraphsPattern()
        {
            using (LegalBasisRecognition lr = new LegalBasisRecognition())
            {
                return lr.art_paragrafy;
            }
        }

        #region IDisposable Members

      
        

        /// <summary>
        /// Nothing to release, because every recognizer is scoped to a single call.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
