/*
 * License key entries of the configuration, each stored as one XML element whose text is the key;
 * subclasses only choose the element name and an empty default. IsValid holds a three-state result
 * set elsewhere, and Valid collapses it to a plain flag.
 */
using CommonShared;
using CommonShared.Enumerations;
using CommonShared.Extensions;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public abstract class KeyData : IConfigFileItem<KeyData>
    {
        public abstract string ElementName { get; }
        public string Key { get; set; }
        public bool? IsValid { get; set; }
        /// <summary>
        /// A null Key is written as an empty element rather than left out.
        /// </summary>
        public XElement GetData() => new XElement(ElementName, new XText(Key ?? string.Empty));
        /// <summary>
        /// Reads the trimmed element text only when the element's local name matches this type's
        /// ElementName; otherwise Key stays unchanged. Returns this so calls can be chained.
        /// </summary>
        public KeyData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName) { Key = e.Value().Trim(); }
            return this;
        }
        [JsonIgnore]
        public abstract KeyData Default { get; }
        /// <summary>
        /// An unset IsValid counts as invalid, so a key that was never checked reports false.
        /// </summary>
        public bool Valid()
        {
            if (this.IsValid.HasValue)
                return this.IsValid.Value;
            else
                return false;
        }
    }

    public class StandardKeyData : KeyData
    {

        public int LicenseType { get; set; }

        [JsonIgnore]
        public override KeyData Default => new StandardKeyData { Key = string.Empty };

        public override string ElementName => "LegislatorLicenseKey";
    }

    public class PremiumKeyData : KeyData
    {
        public override string ElementName => "MagicLicenseCode";
        [JsonIgnore]
        public override KeyData Default => new PremiumKeyData { Key = string.Empty };
    }

    public class MagicKeyData : KeyData
    {
        public override string ElementName => "LegislatorMagicKey";
        [JsonIgnore]
        public override KeyData Default => new MagicKeyData { Key = string.Empty };
    }

    public class ProcessKeyData : KeyData
    {
        public override string ElementName => "ProcessLicenseCode";
        [JsonIgnore]
        public override KeyData Default => new ProcessKeyData { Key = string.Empty };
    }
}
