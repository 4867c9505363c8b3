/*
 * Walks an XElement tree depth-first and gathers XmlError records from four checks applied to
 * every element: structure, numbering, end punctuation and repeated spaces. Each check yields at
 * most one error and runs in its own try/catch, so an exception drops only that check's result for
 * that element while the walk continues. An element's errors come before its children's, so the
 * list follows document order. Utils and UnitNumbering decide which elements each check applies to
 * and which numbers may follow which, and the class keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.XmlParser.Xml;

namespace Solmeren.XmlParser.Parser
{
    public static class XmlParser
    {

        /// <summary>
        /// Returns the errors of xml and of all its descendants; an empty list means no check fired
        /// anywhere in the tree.
        /// </summary>
        public static List<XmlError> GetErrorsOfXml(XElement xml)
        {
            List<XmlError> errors = new List<XmlError>();

            errors = GetErrorsOfElement(xml);

            return errors;
        }

        private static List<XmlError> GetErrorsOfElement(XElement el)
        {
            List<XmlError> errors = new List<XmlError>();
            XmlError error = null;

            bool useNumberingPunctuation = false;


            try
            {
                // A check that throws, for example on a null number or a non-integer akapit_nr, is
                // absorbed by the empty catch; error is then not reassigned, and the Add in the
                // same try is skipped, so no earlier result is added twice.
                error = GetStructureError(el);

                if (error != null)
                {
                    errors.Add(error);
                }
            }
            catch
            {

            }

            if (!useNumberingPunctuation)
            {

                try
                {
                    error = GetNumberingError(el);

                    if (error != null)
                    {
                        errors.Add(error);
                    }
                }
                catch
                {

                }

                try
                {
                    error = GetPunctuationError(el);

                    if (error != null)
                    {
                        errors.Add(error);
                    }
                }
                catch
                {

                }
            }

            try
            {
                error = GetMultispacesError(el);

                if (error != null)
                {
                    errors.Add(error);
                }
            }
            catch
            {

            }

            foreach (XElement ch in el.Elements())
            {
                // Concat plus ToList builds a new list per child, so the errors already gathered
                // keep their positions and the child's whole subtree follows them.
                errors = errors.Concat(GetErrorsOfElement(ch)).ToList();
            }

            return errors;
        }

        /// <summary>
        /// Returns at most one error: when the wrong-child rule for enumeration units fires, the
        /// paragraf/artykul rule below is not evaluated.
        /// </summary>
        private static XmlError GetStructureError(XElement el)
        {
            if (Utils.IsEnumerationUnit(el))
            {
                // Direct children whose local name Utils lists as incorrect for this unit; the
                // error points at the first such child and carries Utils' correct unit name as the
                // expected value.
                IEnumerable<XElement> unitsOk = el.Elements().Where(q => Utils.GetIncorrectEnumarationUnits(el.Name.LocalName).Contains(q.Name.LocalName));

                if (unitsOk.Count() > 0)
                {
                    return new XmlError(ErrorType.structure, Utils.GetCorrectEnumarationUnit(el.Name.LocalName), unitsOk.First());
                }
            }

            if (el.Name.LocalName == XmlElementNames.PARAGRAF || el.Name.LocalName == XmlElementNames.ARTYKUL)
            {
                IEnumerable<XElement> unitsOk = el.Elements().Where(q => q.Name.LocalName == XmlElementNames.USTEP);

                if (unitsOk.Count() > 0)
                {
                    // Only the first ustep child is compared: if Utils returns, say, 4 for the
                    // parent and 5 for that ustep, a structure_ParUstep error with an empty
                    // expected value is raised on the ustep, and later ustep children are never
                    // compared.
                    int parNrUstep = Utils.GetParagraphNumberOfElement(unitsOk.First());
                    int parNrP = Utils.GetParagraphNumberOfElement(el);

                    if (parNrUstep != parNrP)
                    {
                        return new XmlError(ErrorType.structure_ParUstep, "", unitsOk.First());
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Compares el's number with the values UnitNumbering allows after its same-named
        /// predecessor; with no predecessor the opening value of the sequence is expected, and
        /// FirstNumberingElement marks that case.
        /// </summary>
        private static XmlError GetNumberingError(XElement el)
        {
            if (Utils.IsNumberingUnit(el))
            {
                // A null number throws at the Contains or Trim below, and the caller's catch drops
                // the check.
                string number = Utils.GetNumberOfElement(el);

                if (el.Name.LocalName == "zalacznik")
                {
                    if (number.Contains("."))
                    {
                        return null;
                    }
                }

                // Every dot and closing parenthesis is removed, not only trailing ones: "3."
                // becomes "3" and "b)" becomes "b", so the comparison ignores the separator style.
                number = number.Trim().Replace(".", "");
                number = number.Trim().Replace(")", "");

                UnitNumbering.NumberingTypes type = Utils.GetNumberingType(el);

                XElement previousNode = null;

                // ustep, punkt, litera and zalacznik look only at the nearest preceding sibling of
                // the same name; any other numbering unit may take its predecessor from an earlier
                // paragraph through GetFirstNodeBeforeOfName.
                if (el.Name.LocalName == XmlElementNames.USTEP || el.Name.LocalName == XmlElementNames.PUNKT || el.Name.LocalName == XmlElementNames.LITERA || el.Name.LocalName == XmlElementNames.ZALACZNIK)
                {
                    previousNode = el.ElementsBeforeSelf(Utils.N(el.Name.LocalName)).LastOrDefault();
                }
                else
                {
                    previousNode = GetFirstNodeBeforeOfName(el, el.Name.LocalName);
                }

                if (previousNode == null)
                {
                    // An empty previous number asks UnitNumbering for the opening value of this
                    // numbering type; only its first candidate is used.
                    string val = UnitNumbering.GetNextValues("", type)[0];

                    bool add = true;

                    if (number != val)
                    {
                        if (el.Name.LocalName == XmlElementNames.ZALACZNIK)
                        {
                            // A zalacznik with no earlier and no later zalacznik sibling, that is
                            // the only one, may stay unnumbered: an empty number is then accepted
                            // instead of being reported.
                            if (el.ElementsAfterSelf(Utils.N(XmlElementNames.ZALACZNIK)).Count() == 0)
                            {
                                if (string.IsNullOrEmpty(number))
                                {
                                    add = false;
                                }
                            }
                        }

                        if (add)
                        {
                            return new XmlError(ErrorType.numbering, val, el) { FirstNumberingElement = true };
                        }
                    }
                }
                else
                {
                    if (el.Name.LocalName == XmlElementNames.ZALACZNIK)
                    {
                        string numberOfPnrevious = Utils.GetNumberOfElement(previousNode);

                        if (numberOfPnrevious != null)
                        {
                            // If the previous zalacznik's number has a dot, this one is not
                            // checked; a null previous number falls through to the comparison.
                            if (numberOfPnrevious.Contains("."))
                            {
                                return null;
                            }
                        }
                    }

                    // The predecessor's number is passed as Utils returns it, without the dot and
                    // parenthesis stripping applied to el's own number.
                    List<string> values = UnitNumbering.GetNextValues(Utils.GetNumberOfElement(previousNode), type);
                    foreach (string val in values)
                    {
                        if (number == val)
                        {
                            return null;
                        }
                    }

                    // No candidate matched, so the first one is suggested: if the predecessor is
                    // "2" and the list starts with "3", a unit numbered "5" gets "3" as its
                    // expected value; an empty list makes values[0] throw into the caller's catch.
                    return new XmlError(ErrorType.numbering, values[0], el);
                }
            }

            return null;
        }

        /// <summary>
        /// Removes every cytowanie element from a copy of the given root, so quoted units are
        /// excluded from this lookup while the checked document keeps them.
        /// </summary>
        private static IEnumerable<XElement> GetAllDescendatsOfName(XElement parent, string name, int maxParNr)
        {
            XElement rootPar = new XElement(parent);
            List<XElement> ds = rootPar.Descendants().ToList();
            // The ToList snapshot lets elements be removed while looping, and going backwards
            // removes a nested cytowanie before the one around it.
            for (int i = ds.Count-1; i >= 0; i--)
            {
                if (ds[i].Name.LocalName == "cytowanie")
                {
                    ds[i].Remove();
                }
            }
            
            // The query is lazy, so each Count or LastOrDefault re-runs it over the copy; elements
            // without akapit_nr are skipped, a non-integer value throws from Convert.ToInt32
            // during enumeration, and results are nodes of the copy, not of the checked tree.
            return rootPar.Descendants(Utils.N(name)).Where(q => q.Attribute(XmlElementNames.NR_AKAPITU) != null && Convert.ToInt32(q.Attribute(XmlElementNames.NR_AKAPITU).Value) <= maxParNr);
        }  
        
        /// <summary>
        /// Climbs parents until it reaches the tree's root or a zalacznik or zalacznik_bin element,
        /// which is returned itself, so an element inside an attachment searches only that
        /// attachment.
        /// </summary>
        private static XElement GetRootOfParagraphs(XElement el)
        {
                if (el.Parent== null || el.Name.LocalName == "zalacznik" || el.Name.LocalName == "zalacznik_bin")
                {
                    return el;
                }
                else
                {
                    return GetRootOfParagraphs(el.Parent);
                }
        }
        
        /// <summary>
        /// Returns the nearest preceding sibling with the given name; failing that, the last
        /// same-named element in document order under the same root and outside cytowanie whose
        /// akapit_nr is below el's paragraph number: if Utils returns 12 for el, the last one with
        /// akapit_nr 11 or lower.
        /// </summary>
        private static XElement GetFirstNodeBeforeOfName(XElement el, string name)
        {
            XElement r = null;

            r = el.ElementsBeforeSelf(Utils.N(name)).LastOrDefault();
            if (r == null)
            {
                XElement root = GetRootOfParagraphs(el);
                int pnr = Utils.GetParagraphNumberOfElement(el);


                // A paragraph number of 0 or less skips the wider search, so el is treated as the
                // first unit of its kind.
                if (pnr > 0)
                {
                    IEnumerable<XElement> ds = GetAllDescendatsOfName(root, name, pnr -1);

                    if (ds.Count() >0)
                    {
                        return ds.LastOrDefault();
                    }
                }
            }
            return r;
        }

        /// <summary>
        /// Checks that a unit's text ends with the character Utils requires; units whose first
        /// child is a tabela, and units for which Utils gives no required character, are skipped.
        /// </summary>
        private static XmlError GetPunctuationError(XElement el)
        {
            if (Utils.IsEndCharUnit(el))
            {
                if (el.HasElements)
                {
                    if (el.Elements().First().Name.LocalName == "tabela")
                    {
                        return null;
                    }
                }

                string text = Utils.GetTextOfElement(el);
                string correctChar = Utils.GetCorrectEndCharOfUnit(el);

                if (correctChar == null)
                {
                    return null;
                }

                // TrimEnd with an empty array strips trailing white space; empty text makes Last
                // throw, which the caller's catch absorbs.
                string endChar = text.TrimEnd(new char[] { }).ToCharArray().Last().ToString();

                List<string> endChars = new List<string> { ".", ",", ";", ":" };

                // Any last character other than these four counts as no end mark, so an expected
                // value of "" means the text must not end with any of them: "a;" with "." expected
                // is reported, "abc" with "" expected is not.
                if (!endChars.Contains(endChar))
                {
                    endChar = "";
                }

                if (endChar != correctChar)
                {
                    return new XmlError(ErrorType.punctuation, correctChar, el);
                }
            }

            return null;
        }



        /// <summary>
        /// Formatting made with repeated spaces between words or soft line breaks (nl) in a unit's own
        /// text; the indentation of the XML around child elements does not count.
        /// </summary>
        private static XmlError GetMultispacesError(XElement el)
        {
            if (Utils.IsMultispacesErrorUnit(el))
            {
                string text = Utils.GetTextOfElement(el);
                // The pattern needs two or more plain spaces between non-space characters: "a  b"
                // matches, while spaces at either end or a tab inside the run do not; any
                // vertical-tab character flags the unit on its own.
                if (System.Text.RegularExpressions.Regex.IsMatch(text, @"\S {2,}\S") || text.Contains("\v"))
                {
                    return new XmlError(ErrorType.multiSpaces, "", el);
                }
            }

            return null;
        }


    }
}
