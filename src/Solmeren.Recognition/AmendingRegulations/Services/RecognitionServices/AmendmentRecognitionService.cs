/*
 * Finds out whether a text or XML element of a legal act is an amending regulation and, if it is,
 * which act it changes and which changes it makes. The three public Recognize overloads test the
 * text against the amendment pattern and, when it matches, pass it to GetChangedLegalActModel. The
 * ElementRecognitionModel overload also walks the recognized unit tree in GetChanges. At each
 * unit, the introduction text is matched against a chain of amendment patterns to build change
 * models. ValidateChanges then makes a second pass to fill in cited new wordings that could not be
 * matched the first time. The class keeps no state between calls except its three collaborators.
 */
using Solmeren.Recognition.AmendingRegulations.Interfaces.RecognitionServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Solmeren.Recognition.Shared.Enumerations;
using Solmeren.Recognition.LegalAct.Interfaces.Services.TextRecognition;
using Solmeren.Recognition.LegalAct.Services.TextRecognition;
using Solmeren.Recognition.Services.Interfaces;
using Solmeren.Recognition.Services.Services;
using Solmeren.Recognition.Shared.Helpers;
using Solmeren.Recognition.Shared.Interfaces;
using Solmeren.Recognition.Shared.Models;
using Solmeren.Recognition.Shared.Models.AmendmentRecognition;
using Solmeren.Recognition.Shared.Patterns;
using Solmeren.Recognition.Shared.Services;
using CommonShared.Enumerations;
using CommonShared.Models.Recognition.Regulation;
using CommonShared.Models.Recognition.Regulation.Amendment;
using Solmeren.Recognition.LegalBasis.Interfaces;
using Solmeren.Recognition.LegalBasis.LegalBasis;
using Solmeren.Recognition.LegalBasis.Utils;
using Solmeren.Recognition.LegalBasis.Services;
using System.Text;

namespace Solmeren.Recognition.AmendingRegulations.Services.RecognitionServices
{
  /// <summary>
  /// Holds only the three injected collaborators. The regex option fields it uses (regOptions,
  /// regOptionsWithSingleLine) and helpers such as GetGroupValue and GetGroup come from
  /// BaseRecognitionService. Every pattern method builds a new Regex on each call.
  /// </summary>
  public class AmendmentRecognitionService : BaseRecognitionService, IAmendmentRecognitionService
  {
    /// <summary>
    /// Parses the changed act's title information from the best pattern match found in
    /// GetChangedLegalActModel.
    /// </summary>
    private readonly ILegalActTitleRecognitionService _legalActRecognitionService;
    /// <summary>
    /// Finds units in cited text, also during validation, and picks out amendment-formula
    /// introductions.
    /// </summary>
    private readonly ILegalActContentTextRecognitionService _legalActContentTextRecognitionService;
    /// <summary>
    /// Expands unit-mark text into single units, whose full marks the change builders loop over.
    /// </summary>
    private readonly IRecognitionController _recognitionController;

    /// <summary>
    /// Any collaborator passed as null is replaced by a default implementation, itself built with
    /// null dependencies, so the fields are never null after construction.
    /// </summary>
    public AmendmentRecognitionService(ILegalActTitleRecognitionService legalActRecognitionService, ILegalActContentTextRecognitionService legalActContentTextRecognitionService, IRecognitionController recognitionController)
    {
      this._legalActRecognitionService = legalActRecognitionService;
      if (this._legalActRecognitionService.IsNull())
      {
        this._legalActRecognitionService = (ILegalActTitleRecognitionService) new LegalActTitleRecognitionService((IJournalParser) null);
      }
      this._legalActContentTextRecognitionService = legalActContentTextRecognitionService;
      if (this._legalActContentTextRecognitionService.IsNull())
      {
        this._legalActContentTextRecognitionService = (ILegalActContentTextRecognitionService) new LegalActContentTextRecognitionService((ILegalActSimpleElementsTextRecognitionService) null, (ILegalActAmendingTextRecognitionService) null, (ICommonPartService) null);
      }
      this._recognitionController = recognitionController;
      if (this._recognitionController.IsNull())
      {
        this._recognitionController = (IRecognitionController) new LegalBasis.RecognitionController((ILegalBasisRecognitionService) null);
      }
    }

    /// <summary>
    /// Works on the element's own text only, with child structure removed. If that text does not
    /// match the amendment pattern, the first non-inline child element is checked too, including
    /// the child-only changing-regulation pattern.
    /// </summary>
    public AmendmentRecognitionModel Recognize(XElement element)
    {
      AmendmentRecognitionModel recognitionModel = new AmendmentRecognitionModel();
      string elementTextWithoutChildElements1 = this.GetElementTextWithoutChildElements(element);
      recognitionModel.IsAmendmentRegulation = this.IsAmendmentRegulation(elementTextWithoutChildElements1);
      if (!recognitionModel.IsAmendmentRegulation)
        recognitionModel.IsAmendmentRegulation = this.CheckElementFirstChildIsAmendment(element);
      if (recognitionModel.IsAmendmentRegulation)
      {
        // When the amendment was detected through the first child and the element has no own text,
        // the changed act is read from that child's text instead.
        if (elementTextWithoutChildElements1.IsNullOrEmpty())
        {
          XElement firstNotTextNode = this.GetFirstNotTextNode(element);
          if (firstNotTextNode.IsNotNull())
          {
            elementTextWithoutChildElements1 = this.GetElementTextWithoutChildElements(firstNotTextNode);
          }
        }
        recognitionModel.ChangedLegalAct = this.GetChangedLegalActModel(elementTextWithoutChildElements1);
      }
      return recognitionModel;
    }

    /// <summary>
    /// Plain-text variant. It has no child fallback, so only the amendment pattern on the whole
    /// text decides the result.
    /// </summary>
    public AmendmentRecognitionModel Recognize(string text)
    {
      AmendmentRecognitionModel recognitionModel = new AmendmentRecognitionModel();
      string simpleElementValue = text;
      recognitionModel.IsAmendmentRegulation = this.IsAmendmentRegulation(simpleElementValue);
      if (recognitionModel.IsAmendmentRegulation)
        recognitionModel.ChangedLegalAct = this.GetChangedLegalActModel(simpleElementValue);
      return recognitionModel;
    }

    /// <summary>
    /// Also extracts the list of changes. Recognition starts with child number 1 and an empty
    /// parent mark at the top element.
    /// </summary>
    public AmendmentRecognitionDetailsModel Recognize(ElementRecognitionModel elementRecognitionModel)
    {
      AmendmentRecognitionDetailsModel recognitionDetailsModel = new AmendmentRecognitionDetailsModel();
      recognitionDetailsModel.IsAmendmentRegulation = this.IsAmendmentRegulation(elementRecognitionModel.OriginalText);
      if (recognitionDetailsModel.IsAmendmentRegulation)
      {
        recognitionDetailsModel.ChangedLegalAct = this.GetChangedLegalActModel(elementRecognitionModel.OriginalText);
        recognitionDetailsModel.Changes = this.GetAndValidateChanges(elementRecognitionModel, 1);
      }
      return recognitionDetailsModel;
    }

    /// <summary>
    /// GetChanges must run before ValidateChanges, because validation only reworks changes that are
    /// already marked with the missing-citation message.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetAndValidateChanges(
      ElementRecognitionModel elementRecognitionModel,
      int childNumber = 1)
    {
      List<ChangeRegulationRecognitionModel> changes = this.GetChanges(elementRecognitionModel, childNumber: childNumber);
      this.ValidateChanges(changes, elementRecognitionModel);
      return changes;
    }

    private void ValidateChanges(
      List<ChangeRegulationRecognitionModel> changes,
      ElementRecognitionModel elementRecognitionModel)
    {
      foreach (ChangeRegulationRecognitionModel change in changes)
        this.ValidateChange(change, elementRecognitionModel);
    }

    /// <summary>
    /// Only incorrect NewWording or NewElement changes that carry exactly the missing-citation
    /// message are retried. Every other change returns at once. The retry runs FindUnits again on
    /// the whole original text and replaces the element's RecognizedElements with those of the
    /// first unit found. This changes the caller's model.
    /// </summary>
    private void ValidateChange(
      ChangeRegulationRecognitionModel change,
      ElementRecognitionModel elementRecognitionModel)
    {
      if (change.IsCorrectChange || change.ChangedUnitStatus != CommonShared.Enumerations.LegalActUnitStatus.NewWording && change.ChangedUnitStatus != CommonShared.Enumerations.LegalActUnitStatus.NewElement || !(change.NotCorrectChangeMessage == "Brak elementu cytowanie."))
        return;
      List<ElementRecognitionModel> units = this._legalActContentTextRecognitionService.FindUnits(elementRecognitionModel.OriginalText, elementRecognitionModel.StartIndex);
      if (!units.IsNotNull() || !units.Any<ElementRecognitionModel>())
        return;
      elementRecognitionModel.RecognizedElements = units.First<ElementRecognitionModel>().RecognizedElements;
      // The mark of the top unit, found with an empty parent mark and child number 1, is compared
      // with the changing unit's mark. On a match the citation is read here. Otherwise the search
      // goes down into the children.
      string unitMark = ElementRecognitionModelHelper.GetCurrentElementUnitMark(elementRecognitionModel, "", 1);
      if (unitMark == change.ChangingUnitFullMark)
      {
        ElementRecognitionModel citationElement = elementRecognitionModel.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.Citation)).FirstOrDefault<ElementRecognitionModel>();
        if (!citationElement.IsNotNull())
          return;
        // The citation may hold a single Unrecognized element. In that case it is parsed again
        // with a unit number in front, so that GetCorrectElementFromCitation can find a real unit.
        citationElement = this.CheckIsRecognizedElementInCitation(elementRecognitionModel, citationElement, change.ChangedUnitFullMark);
        change.NewWording = this.GetCorrectElementFromCitation(citationElement);
        if (!change.NewWording.IsNotNull())
          return;
        change.NotCorrectChangeMessage = null;
      }
      else
        this.CheckNewWordingInChildern(change, elementRecognitionModel.RecognizedElements, unitMark);
    }

    /// <summary>
    /// Does a depth-first search for the unit whose full mark equals the change's
    /// ChangingUnitFullMark. Child marks are built from parentUnitMark in the same way as
    /// GetChanges builds them. Value and introduction elements are skipped because they are not
    /// units. The citation is matched against ChangedUnitFullMark, so a citation that holds several
    /// units can still give the right one.
    /// </summary>
    private void CheckNewWordingInChildern(
      ChangeRegulationRecognitionModel change,
      List<ElementRecognitionModel> recognizedElements,
      string parentUnitMark)
    {
      foreach (ElementRecognitionModel recognizedElement in recognizedElements)
      {
        if (recognizedElement.ElementType != LegalActElementType.UnitValue && recognizedElement.ElementType != LegalActElementType.UnitIntroduction)
        {
          string unitMark = ElementRecognitionModelHelper.GetCurrentElementUnitMark(recognizedElement, parentUnitMark, 1);
          if (unitMark == change.ChangingUnitFullMark)
          {
            ElementRecognitionModel citationElement = recognizedElement.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.Citation)).FirstOrDefault<ElementRecognitionModel>();
            if (citationElement.IsNotNull())
            {
              citationElement = this.CheckIsRecognizedElementInCitation(recognizedElement, citationElement, change.ChangedUnitFullMark);
              change.NewWording = this.GetCorrectElementFromCitation(citationElement, change.ChangedUnitFullMark);
              if (change.NewWording.IsNotNull())
              {
                change.NotCorrectChangeMessage = null;
                break;
              }
            }
          }
          else
            this.CheckNewWordingInChildern(change, recognizedElement.RecognizedElements, unitMark);
        }
      }
    }

    /// <summary>
    /// Changes citationElement in place: its RecognizedElements are replaced by the units found in
    /// the rebuilt text. The same instance is returned. Nothing is changed when the first
    /// recognized element is not Unrecognized, or when no unit number can be taken from the mark.
    /// </summary>
    private ElementRecognitionModel CheckIsRecognizedElementInCitation(
      ElementRecognitionModel elementRecognitionModel,
      ElementRecognitionModel citationElement,
      string changedUnitFullMark)
    {
      if (citationElement.RecognizedElements.Any<ElementRecognitionModel>() && citationElement.RecognizedElements.First<ElementRecognitionModel>().ElementType == LegalActElementType.Unrecognized)
      {
        string unitNumberFromUnitMark = this.GetUnitNumberFromUnitMark(changedUnitFullMark);
        if (unitNumberFromUnitMark.IsNotNullOrEmpty())
        {
          // The VALUE group takes the cited text after the opening quote mark or line break. The
          // closing-quote regex then cuts the last closing quote and whatever follows it.
          string citedText = this.GetGroupValue(new Regex("^\\s*(\\n|,,|\"|„|«)\\s*\\n*(?<VALUE>.+)$", this.regOptionsWithSingleLine).Match(citationElement.OriginalText).Groups, "VALUE");
          Match endMatch = new Regex("(\"|”|»)(?!.+?(\"|”|»)).+?\\s*\\n*$", this.regOptions).Match(citedText);
          if (endMatch.Success)
            citedText = citedText.Substring(0, citedText.Length - endMatch.Length);
          // For example, the mark "art. 5 ust. 2 pkt 3" gives the prefix "3) ", so FindUnits sees
          // "3) " followed by the cited text, which reads as a point numbered 3.
          string text = new StringBuilder(unitNumberFromUnitMark).Append(citedText).ToString();
          citationElement.RecognizedElements = this._legalActContentTextRecognitionService.FindUnits(text, elementRecognitionModel.StartIndex);
        }
      }
      return citationElement;
    }

    /// <summary>
    /// Builds the number prefix that the innermost unit in a full mark would have in running text.
    /// Marks are tested from the lowest level up (tiret, letter, point, paragraph, §, article).
    /// Because each pattern takes the rest of the mark after its keyword, the first hit is the last
    /// unit in the mark. For example, "art. 2 ust. 4" skips the first three tests and gives "4. ".
    /// A tiret always gives "- ". When no keyword is found the result is string.Empty.
    /// </summary>
    private string GetUnitNumberFromUnitMark(string changedUnitFullMark)
    {
      Match match = new Regex("tir\\.\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (match.Success)
        return "- ";
      match = new Regex("lit\\.\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (match.Success)
        return new StringBuilder(this.GetGroupValue(match.Groups, "VALUE")).Append(") ").ToString();
      match = new Regex("pkt\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (match.Success)
        return new StringBuilder(this.GetGroupValue(match.Groups, "VALUE")).Append(") ").ToString();
      match = new Regex("ust\\.\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (match.Success)
        return new StringBuilder(this.GetGroupValue(match.Groups, "VALUE")).Append(". ").ToString();
      match = new Regex("§\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (match.Success)
      {
        string groupValue = this.GetGroupValue(match.Groups, "VALUE");
        return new StringBuilder("§ ").Append(groupValue).Append(". ").ToString();
      }
      match = new Regex("art\\.\\s*(?<VALUE>.+?)$", this.regOptions).Match(changedUnitFullMark);
      if (!match.Success)
        return string.Empty;
      string groupValue1 = this.GetGroupValue(match.Groups, "VALUE");
      return new StringBuilder("Art. ").Append(groupValue1).Append(". ").ToString();
    }

    /// <summary>
    /// Recursively collects changes from a unit and all its descendant units. currentElementMark is
    /// this unit's full mark, built from the parent's mark and its position. When the introduction
    /// gives no change models, it is read as a parent locator such as "w art. 5 wprowadza się
    /// zmiany:". The resulting mark is passed down, so the children's changes are made relative to
    /// that unit.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetChanges(
      ElementRecognitionModel elementRecognitionModel,
      string parentElementMark = "",
      int childNumber = 1,
      string changedElementParentMark = "")
    {
      List<ChangeRegulationRecognitionModel> changeList = new List<ChangeRegulationRecognitionModel>();
      List<ChangeRegulationRecognitionModel> models1 = new List<ChangeRegulationRecognitionModel>();
      string currentElementMark = ElementRecognitionModelHelper.GetCurrentElementUnitMark(elementRecognitionModel, parentElementMark, childNumber);
      string changedElementParentMark1 = changedElementParentMark;
      // Only the first introduction and the first citation of the unit are used.
      ElementRecognitionModel introductionElement = elementRecognitionModel.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.UnitIntroduction)).FirstOrDefault<ElementRecognitionModel>();
      ElementRecognitionModel citationElement1 = elementRecognitionModel.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.Citation)).FirstOrDefault<ElementRecognitionModel>();
      if (introductionElement.IsNotNull())
      {
        models1 = this.GetChangesFromIntroduction(introductionElement, currentElementMark, citationElement1, changedElementParentMark1);
        if (!models1.Any<ChangeRegulationRecognitionModel>())
          changedElementParentMark1 = this.GetChangedElementParentMarkMatch(introductionElement.OriginalText, changedElementParentMark);
        changeList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) models1);
      }
      IEnumerable<ElementRecognitionModel> recognizedElements = elementRecognitionModel.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType != LegalActElementType.UnitValue && x.ElementType != LegalActElementType.UnitIntroduction));
      if (recognizedElements.Any<ElementRecognitionModel>())
      {
        // childNumber1 counts only the child units that are recursed into. Citations do not count,
        // so the second real child unit gets number 2 even if a citation comes before it.
        int childNumber1 = 1;
        foreach (ElementRecognitionModel recognizedElement in recognizedElements)
        {
          if (recognizedElement.ElementType != LegalActElementType.Citation)
          {
            List<ChangeRegulationRecognitionModel> collection = this.GetChanges(recognizedElement, currentElementMark, childNumber1, changedElementParentMark1);
            changeList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
            ++childNumber1;
          }
        }
      }
      return changeList;
    }

    /// <summary>
    /// Chooses how to read one introduction. If it holds an amendment formula, a ChangeContent
    /// model is always produced. New-wording or replace-and-add matches then add further models. In
    /// that case the citation is kept from the ChangeContent model and left to the more specific
    /// models. Without a formula, the patterns are tried in this order, and only the first match
    /// produces models: title new wording, whole attachment, new element in attachment, attachment
    /// annulled, new wording, annulled, new element. An introduction that matches none of them
    /// gives an empty list.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetChangesFromIntroduction(
      ElementRecognitionModel introductionElement,
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      ElementRecognitionModel element = this._legalActContentTextRecognitionService.GetIntroductionElementWithAmendmentFormule(introductionElement, introductionElement.StartIndex);
      if (element.IsNotNull())
      {
        Match match1 = this.GetMachIsNewWording(introductionElement.OriginalText);
        Match amendmentRegulationChangePattern = this.GetMachIsReplaceCharAndAddNewElement(introductionElement.OriginalText);
        ElementRecognitionModel citationElement1 = citationElement;
        if (match1.Success || amendmentRegulationChangePattern.Success)
          citationElement1 = null;
        ChangeRegulationRecognitionModel changeRegulationModel = this.GetAmendingFormulaChangeRegulationModel(element, currentElementMark, citationElement1, changedElementParentMark);
        regulationRecognitionModelList.Add(changeRegulationModel);
        if (match1.Success)
        {
          List<ChangeRegulationRecognitionModel> collection = this.GetNewElementChangeModels(match1, currentElementMark, citationElement, changedElementParentMark);
          regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
        }
        if (amendmentRegulationChangePattern.Success)
        {
          List<ChangeRegulationRecognitionModel> collection = this.GetNewElementChangeModelsWhenReplaceChar(amendmentRegulationChangePattern, currentElementMark, citationElement, changedElementParentMark);
          regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
        }
      }
      else
      {
        Match match2 = this.GetMatchIsTitleNewWording(introductionElement.OriginalText);
        if (match2.Success)
        {
          ChangeRegulationRecognitionModel changeRegulationModel = this.GetTitleNewWordingChangeModel(match2, currentElementMark, citationElement);
          regulationRecognitionModelList.Add(changeRegulationModel);
        }
        else
        {
          Match patternMatch = this.GetMatchIsAttachmentChange(introductionElement.OriginalText);
          if (patternMatch.Success)
          {
            List<ChangeRegulationRecognitionModel> collection = this.GetWholeAttachmentChangeModels(patternMatch, currentElementMark, changedElementParentMark);
            regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
          }
          else
          {
            Match attachmentNewElementChange = this.GetMatchIsAttachmentNewElementChange(introductionElement.OriginalText);
            if (attachmentNewElementChange.Success)
            {
              ChangeRegulationRecognitionModel attachmentChangeModel = this.GetWholeAttachmentChangeModel(attachmentNewElementChange, currentElementMark, CommonShared.Enumerations.LegalActUnitStatus.NewElement, changedElementParentMark);
              regulationRecognitionModelList.Add(attachmentChangeModel);
            }
            else
            {
              Match attachmentAnnuledChange = this.GetMatchIsAttachmentAnnuledChange(introductionElement.OriginalText);
              if (attachmentAnnuledChange.Success)
              {
                ChangeRegulationRecognitionModel attachmentChangeModel = this.GetWholeAttachmentChangeModel(attachmentAnnuledChange, currentElementMark, CommonShared.Enumerations.LegalActUnitStatus.Annuled, changedElementParentMark);
                regulationRecognitionModelList.Add(attachmentChangeModel);
              }
              else
              {
                Match match3 = this.GetMachIsNewWording(introductionElement.OriginalText);
                if (match3.Success)
                {
                  List<ChangeRegulationRecognitionModel> collection = this.GetNewWordingChangeModels(match3, currentElementMark, citationElement, changedElementParentMark);
                  regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
                }
                else
                {
                  Match match4 = this.GetMachIsAnnuled(introductionElement.OriginalText);
                  if (match4.Success)
                  {
                    List<ChangeRegulationRecognitionModel> collection = this.GetAnnulChangeModels(match4, currentElementMark, changedElementParentMark);
                    regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
                  }
                  else
                  {
                    Match match5 = this.GetMachIsNewElement(introductionElement.OriginalText);
                    if (match5.Success)
                    {
                      List<ChangeRegulationRecognitionModel> collection = this.GetNewElementChangeModels(match5, currentElementMark, citationElement, changedElementParentMark);
                      regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
                    }
                  }
                }
              }
            }
          }
        }
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// The changed unit is always the fixed mark "metryka tytul", whatever the match holds. The
    /// match parameter is not read.
    /// </summary>
    private ChangeRegulationRecognitionModel GetTitleNewWordingChangeModel(
      Match match,
      string currentElementMark,
      ElementRecognitionModel citationElement)
    {
      ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
      regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewWording;
      regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
      regulationRecognitionModel.ChangedUnitFullMark = "metryka tytul";
      this.SetCitation(citationElement, regulationRecognitionModel);
      return regulationRecognitionModel;
    }

    /// <summary>
    /// REGULATION is expanded into single units and their full marks. PREV_REGULATION only adds to
    /// the parent mark. A range mark is split into one model per cited unit, but only if the
    /// citation holds more than one element. Otherwise one NewElement model is made for each mark,
    /// with its citation resolved by that mark.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetNewElementChangeModelsWhenReplaceChar(
      Match match,
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> changeRegulationModelList = new List<ChangeRegulationRecognitionModel>();
      string groupValue1 = this.GetGroupValue(match.Groups, "PREV_REGULATION");
      string groupValue2 = this.GetGroupValue(match.Groups, "REGULATION");
      List<string> unitsFullMarks = Utils.GetUnitsFullMarks(this._recognitionController.GetSingleUnits(this.GetCorrectChangedElementUnitMark(groupValue2)));
      changedElementParentMark = this.GetChangedElementParentMarkForReplaceCharAndAddNewElement(groupValue1, changedElementParentMark, groupValue2);
      foreach (string unitMark in unitsFullMarks)
      {
        Match match1 = this.MatchIsMarkUnitFromRange(unitMark);
        if (match1.Success && citationElement.IsNotNull() && citationElement.RecognizedElements.Count > 1)
        {
          List<ChangeRegulationRecognitionModel> collection = this.CreateFromRangeChangeModels(currentElementMark, citationElement, changedElementParentMark, match1);
          changeRegulationModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
        }
        else
        {
          ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
          regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewElement;
          regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
          regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
          this.SetChangedUnitFullMark(regulationRecognitionModel, unitMark);
          this.SetCitation(citationElement, regulationRecognitionModel);
          changeRegulationModelList.Add(regulationRecognitionModel);
        }
      }
      return changeRegulationModelList;
    }

    /// <summary>
    /// Looks for the first unit keyword of the regulation text inside the previous-regulation text,
    /// ignoring case. Everything before that point is normalized and used as a parent mark, added
    /// after any existing one. The result is string.Empty, not the incoming parent mark, when the
    /// keyword is missing from either text or when the prefix normalizes to nothing.
    /// </summary>
    private string GetChangedElementParentMarkForReplaceCharAndAddNewElement(
      string prevRegulationValue,
      string changedElementParentMark,
      string regulationValue)
    {
      Match match = new Regex("(art(\\.|ykuł)|§|par(agraf)?|ust(\\.|ęp)|pkt|punkt|lit(\\.|era))", this.regOptions).Match(regulationValue);
      if (match.Success)
      {
        int num = prevRegulationValue.IndexOf(match.Value, StringComparison.OrdinalIgnoreCase);
        string correctChangedElementUnitMark = num < 0 ? string.Empty : this.GetCorrectChangedElementUnitMark(prevRegulationValue.Substring(0, num));
        if (correctChangedElementUnitMark.IsNotNullOrEmpty())
        {
          if (changedElementParentMark.IsNotNullOrEmpty())
          {
            changedElementParentMark = new StringBuilder(changedElementParentMark).Append(" ").Append(correctChangedElementUnitMark).ToString();
            return changedElementParentMark;
          }
          return correctChangedElementUnitMark;
        }
      }
      return string.Empty;
    }

    /// <summary>
    /// ChangedUnitFullMark is made from the parent mark plus the normalized text that comes before
    /// the amendment formula.
    /// </summary>
    private ChangeRegulationRecognitionModel GetAmendingFormulaChangeRegulationModel(
      ElementRecognitionModel amendingFormuleIntroductionElement,
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark)
    {
      ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
      regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.ChangeContent;
      regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
      string textNearAmendingFormule1 = this.GetTextNearAmendingFormule(amendingFormuleIntroductionElement, true);
      string textNearAmendingFormule2 = this.GetTextNearAmendingFormule(amendingFormuleIntroductionElement, false);
      regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
      this.SetChangedUnitFullMark(regulationRecognitionModel, textNearAmendingFormule1);
      // With a citation and no unit mark, GetCorrectElementFromCitation only succeeds when the
      // citation holds exactly one element. A citation with several elements therefore gets the
      // missing-citation message.
      if (citationElement.IsNotNull())
      {
        regulationRecognitionModel.NewWording = this.GetCorrectElementFromCitation(citationElement);
        if (regulationRecognitionModel.NewWording.IsNull())
          regulationRecognitionModel.NotCorrectChangeMessage = "Brak elementu cytowanie.";
      }
      else
      {
        // Without a citation, each amendment formula that has no recognized children is parsed as
        // "X zastępuje się Y". Both sides are reduced by GetValueToReplaced and recorded in
        // ValuesToReplace as a pair: the value to be replaced and its replacement. Formulas that
        // do not fit this form add nothing.
        foreach (ElementRecognitionModel checkElement in amendingFormuleIntroductionElement.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.AmendmentFormula)).ToList<ElementRecognitionModel>())
        {
          if (!checkElement.RecognizedElements.Any<ElementRecognitionModel>())
          {
            Match match1 = new Regex("(?<BEFORE>.+?)zastępuje\\s+się(?<AFTER>.+?)$", this.regOptions).Match(checkElement.OriginalText);
            if (match1.Success)
            {
              string groupValue1 = this.GetGroupValue(match1.Groups, "BEFORE");
              string groupValue2 = this.GetGroupValue(match1.Groups, "AFTER");
              string valueToBeReplaced = this.GetValueToReplaced(groupValue1);
              string valueToReplace = this.GetValueToReplaced(groupValue2);
              regulationRecognitionModel.ValuesToReplace.Add(valueToBeReplaced, valueToReplace);
            }
          }
        }
      }
      return regulationRecognitionModel;
    }

    /// <summary>
    /// Maps the names of punctuation marks, in either of the two word forms, to the mark itself.
    /// The first hit wins, in the order dot, semicolon, comma, colon. Any other text is returned
    /// trimmed. For example, "kropkę " gives ".".
    /// </summary>
    private string GetValueToReplaced(string replaceValue)
    {
      if (Regex.IsMatch(replaceValue, "(kropkę|kropką)", this.regOptions))
        return ".";
      if (Regex.IsMatch(replaceValue, "(średnik|średnikiem)", this.regOptions))
        return ";";
      if (Regex.IsMatch(replaceValue, "(przecinek|przecinkiem)", this.regOptions))
        return ",";
      return Regex.IsMatch(replaceValue, "(dwukropek|dwukropkiem)", this.regOptions) ? ":" : replaceValue.Trim();
    }

    /// <summary>
    /// With getBefore set, joins the OriginalText of the recognized elements that come before the
    /// first AmendmentFormula element. An introduction that starts with the formula gives an empty
    /// string.
    /// </summary>
    private string GetTextNearAmendingFormule(
      ElementRecognitionModel amendingFormuleIntroductionElement,
      bool getBefore)
    {
      List<ElementRecognitionModel> recognizedElements = amendingFormuleIntroductionElement.RecognizedElements;
      StringBuilder stringBuilder = new StringBuilder();
      bool flag = getBefore;
      foreach (ElementRecognitionModel recognitionModel in recognizedElements)
      {
        if (getBefore)
        {
          if (recognitionModel.ElementType == LegalActElementType.AmendmentFormula)
            break;
        }
        else
        {
          if (recognitionModel.ElementType == LegalActElementType.AmendmentFormula)
            break;
          flag = true;
          continue;
        }
        if (flag)
          stringBuilder.Append(recognitionModel.OriginalText);
      }
      return stringBuilder.ToString();
    }

    /// <summary>
    /// REGULATION takes a unit or document locator that follows a standalone "w", up to a colon or
    /// the end of the text. A "w" that comes right after "zmianami opisanymi" is skipped. The
    /// fallback pattern covers "wprowadza się zmiany do … stanowiącego załącznik do …:". The
    /// normalized locator is added after the incoming parent mark. When neither pattern matches,
    /// the incoming mark passes through unchanged.
    /// </summary>
    private string GetChangedElementParentMarkMatch(string text, string changedElementParentMark)
    {
      Match match = new Regex("((\\s+|^)(?<!zmianami\\s+opisanymi\\s+)w\\s+|^)(?<REGULATION>(art(\\.|ykule)?|§|par(\\.|agrafie)?|ust(\\.|ępie)?|pkt\\.?|punkcie|lit(\\.|erze)?|załącznik(u)?|regulaminie|polityce|statucie|procedurze)(\\s+|[0-9]).+?)(wprowadza\\s+się\\s+(następujące\\s+)?zmiany\\s*)?(:|$)", this.regOptionsWithSingleLine).Match(text);
      if (!match.Success)
        match = new Regex("wprowadza\\s+się\\s+zmiany\\s+do(?<REGULATION>.+?stanowiąc(ych|y|ej|a)\\s+załącznik)\\s+do.+?:\\s*$", this.regOptionsWithSingleLine).Match(text);
      if (match.Success)
      {
        string correctChangedElementUnitMark = this.GetCorrectChangedElementUnitMark(this.GetGroupValue(match.Groups, "REGULATION"));
        if (changedElementParentMark.IsNotNullOrEmpty())
          changedElementParentMark = new StringBuilder(changedElementParentMark).Append(" ").Append(correctChangedElementUnitMark).ToString();
        else
          changedElementParentMark = correctChangedElementUnitMark;
      }
      // A bare attachment mark with no number is taken as attachment 1.
      if (changedElementParentMark == "zal." || changedElementParentMark == "zał.")
        changedElementParentMark = "zał. 1";
      return changedElementParentMark;
    }

    /// <summary>
    /// BEFORE gives the context, MAIN_REGULATION an optional leading mark, and REGULATION the new
    /// units. When REGULATION is only a number, the helper rebuilds a full mark for it from BEFORE.
    /// Otherwise BEFORE is recognized separately so that the two results can be merged.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetNewElementChangeModels(
      Match match,
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      string groupValue1 = this.GetGroupValue(match.Groups, "BEFORE");
      string groupValue2 = this.GetGroupValue(match.Groups, "MAIN_REGULATION");
      string input = this.GetGroupValue(match.Groups, "REGULATION");
      List<ILegalBasisActUnit> recognitionResult1 = null;
      if (Solmeren.Recognition.Shared.Helpers.UnitMarkHelper.IsUnitValueOnlyNumber(input))
        input = Solmeren.Recognition.Shared.Helpers.UnitMarkHelper.GetCorrectRegulationValueFromOtherValue(input, groupValue1);
      else if (groupValue1.IsNotNullOrEmpty())
        recognitionResult1 = this._recognitionController.GetSingleUnits(this.GetCorrectChangedElementUnitMark(groupValue1));
      List<ILegalBasisActUnit> recognitionResult2 = this._recognitionController.GetSingleUnits(this.GetCorrectChangedElementUnitMark(input));
      // A merge happens only when BEFORE resolves to exactly one unit whose type differs from that
      // of the first new unit. This lets, for example, new paragraphs be placed under the article
      // named in BEFORE.
      if (recognitionResult2.IsNotNull() && recognitionResult2.Any<ILegalBasisActUnit>() && recognitionResult1.IsNotNull() && recognitionResult1.Count == 1 && recognitionResult1.First<ILegalBasisActUnit>().Type != recognitionResult2.First<ILegalBasisActUnit>().Type)
        recognitionResult2 = this.GetCorrectRecognitionResultForMergeResults(recognitionResult1, recognitionResult2);
      List<string> unitsFullMarks = Utils.GetUnitsFullMarks(recognitionResult2);
      foreach (string unitMark in unitsFullMarks)
      {
        Match match1 = this.MatchIsMarkUnitFromRange(unitMark);
        if (match1.Success && citationElement.IsNotNull() && citationElement.RecognizedElements.Count > 1)
        {
          List<ChangeRegulationRecognitionModel> collection = this.CreateFromRangeChangeModels(currentElementMark, citationElement, changedElementParentMark, match1);
          regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
        }
        else
        {
          ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
          regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewElement;
          regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
          regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
          if (groupValue2.IsNotNullOrEmpty())
            this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue2);
          this.SetChangedUnitFullMark(regulationRecognitionModel, unitMark);
          this.SetCitation(citationElement, regulationRecognitionModel);
          regulationRecognitionModelList.Add(regulationRecognitionModel);
        }
      }
      // When no full marks could be built but REGULATION has text, one model is still made from
      // the raw text, so the change is not lost.
      if (!unitsFullMarks.Any<string>() && input.IsNotNullOrEmpty())
      {
        ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
        regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewElement;
        regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
        regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
        if (groupValue2.IsNotNullOrEmpty())
          this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue2);
        this.SetChangedUnitFullMark(regulationRecognitionModel, input);
        this.SetCitation(citationElement, regulationRecognitionModel);
        regulationRecognitionModelList.Add(regulationRecognitionModel);
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// Walks down the first-child chain of the single preceding unit. At the first level that has a
    /// direct child of the same type as the first new unit, that level's children are replaced by
    /// all the new units. The preceding unit, now including the new units, is returned. This
    /// changes beforeRecognitionResult. When the preceding unit has no children, or no level
    /// matches, the new units are returned unchanged.
    /// </summary>
    private List<ILegalBasisActUnit> GetCorrectRecognitionResultForMergeResults(
      List<ILegalBasisActUnit> beforeRecognitionResult,
      List<ILegalBasisActUnit> recognitionResult)
    {
      List<ILegalBasisActUnit> recognitionResult1 = new List<ILegalBasisActUnit>();
      ILegalBasisActUnit legalBasisActUnit1 = beforeRecognitionResult.First<ILegalBasisActUnit>();
      ILegalBasisActUnit legalBasisActUnit2 = recognitionResult.First<ILegalBasisActUnit>();
      if (legalBasisActUnit1.Units.Any<ILegalBasisActUnit>())
      {
        bool flag = false;
        for (ILegalBasisActUnit legalBasisActUnit3 = legalBasisActUnit1; !flag && legalBasisActUnit3.IsNotNull(); legalBasisActUnit3 = ((IEnumerable<ILegalBasisActUnit>) legalBasisActUnit3.Units).FirstOrDefault<ILegalBasisActUnit>())
        {
          foreach (ILegalBasisActUnit unit in legalBasisActUnit3.Units.ToList<ILegalBasisActUnit>())
          {
            if (unit.Type == legalBasisActUnit2.Type)
            {
              legalBasisActUnit3.Units.Clear();
              legalBasisActUnit3.Units.AddRange((IEnumerable<ILegalBasisActUnit>) recognitionResult);
              flag = true;
              break;
            }
          }
        }
        if (flag)
          recognitionResult1.Add(legalBasisActUnit1);
      }
      if (recognitionResult1.Any<ILegalBasisActUnit>())
        return recognitionResult1;
      return recognitionResult;
    }

    /// <summary>
    /// The BEFORE group names the unit that gets new wording. If it mentions the opening sentence
    /// (poprzedzające, pierwsze or wstępne), the text is cut at that phrase and the changes become
    /// ChangeIntroduction. Their citation is then narrowed to the cited unit's introduction.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetNewWordingChangeModels(
      Match match,
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      bool flag = false;
      string groupValue = this.GetGroupValue(match.Groups, "BEFORE");
      Match match1 = new Regex("zdanie\\s+(poprzedzające|pierwsze|wstępne)", this.regOptionsWithSingleLine).Match(groupValue);
      if (match1.Success)
      {
        flag = true;
        groupValue = groupValue.Substring(0, match1.Index);
      }
      List<string> unitsFullMarks = Utils.GetUnitsFullMarks(this._recognitionController.GetSingleUnits(this.GetCorrectChangedElementUnitMark(groupValue)));
      foreach (string unitMark in unitsFullMarks)
      {
        Match match2 = this.MatchIsMarkUnitFromRange(unitMark);
        // A range is split into single NewWording models only when the citation holds several
        // elements that can be paired with it.
        if (match2.Success && citationElement.IsNotNull() && citationElement.RecognizedElements.Count > 1)
        {
          List<ChangeRegulationRecognitionModel> collection = this.CreateFromRangeChangeModels(currentElementMark, citationElement, changedElementParentMark, match2, CommonShared.Enumerations.LegalActUnitStatus.NewWording);
          regulationRecognitionModelList.AddRange((IEnumerable<ChangeRegulationRecognitionModel>) collection);
        }
        else
        {
          ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
          regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewWording;
          regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
          if (flag)
            regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.ChangeIntroduction;
          regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
          this.SetChangedUnitFullMark(regulationRecognitionModel, unitMark);
          this.SetCitation(citationElement, regulationRecognitionModel);
          if (flag)
            this.SetCitationForIntroduction(regulationRecognitionModel);
          regulationRecognitionModelList.Add(regulationRecognitionModel);
        }
      }
      // The raw-text fallback always uses NewWording, even when an opening sentence was detected.
      if (!unitsFullMarks.Any<string>() && groupValue.IsNotNullOrEmpty())
      {
        ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
        regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.NewWording;
        regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
        regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
        this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue);
        this.SetCitation(citationElement, regulationRecognitionModel);
        regulationRecognitionModelList.Add(regulationRecognitionModel);
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// Keeps only the introduction of the cited unit and marks it as changed info. Unrecognized citations
    /// and citations without an introduction are left unchanged.
    /// </summary>
    private void SetCitationForIntroduction(ChangeRegulationRecognitionModel model)
    {
      if (!model.NewWording.IsNotNull() || model.NewWording.ElementType == LegalActElementType.Unrecognized || model.NewWording.ElementType == LegalActElementType.ChangedInfo)
        return;
      ElementRecognitionModel recognitionModel = model.NewWording.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.UnitIntroduction)).FirstOrDefault<ElementRecognitionModel>();
      if (!recognitionModel.IsNotNull())
        return;
      recognitionModel.ElementType = LegalActElementType.ChangedInfo;
      model.NewWording = recognitionModel;
    }

    /// <summary>
    /// Resolves the new wording by the model's own ChangedUnitFullMark, so ChangedUnitFullMark must
    /// be set before this call. A missing citation and a citation with no matching unit both leave
    /// NewWording null and set the same message.
    /// </summary>
    private void SetCitation(
      ElementRecognitionModel citationElement,
      ChangeRegulationRecognitionModel model)
    {
      if (citationElement.IsNull())
      {
        model.NotCorrectChangeMessage = "Brak elementu cytowanie.";
      }
      else
      {
        model.NewWording = this.GetCorrectElementFromCitation(citationElement, model.ChangedUnitFullMark);
        if (!model.NewWording.IsNull())
          return;
        model.NotCorrectChangeMessage = "Brak elementu cytowanie.";
      }
    }

    /// <summary>
    /// Makes one model for each unit of a range. Its type and first number come from FIRST_VALUE,
    /// its last number from LAST_VALUE. The citation's children are read in order, and only those
    /// of the same type that have a UnitValue are counted. Output starts at the first number and
    /// stops after the last, both included. For example, "pkt 3" to "5" with cited points 2–6 gives
    /// models for pkt 3, 4 and 5. If the first number is never found, the list is empty.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> CreateFromRangeChangeModels(
      string currentElementMark,
      ElementRecognitionModel citationElement,
      string changedElementParentMark,
      Match isFromRangeMatch,
      LegalActUnitStatus changedUnitStatus = LegalActUnitStatus.NewElement)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      string groupValue1 = this.GetGroupValue(isFromRangeMatch.Groups, "FIRST_VALUE");
      string unitValue1 = groupValue1;
      LegalActElementType elementTypeFromText1 = Solmeren.Recognition.Shared.Helpers.UnitMarkHelper.GetElementTypeFromTextAndCorrectUnitValue(groupValue1, out unitValue1);
      string unitValue2 = this.GetGroupValue(isFromRangeMatch.Groups, "LAST_VALUE").Trim();
      Solmeren.Recognition.Shared.Helpers.UnitMarkHelper.GetElementTypeFromTextAndCorrectUnitValue(unitValue2, out unitValue2);
      bool flag = false;
      foreach (ElementRecognitionModel recognizedElement in citationElement.RecognizedElements)
      {
        LegalActElementType elementType = recognizedElement.ElementType;
        ElementRecognitionModel markElement = recognizedElement.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.UnitValue)).FirstOrDefault<ElementRecognitionModel>();
        if (markElement.IsNotNull() && elementType == elementTypeFromText1)
        {
          if (markElement.OriginalText == unitValue1)
            flag = true;
          if (flag)
          {
            ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
            regulationRecognitionModel.ChangedUnitStatus = changedUnitStatus;
            regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
            // Each model's mark reuses FIRST_VALUE with its last number replaced by the cited
            // child's number, so "pkt 3" becomes "pkt 4" for the second child. The child itself is
            // the new wording.
            string str = new StringBuilder(unitValue1).Append("\\s*").ToString();
            string groupValue2 = groupValue1.ReplaceLastRegex(str, markElement.OriginalText);
            regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
            this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue2);
            regulationRecognitionModel.NewWording = recognizedElement;
            regulationRecognitionModelList.Add(regulationRecognitionModel);
          }
          if (markElement.OriginalText == unitValue2)
            flag = false;
        }
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// Splits a mark at the range separator pattern. FIRST_VALUE keeps the full leading mark, and
    /// LAST_VALUE has only what follows the separator.
    /// </summary>
    private Match MatchIsMarkUnitFromRange(string unitMark)
    {
      return new Regex(new StringBuilder("^(?<FIRST_VALUE>.+?)").Append(RegulationPatterns.pauza).Append("(?<LAST_VALUE>.+?)$").ToString(), this.regOptions).Match(unitMark);
    }

    /// <summary>
    /// BEFORE_2 stands in for an empty BEFORE. AFTER is expanded into the annulled units, each
    /// prefixed by the parent mark and BEFORE. When AFTER gives no marks, a single model for BEFORE
    /// alone is still produced, so "uchyla się ust. 3" style texts with the mark only in BEFORE
    /// still work.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetAnnulChangeModels(
      Match match,
      string currentElementMark,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      string groupValue1 = this.GetGroupValue(match.Groups, "BEFORE");
      string groupValue2 = this.GetGroupValue(match.Groups, "BEFORE_2");
      if (groupValue1.IsNullOrEmpty() && groupValue2.IsNotNullOrEmpty())
        groupValue1 = groupValue2;
      string groupValue3 = this.GetGroupValue(match.Groups, "AFTER");
      List<string> unitsFullMarks = Utils.GetUnitsFullMarks(this._recognitionController.GetSingleUnits(this.GetCorrectChangedElementUnitMark(groupValue3)));
      foreach (string unitMark in unitsFullMarks)
      {
        ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
        regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.Annuled;
        regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
        regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
        if (groupValue1.IsNotNullOrEmpty())
          this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue1);
        if (unitMark.IsNotNullOrEmpty())
          this.SetChangedUnitFullMark(regulationRecognitionModel, unitMark);
        regulationRecognitionModelList.Add(regulationRecognitionModel);
      }
      if (!unitsFullMarks.Any<string>() && groupValue1.IsNotNullOrEmpty())
      {
        ChangeRegulationRecognitionModel regulationRecognitionModel = new ChangeRegulationRecognitionModel();
        regulationRecognitionModel.ChangedUnitStatus = LegalActUnitStatus.Annuled;
        regulationRecognitionModel.ChangingUnitFullMark = currentElementMark;
        regulationRecognitionModel.ChangedUnitFullMark = changedElementParentMark;
        if (groupValue1.IsNotNullOrEmpty())
          this.SetChangedUnitFullMark(regulationRecognitionModel, groupValue1);
        regulationRecognitionModelList.Add(regulationRecognitionModel);
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// Normalizes the value and adds it after the current mark, separated by a space. An empty
    /// result leaves the mark as it was. A mark that ends with the "wprowadzeniedowyliczenia"
    /// marker is turned into a ChangeIntroduction of the unit before it, and the marker is removed.
    /// </summary>
    private void SetChangedUnitFullMark(ChangeRegulationRecognitionModel model, string value)
    {
      string correctChangedElementUnitMark = this.GetCorrectChangedElementUnitMark(value);
      if (correctChangedElementUnitMark.IsNotNullOrEmpty())
      {
        if (model.ChangedUnitFullMark.IsNotNullOrEmpty())
          model.ChangedUnitFullMark = new StringBuilder(model.ChangedUnitFullMark).Append(" ").Append(correctChangedElementUnitMark).ToString();
        else
          model.ChangedUnitFullMark = correctChangedElementUnitMark;
      }
      if (!model.ChangedUnitFullMark.EndsWith("wprowadzeniedowyliczenia"))
        return;
      model.ChangedUnitStatus = LegalActUnitStatus.ChangeIntroduction;
      model.ChangedUnitFullMark = model.ChangedUnitFullMark.Replace("wprowadzeniedowyliczenia", "");
    }

    /// <summary>
    /// Reduces a free-text locator to a compact unit mark such as "zał. 1 § 2 ust. 3". The steps
    /// run in a fixed order, and later ones rely on the text the earlier ones leave behind.
    /// </summary>
    private string GetCorrectChangedElementUnitMark(string value)
    {
      Regex regex;
      // Everything up to and including "w ten sposób, że" is dropped, so only the part after it is
      // normalized.
      Match match = new Regex("w\\s+ten\\s+sposób,?\\s+że", this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
        value = value.Substring(match.Index + match.Length);
      match = new Regex("^\\s*w\\s+", this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
        value = value.Substring(match.Index + match.Length);
      // A named document (regulamin, polityka, statut, procedura) attached to or adopted by a
      // resolution or order is taken as attachment 1. The "§" forms are tried first, so a
      // following paragraph mark survives as "zał. 1 §".
      regex = new Regex("^(?<VALUE>(regulaminie|polityce|statucie|procedurze).+?(stanowiąc(ym|ej)\\s+załącznik\\s+)?(do\\s+)?(uchwały|zarządzenia).+?)§", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "zał. 1 §");
      regex = new Regex("^(?<VALUE>(regulaminie|polityce|statucie|procedurze).+?(stanowiąc(ym|ej)\\s+załącznik\\s+)?(do\\s+)?(uchwały|zarządzenia).+?)$", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "zał. 1");
      regex = new Regex("^(?<VALUE>(regulaminie|polityce|statucie|procedurze).+?wprowadzon(ym|ej)\\s+(uchwałą|zarządzeniem).+?)§", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "zał. 1 §");
      regex = new Regex("^(?<VALUE>(regulaminie|polityce|statucie|procedurze).+?wprowadzon(ym|ej)\\s+(uchwałą|zarządzeniem).+?)$", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "zał. 1");
      regex = new Regex("^.+?stanowiąc(ych|ej|y|a)\\s+załącznik$", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "zał. 1");
      // A reference to the enclosing act just before "§" is removed, leaving "§" and what follows.
      // Any act reference still left is then cut off together with everything after it.
      regex = new Regex("(do\\s+)?(uchwały|zarządzenia|ustawy|regulaminu|załacznika).+?§", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, "§");
      match = new Regex("(do\\s+)?(uchwały|zarządzenia|ustawy|regulaminu|załacznika)", this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
        value = value.Substring(0, match.Index);
      // Removes one trailing punctuation mark and then a trailing relative pronoun (który, która,
      // które), which open the quoted description in running text.
      match = new Regex("[\\.,;:\\)]\\s*$", this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
        value = value.Substring(0, match.Index);
      match = new Regex(",?\\s*któr[yea]\\s*$", this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
        value = value.Substring(0, match.Index);
      // Each standalone " w " joining unit references becomes a single space.
      regex = new Regex("\\s+w\\s+", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
        value = regex.Replace(value, " ");
      // Only the first dot that is directly followed by a digit gets a space, so "ust.2" becomes
      // "ust. 2".
      match = new Regex("\\.[0-9]", this.regOptions).Match(value);
      if (match.Success)
        value = value.Insert(match.Index + 1, " ");
      // "załączniku nr 2" becomes "zał. nr 2" and then "zał. 2". The leading space is kept by
      // the replacement. Quoted or "pt." titles after the word are cut off. Without "nr", every
      // "zał." gets the number 1, so a bare "załącznik" becomes "zał. 1".
      regex = new Regex("(\\s|^\\s*)załącznik(u|a)?", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " zał.");
        match = new Regex("(pt\\.|\"|„|,,).+?$", this.regOptionsWithSingleLine).Match(value);
        if (match.Success)
          value = value.Substring(0, match.Index);
        regex = new Regex("zał\\.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, "zał. ");
        else
          value = value.Replace("zał.", "zał. 1");
      }
      // Chapter, division, section, part and book words are shortened the same way as attachments.
      // The "nr" after them is dropped, and a roman number after the abbreviation is turned into
      // arabic.
      regex = new Regex("(\\s|^\\s*)rozdzia(ł|le)", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " roz.");
        regex = new Regex("roz.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, " roz. ");
        value = this.ReplaceRomanNumber(value, "roz\\.");
      }
      regex = new Regex("(\\s|^\\s*)oddzia(ł|le)", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " oddz.");
        regex = new Regex("oddz.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, " oddz. ");
        value = this.ReplaceRomanNumber(value, "oddz\\.");
      }
      regex = new Regex("(\\s|^\\s*)dzia(ł|le)", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " dz.");
        regex = new Regex("dz.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, " dz. ");
        value = this.ReplaceRomanNumber(value, "dz\\.");
      }
      regex = new Regex("(\\s|^\\s*)częś(ć|ci)", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " cz.");
        regex = new Regex("cz.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, " cz. ");
        value = this.ReplaceRomanNumber(value, "cz\\.");
      }
      regex = new Regex("(\\s|^\\s*)księ(ga|dze)", this.regOptionsWithSingleLine);
      match = regex.Match(value);
      if (match.Success)
      {
        value = regex.Replace(value, " ks.");
        regex = new Regex("ks.\\s*nr\\.?\\s*", this.regOptionsWithSingleLine);
        match = regex.Match(value);
        if (match.Success)
          value = regex.Replace(value, " ks. ");
        value = this.ReplaceRomanNumber(value, "ks\\.");
      }
      // Non-breaking spaces become normal spaces. Then one pass collapses double spaces, which
      // those replacements can create, and the result is trimmed.
      value = value.Replace("\u00A0", " ");
      value = value.Replace("  ", " ");
      return value.Trim();
    }

    /// <summary>
    /// Finds the first roman-number letters after the given mark pattern and replaces that group in
    /// place with the RomanToArabicString result. A result of "0" leaves the text unchanged.
    /// Removing and inserting at the same index keeps the rest of the string as it was.
    /// </summary>
    private string ReplaceRomanNumber(string value, string unitMarkPattern)
    {
      Match match = new Regex(new StringBuilder(unitMarkPattern).Append("\\s*(?<NR>[ivcmdx]+)(\\s*|$)").ToString(), this.regOptionsWithSingleLine).Match(value);
      if (match.Success)
      {
        string groupValue = this.GetGroupValue(match.Groups, "NR");
        string str = groupValue.RomanToArabicString();
        if (str != "0")
          value = value.Remove(match.Groups["NR"].Index, match.Groups["NR"].Length).Insert(match.Groups["NR"].Index, str);
      }
      return value;
    }

    /// <summary>
    /// A citation with exactly one element returns that element, whatever mark is given. With
    /// several elements, the mark is turned into an element type and a number. The first child of
    /// that type whose UnitValue text equals the number is returned. Empty citations, several
    /// elements without a mark, or no matching child return null.
    /// </summary>
    private ElementRecognitionModel GetCorrectElementFromCitation(
      ElementRecognitionModel citationElement,
      string unitFullMark = "")
    {
      if (citationElement.RecognizedElements.Any<ElementRecognitionModel>())
      {
        if (citationElement.RecognizedElements.Count == 1)
          return citationElement.RecognizedElements.First<ElementRecognitionModel>();
        if (unitFullMark.IsNotNullOrEmpty())
        {
          string unitValue = string.Empty;
          LegalActElementType elementTypeFromText = Solmeren.Recognition.Shared.Helpers.UnitMarkHelper.GetElementTypeFromTextAndCorrectUnitValue(unitFullMark, out unitValue);
          foreach (ElementRecognitionModel recognizedElement in citationElement.RecognizedElements)
          {
            if (recognizedElement.ElementType == elementTypeFromText)
            {
              ElementRecognitionModel recognitionModel = recognizedElement.RecognizedElements.Where<ElementRecognitionModel>((Func<ElementRecognitionModel, bool>) (x => x.ElementType == LegalActElementType.UnitValue)).FirstOrDefault<ElementRecognitionModel>();
              if (recognitionModel.IsNotNull() && recognitionModel.OriginalText == unitValue)
                return recognizedElement;
            }
          }
        }
      }
      return null;
    }

    /// <summary>
    /// The SINGLE group means one attachment is replaced as a whole. Otherwise the lists of
    /// replaced and replacing numbers are paired by position. A replaced number that has no partner
    /// gets only "zał." as its replacing mark. Without both lists, one model is built from whatever
    /// the match captured.
    /// </summary>
    private List<ChangeRegulationRecognitionModel> GetWholeAttachmentChangeModels(
      Match match,
      string currentElementMark,
      string changedElementParentMark)
    {
      List<ChangeRegulationRecognitionModel> regulationRecognitionModelList = new List<ChangeRegulationRecognitionModel>();
      Group group = this.GetGroup(match.Groups, "SINGLE");
      if (group.IsNotNull() && group.Success)
      {
        ChangeRegulationRecognitionModel attachmentChangeModel = this.GetWholeAttachmentChangeModel(match, currentElementMark, CommonShared.Enumerations.LegalActUnitStatus.NewWording, changedElementParentMark);
        regulationRecognitionModelList.Add(attachmentChangeModel);
      }
      else
      {
        string groupValue1 = this.GetGroupValue(match.Groups, "REPLACED_ATTACHMENT_NR");
        string groupValue2 = this.GetGroupValue(match.Groups, "REPLACING_ATTACHMENT_NR");
        if (groupValue1.IsNotNullOrEmpty() && groupValue2.IsNotNullOrEmpty())
        {
          List<string> stringList1 = this.SplitNumbers(groupValue1);
          List<string> stringList2 = this.SplitNumbers(groupValue2);
          for (int index = 0; index < stringList1.Count; ++index)
          {
            ChangeRegulationRecognitionModel model = new ChangeRegulationRecognitionModel();
            model.IsReplaceAttachment = true;
            model.ChangedUnitStatus = CommonShared.Enumerations.LegalActUnitStatus.NewWording;
            model.ChangingUnitFullMark = currentElementMark;
            string replacingNumber = string.Empty;
            if (stringList2.Count > index)
              replacingNumber = stringList2[index];
            this.SetAttachmentChangeModelNumbers(model, stringList1[index], replacingNumber, changedElementParentMark);
            regulationRecognitionModelList.Add(model);
          }
        }
        else
        {
          ChangeRegulationRecognitionModel attachmentChangeModel = this.GetWholeAttachmentChangeModel(match, currentElementMark, CommonShared.Enumerations.LegalActUnitStatus.NewWording, changedElementParentMark);
          regulationRecognitionModelList.Add(attachmentChangeModel);
        }
      }
      return regulationRecognitionModelList;
    }

    /// <summary>
    /// Splits a number list at commas and at the word " i ". For example, "1, 2 i 3" gives "1", "
    /// 2" and "3". Items can keep surrounding spaces, which SetAttachmentChangeModelNumbers trims.
    /// An empty input gives an empty list. A " i " at the very last character is not treated as a
    /// separator.
    /// </summary>
    private List<string> SplitNumbers(string number)
    {
      List<string> stringList = new List<string>();
      int length = number.Length;
      string str = string.Empty;
      bool flag = false;
      for (int index = 0; index < length; ++index)
      {
        char ch = number[index];
        if (ch == ',')
          flag = true;
        else
          str += ch.ToString();
        if (Regex.IsMatch(str, "\\si\\s$", RegexOptions.IgnoreCase) && index < length - 1)
        {
          flag = true;
          str = Regex.Replace(str, "\\si\\s$", "", RegexOptions.IgnoreCase);
        }
        if (flag || index == length - 1 && str.IsNotNullOrEmpty() && str.IsNotNullOrWhiteSpace())
        {
          flag = false;
          stringList.Add(str);
          str = string.Empty;
        }
      }
      return stringList;
    }

    private ChangeRegulationRecognitionModel GetWholeAttachmentChangeModel(
      Match match,
      string currentElementMark,
      CommonShared.Enumerations.LegalActUnitStatus status,
      string changedElementParentMark)
    {
      ChangeRegulationRecognitionModel attachmentChangeModel = new ChangeRegulationRecognitionModel();
      attachmentChangeModel.IsReplaceAttachment = true;
      attachmentChangeModel.ChangedUnitStatus = status;
      attachmentChangeModel.ChangingUnitFullMark = currentElementMark;
      string groupValue1 = this.GetGroupValue(match.Groups, "REPLACED_ATTACHMENT_NR");
      string groupValue2 = this.GetGroupValue(match.Groups, "REPLACING_ATTACHMENT_NR");
      this.SetAttachmentChangeModelNumbers(attachmentChangeModel, groupValue1, groupValue2, changedElementParentMark);
      return attachmentChangeModel;
    }

    /// <summary>
    /// Builds the changed mark as the parent mark, then "zał.", then the trimmed replaced number.
    /// For example, an empty parent with "2" and "3" gives "zał. 2", and the changing attachment
    /// mark becomes "zał. 3". Annulled attachments get no changing attachment mark, because nothing
    /// replaces them.
    /// </summary>
    private void SetAttachmentChangeModelNumbers(
      ChangeRegulationRecognitionModel model,
      string replacedNumber,
      string replacingNumber,
      string changedElementParentMark)
    {
      if (changedElementParentMark.IsNotNullOrEmpty())
        this.SetChangedUnitFullMark(model, changedElementParentMark);
      if (model.ChangedUnitFullMark.IsNullOrEmpty())
        model.ChangedUnitFullMark = "zał.";
      else
        model.ChangedUnitFullMark = new StringBuilder(model.ChangedUnitFullMark).Append(" zał.").ToString();
      if (replacedNumber.IsNotNullOrEmpty())
        model.ChangedUnitFullMark = new StringBuilder(model.ChangedUnitFullMark).Append(" ").Append(replacedNumber.Trim()).ToString();
      if (model.ChangedUnitStatus == CommonShared.Enumerations.LegalActUnitStatus.Annuled)
        return;
      model.ChangingByAttachmentUnitMark = "zał.";
      if (!replacingNumber.IsNotNullOrEmpty())
        return;
      model.ChangingByAttachmentUnitMark = new StringBuilder(model.ChangingByAttachmentUnitMark).Append(" ").Append(replacingNumber.Trim()).ToString();
    }

    private Match GetMachIsReplaceCharAndAddNewElement(string text)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.ReplaceCharAndAddNewElementRegulationChangePattern, this.regOptionsWithSingleLine).Match(text);
    }

    private Match GetMachIsNewElement(string text)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AddNewElementRegulationChangePattern, this.regOptionsWithSingleLine).Match(text);
    }

    private Match GetMatchIsTitleNewWording(string text)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AmendmentRegulationTitleNewWordingPattern, this.regOptionsWithSingleLine).Match(text);
    }

    /// <summary>
    /// The second repeal pattern is tried only when the first fails. Its match is returned even if
    /// it also failed, so callers must check Success.
    /// </summary>
    private Match GetMachIsAnnuled(string text)
    {
      Match match = new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.RepealRegulationPattern, this.regOptionsWithSingleLine).Match(text);
      if (match.Success)
        return match;
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.RepealRegulation2Pattern, this.regOptionsWithSingleLine).Match(text);
    }

    private Match GetMachIsNewWording(string text)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AmendmentRegulationNewWordingPattern, this.regOptionsWithSingleLine).Match(text);
    }

    /// <summary>
    /// The single whole-attachment pattern is tried before the multiple form. Only the single form
    /// can fill the SINGLE group that GetWholeAttachmentChangeModels tests.
    /// </summary>
    private Match GetMatchIsAttachmentChange(string text)
    {
      Match match = new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.IsChangeWholeAttachmentPattern, this.regOptionsWithSingleLine).Match(text);
      if (match.Success)
        return match;
      Match attachmentChangeMultiplePattern = new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.IsChangeWholeAttachmentMultiplePattern, this.regOptionsWithSingleLine).Match(text);
      return attachmentChangeMultiplePattern;
    }

    private Match GetMatchIsAttachmentNewElementChange(string text)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AttachmentAmendmentNewElementRegulationPattern, this.regOptionsWithSingleLine).Match(text);
    }

    private Match GetMatchIsAttachmentAnnuledChange(string text)
    {
      Match match = new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AttachmentAmendmentAnulledRegulationPattern, this.regOptionsWithSingleLine).Match(text);
      if (match.Success)
        return match;
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.AttachmentAmendmentAnulled2RegulationPattern, this.regOptionsWithSingleLine).Match(text);
    }

    /// <summary>
    /// The text is first narrowed to the amendment-pattern match, so act references outside the
    /// amending phrase are ignored. Of the act-reference patterns, the successful match that starts
    /// earliest wins. Ties go to the pattern tried first, because the comparison is strict. The
    /// numberless locative form also wins if it captured a DATE and the current best did not. When
    /// nothing matches, the result is null.
    /// </summary>
    private LegalActTitleRecognitionModel GetChangedLegalActModel(string simpleElementValue)
    {
      Match amendmentMatch = new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.IsAmendmentRegulationPattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (amendmentMatch.Success)
        simpleElementValue = amendmentMatch.Value;
      Match match2 = new Regex(BasePatterns.FullLegalActInfoWithLocativeTypePattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      Match bestMatch = match2;
      match2 = new Regex(BasePatterns.FullLegalActInfoWithLocativeTypeWithoutNumberPattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match2.Success && (!bestMatch.Success || match2.Index < bestMatch.Index || this.GetGroupValue(match2.Groups, "DATE").IsNotNullOrEmpty() && this.GetGroupValue(bestMatch.Groups, "DATE").IsNullOrEmpty()))
        bestMatch = match2;
      Match match4 = new Regex(BasePatterns.FullLegalActInfoWithOptionalTypeWithLocativeOneCharNumberPattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match4.Success && (!bestMatch.Success || match4.Index < bestMatch.Index))
        bestMatch = match4;
      Match match5 = new Regex(BasePatterns.FullLegalActInfoWithOptionalTypeWithLocativePattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match5.Success && (!bestMatch.Success || match5.Index < bestMatch.Index))
        bestMatch = match5;
      Match match6 = new Regex(BasePatterns.FullLegalActInfoAdoptedByResolutionPattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match6.Success && (!bestMatch.Success || match6.Index < bestMatch.Index))
        bestMatch = match6;
      Match match7 = new Regex(BasePatterns.FullLawInfo, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match7.Success && (!bestMatch.Success || match7.Index < bestMatch.Index))
        bestMatch = match7;
      Match match8 = new Regex(BasePatterns.FullLegalActInfoWithGenitiveTypePattern, this.regOptionsWithSingleLine).Match(simpleElementValue);
      if (match8.Success && (!bestMatch.Success || match8.Index < bestMatch.Index))
        bestMatch = match8;
      if (bestMatch.Success)
      {
        List<LegalActTitleRecognitionModel> legalActs;
        // The act type given is always rozporzadzenie. The list of legal acts that the title
        // service returns is discarded.
        return this._legalActRecognitionService.GetLegalActRecognitionModel(bestMatch, LegalActType.rozporzadzenie, out legalActs);
      }
      return null;
    }

    /// <summary>
    /// Tests the first child element that is not inline markup. It is accepted if it matches either
    /// the full amendment pattern or the narrower child changing-regulation pattern. An element
    /// without such a child is not an amendment.
    /// </summary>
    private bool CheckElementFirstChildIsAmendment(XElement element)
    {
      XElement firstNotTextNode = this.GetFirstNotTextNode(element);
      if (firstNotTextNode.IsNotNull())
      {
        string elementTextWithoutChildElements = this.GetElementTextWithoutChildElements(firstNotTextNode);
        bool flag = this.IsAmendmentRegulation(elementTextWithoutChildElements);
        if (!flag)
          flag = this.IsChangingRegulation(elementTextWithoutChildElements);
        return flag;
      }
      return false;
    }

    private bool IsChangingRegulation(string value)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.ChildAmendmentRegulationPattern, this.regOptions).IsMatch(value);
    }

    /// <summary>
    /// Skips inline markup and footnote elements, so the first structural child is returned, or
    /// null when there is none.
    /// </summary>
    private XElement GetFirstNotTextNode(XElement element)
    {
      return element.Elements().Where<XElement>((Func<XElement, bool>) (x => x.Name.LocalName != "fragment" && x.Name.LocalName != "link" && x.Name.LocalName != "podkreslenie" && x.Name.LocalName != "kursywa" && x.Name.LocalName != "wytluszczenie" && x.Name.LocalName != "nbsp" && x.Name.LocalName != "przypis")).FirstOrDefault<XElement>();
    }

    public bool IsAmendmentRegulation(string value)
    {
      return new Regex(Solmeren.Recognition.Shared.Patterns.AmendmentPatterns.IsAmendmentRegulationPattern, this.regOptionsWithSingleLine).IsMatch(value);
    }

    /// <summary>
    /// Works on a deep copy, so the caller's element is never changed. Each footnote, at any depth,
    /// is replaced by a single space, so text around it does not run together. Only the element's
    /// own text nodes are kept, along with the text of inline formatting children, collected
    /// recursively. nbsp elements become spaces. Any other child element is left out entirely.
    /// </summary>
    public string GetElementTextWithoutChildElements(XElement element)
    {
      XElement elementCopy = new XElement(element);
      XElement textElement = new XElement(elementCopy.Name);
      IEnumerable<XElement> source = elementCopy.Descendants().Where<XElement>((Func<XElement, bool>) (x => x.Name.LocalName == "przypis"));
      foreach (XElement footnote in source)
        footnote.AddAfterSelf(" ");
      source.Remove<XElement>();
      foreach (XNode xnode in elementCopy.Nodes())
      {
        if (xnode.NodeType == XmlNodeType.Text)
        {
          XText xtext = (XText) xnode;
          textElement.Add(xtext.Value);
        }
        else if (xnode.NodeType == XmlNodeType.Element)
        {
          XElement childElement = (XElement) xnode;
          if (childElement.Name.LocalName == "fragment" || childElement.Name.LocalName == "link" || childElement.Name.LocalName == "podkreslenie" || childElement.Name.LocalName == "kursywa" || childElement.Name.LocalName == "wytluszczenie")
            textElement.Add(this.GetElementTextWithoutChildElements(childElement));
          else if (childElement.Name.LocalName == "nbsp")
            textElement.Add(" ");
        }
      }
      return textElement.Value;
    }
  }
}
