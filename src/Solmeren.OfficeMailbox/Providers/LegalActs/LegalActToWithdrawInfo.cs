/*
 * Legal act described only by metadata the caller supplies. Its main file exists by name only, and
 * its file names are used unchanged.
 */
using CommonShared.Extensions;
using System;
using System.Globalization;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class LegalActToWithdrawInfo : BaseLegalActInfo
    {

        public LegalActToWithdrawInfo()
        {
        }

        /// <summary>
        /// Also sets Id from the argument. A null legislative body leaves both names empty.
        /// </summary>
        public void SetMark(string id, LegalActType type, LegislativeBody legislativeBody, DateTime date, string number, string title)
        {

            IsSigned = true;
            Date = date;
            if (legislativeBody != null)
            {
                LegislativeBodyGenetive = legislativeBody.NameInGenetive;
                LegislativeBodyNominative = legislativeBody.NameInNominative;
            }
            else
            {
                LegislativeBodyGenetive = string.Empty;
                LegislativeBodyNominative = string.Empty;
            }
            Number = number;
            Title = title;
            Type = type;
            Id = id;

            // The genitive month name comes from the current culture. One pass of Replace
            // collapses doubled spaces left by empty parts; for example, "D 5  z dnia" becomes "D
            // 5 z dnia".
            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[Date.Month - 1];
            DisplayName = string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}", Type.GetDescription(), Number, LegislativeBodyGenetive, Date.Day, month, Date.Year, Title).Replace("  ", " ").Trim();
        }

        public void SetMainFile(string fileName)
        {
            MainFile = new LegalActFileToWithdrawInfo(fileName, string.Empty, 0L);
        }

        /// <summary>
        /// Returns the stored name, bypassing the base prefix and numbering.
        /// </summary>
        public override string GetFileName(Interfaces.ILegalActFileInfo fileInfo)
        {
            return fileInfo.FileName;
        }
    }
}
