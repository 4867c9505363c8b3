/*
 * Gives subclasses GetValue. It removes all whitespace, then removes quotation marks, closing
 * parentheses, backslashes and straight quotes, so „12a)” becomes 12a.
 */
using System;
using System.Text.RegularExpressions;

namespace Solmeren.Common.DocumentsRepository.Recognition.LegalBasis
{
    public abstract class LegalBasisBase
    {
        protected string GetValue(string text)
        {
            Regex reg = new Regex("\\s*");
            text = reg.Replace(text, "");

            reg = new Regex("[\\„\\”\\„\\”\\\\)\"]*"); //[„”]*
            text = reg.Replace(text, "");
            return text;
        }
    }
}
