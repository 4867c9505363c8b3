/*
 * Legal act whose metadata the caller supplies rather than reading it from a file. It has an
 * optional custom file-name prefix and a file list whose order decides which file is the main one.
 * Both SetMark overloads mark the act as signed and build the same display name. Neither changes
 * Id, which keeps the GUID from the base constructor.
 */
using CommonShared.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Helpers;
using CommonShared.Enumerations;

namespace Solmeren.OfficeMailbox.Providers.LegalActs
{
    public class NonLapxLegalActInfo : BaseLegalActInfo
    {
        public string CustomFileNamePrefix { get; set; }

        public NonLapxLegalActInfo()
        {
        }

        public NonLapxLegalActInfo(LegalActType type)
        {
            Type = type;
        }

        public void SetMark(LegalActType type, LegislativeBody legislativeBody, DateTime date, string number, string title)
        {
            IsSigned = true;
            Date = date;
            // IsNotNull guards against a null body, leaving both names empty.
            LegislativeBodyGenetive = legislativeBody.IsNotNull() ? legislativeBody.NameInGenetive : string.Empty;
            LegislativeBodyNominative = legislativeBody.IsNotNull() ? legislativeBody.NameInNominative : string.Empty;

            Number = number;
            Title = title;
            Type = type;

            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[Date.Month - 1];
            DisplayName = string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}", Type.GetDescription(), Number, LegislativeBodyGenetive, Date.Day, month, Date.Year, Title).Replace("  ", " ").Trim();
        }

        /// <summary>
        /// A non-empty CustomFileNamePrefix replaces the type-and-number prefix in every name that
        /// GetFileName builds.
        /// </summary>
        public override string FileNamePrefix
        {
            get
            {
                if (string.IsNullOrEmpty(CustomFileNamePrefix))
                {
                    return base.FileNamePrefix;
                }
                else
                {
                    return CustomFileNamePrefix;
                }
            }
        }

        /// <summary>
        /// Stores both names as given with no null check. A null genitive name formats as an empty
        /// slot, and the doubled space it leaves is then collapsed.
        /// </summary>
        public void SetMark(LegalActType type, string legislativeBodyGenetive, string legislativeBodyNominative, DateTime date, string number, string title)
        {
            IsSigned = true;
            Date = date;
            LegislativeBodyGenetive = legislativeBodyGenetive;
            LegislativeBodyNominative = legislativeBodyNominative;
            Number = number;
            Title = title;
            Type = type;

            string month = DateTimeFormatInfo.CurrentInfo.MonthGenitiveNames[Date.Month - 1];
            DisplayName = string.Format("{0} {1} {2} z dnia {3} {4} {5}r. {6}", Type.GetDescription(), Number, LegislativeBodyGenetive, Date.Day  , month, Date.Year, Title).Replace("  ", " ").Trim();
        }


        /// <summary>
        /// The first file becomes the main file and the rest become attachments in the same order,
        /// so the second file gets number 2 in GetFileName. An empty sequence leaves MainFile null
        /// and no attachments.
        /// </summary>
        public void SetFiles(IEnumerable<Interfaces.ILegalActFileInfo> files)
        {
            MainFile = null;
            List<Interfaces.ILegalActFileInfo> attachments = new List<Interfaces.ILegalActFileInfo>();

            var filesList = files.ToList();

            for (int i = 0; i < filesList.Count; i++)
            {
                if (i == 0)
                {
                    MainFile = filesList[i];
                }
                else
                {
                    attachments.Add(filesList[i]);
                }
            }

            Attachments = attachments;
        }
    }
}
