/*
 * Holds the Sollalor login, URL, mode and institution settings, and moves them to and from an XML
 * element named "SollalorSettings". GetData writes each property as an attribute, and LoadData
 * reads the same attribute names back into this instance, so a renamed attribute must change in
 * both. Default hands out a fresh instance holding empty strings, false and zero.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class SollalorSettingsData : IConfigFileItem<SollalorSettingsData>
    {
        public string ElementName => "SollalorSettings";

        public string SollalorLogin { get; set; }
        public string SollalorPassword { get; set; }
        public bool UseSollalorAutologin { get; set; }
        public string SollalorNavigateUrl { get; set; }
        public string SollalorServiceUrl { get; set; }
        public bool UsePartTransferMode { get; set; }
        public bool IsSollalorAccountCreated { get; set; }
        public int InstitutionId { get; set; }

        /// <summary>
        /// Each read builds a new instance, and JsonIgnore keeps this property out of Json.NET
        /// output.
        /// </summary>
        [JsonIgnore]
        public SollalorSettingsData Default => 
            new SollalorSettingsData 
            {
                SollalorLogin = string.Empty,
                SollalorPassword = string.Empty, 
                SollalorNavigateUrl = string.Empty,
                SollalorServiceUrl = string.Empty,
                InstitutionId = 0,
                IsSollalorAccountCreated = false,
                UseSollalorAutologin = false,
                UsePartTransferMode = false
            };

        public XElement GetData()
        {
            // Null strings are written as empty because XAttribute rejects a null value. Bools are
            // written as "true" or "false", and the institution id as a decimal string, for
            // example 42 becomes "42".
            return new XElement(
                ElementName,
                new XAttribute("UsePartTransferMode", UsePartTransferMode),
                new XAttribute("UseSollalorAutologin", UseSollalorAutologin),
                new XAttribute("IsSollalorAccountCreated", IsSollalorAccountCreated),
                new XAttribute("InstitutionID", InstitutionId),
                new XAttribute("SollalorLogin", SollalorLogin ?? string.Empty),
                new XAttribute("SollalorPassword", SollalorPassword ?? string.Empty),
                new XAttribute("SollalorServiceUrl", SollalorServiceUrl ?? string.Empty),
                new XAttribute("SollalorNavigateUrl", SollalorNavigateUrl ?? string.Empty));
        }

        public SollalorSettingsData LoadData(XElement e)
        {
            // A null element, or one with a different local name, leaves the current values
            // untouched; the instance is returned in both cases.
            if (e.IsNotNull() && e.Name.LocalName == ElementName)
            {
                UsePartTransferMode = e.Attribute("UsePartTransferMode").Value().ToBool();
                UseSollalorAutologin = e.Attribute("UseSollalorAutologin").Value().ToBool();
                IsSollalorAccountCreated = e.Attribute("IsSollalorAccountCreated").Value().ToBool();
                InstitutionId = e.Attribute("InstitutionID").Value().ToInt();
                SollalorLogin = e.Attribute("SollalorLogin").Value();
                // The password is read back exactly as GetData wrote it, with no decryption step,
                // unlike the DbLog settings.
                SollalorPassword = e.Attribute("SollalorPassword").Value();
                SollalorServiceUrl = e.Attribute("SollalorServiceUrl").Value();
                SollalorNavigateUrl = e.Attribute("SollalorNavigateUrl").Value();
            }
            return this;
        }
    }
}
