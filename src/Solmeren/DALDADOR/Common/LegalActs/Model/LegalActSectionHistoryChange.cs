/*
 * Records one change to a property of a legal-act section. The constructor derives three display
 * texts from the raw values: a section description, a change-type label and a change text. The
 * label and the change text depend only on which of OldValue and NewValue are empty.
 * LegalActSectionHistoryEntry groups changes by SectionName and ChangeTypeName.
 */
using System;
using Solmeren.Common.Enumerations.LegalAct;
using CommonShared.Extensions;

namespace DALDADOR.Common.LegalActs.Model
{

    public class LegalActSectionHistoryChange
    {
        public string Section { get; private set; }
        public string Property { get; private set; }
        public string PropertyName { get; private set; }
        public string OldValue { get; private set; }
        public string NewValue { get; private set; }

        public string SectionName { get; private set; }
        public string ChangeName { get; private set; }
        public string ChangeTypeName { get; private set; }
        
        public LegalActSectionHistoryChange(string section, string property, string propertyName,  string oldValue, string newValue)
        {
            Section = section;
            Property = property;
            PropertyName = propertyName;
            OldValue = oldValue;
            NewValue = newValue;
            SectionName = SetSectionName();  
            ChangeTypeName = SetChangeType();
            ChangeName = SetChangeName();
        }

        /// <summary>
        /// Parses Section case-insensitively as a LegalActSection and returns its description; a
        /// null Section or a name that matches no member gives an empty string.
        /// </summary>
        private string SetSectionName()
        {
            try
            {
                return ((LegalActSection)Enum.Parse(typeof(LegalActSection), Section, true)).GetDescription();
            }
            catch { }
            return string.Empty;
        }

        /// <summary>
        /// Only a new value returns the new value, and only an old value returns the old value.
        /// With both values present, both are quoted, e.g. old A and new B give 'A' na 'B'. With
        /// both empty the result is an empty string.
        /// </summary>
        private string SetChangeName() 
        {
            if(string.IsNullOrEmpty(OldValue) && !string.IsNullOrEmpty(NewValue))
                return NewValue;
            if (!string.IsNullOrEmpty(OldValue) && string.IsNullOrEmpty(NewValue))
                return OldValue;
            if (!string.IsNullOrEmpty(OldValue) && !string.IsNullOrEmpty(NewValue))
                return string.Format("'{0}' na '{1}'", OldValue, NewValue);
            return string.Empty;
        }


        /// <summary>
        /// Returns one of four fixed labels for the same cases as SetChangeName: new value only,
        /// old value only, both, and neither.
        /// </summary>
        private string SetChangeType()
        {
            if (string.IsNullOrEmpty(OldValue) && !string.IsNullOrEmpty(NewValue))
                return "dodano";
            if (!string.IsNullOrEmpty(OldValue) && string.IsNullOrEmpty(NewValue))
                return "usunięto";
            if (!string.IsNullOrEmpty(OldValue) && !string.IsNullOrEmpty(NewValue))
                return "zmieniono";
            return "inne";
        }
    }
}
