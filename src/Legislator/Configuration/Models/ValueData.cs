/*
 * Base for configuration items that store one string as the text of a named XML element;
 * subclasses supply the element name and an empty default.
 */
using CommonShared;
using Newtonsoft.Json;
using System;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public abstract class ValueData : IConfigFileItem<ValueData>
    {
        public string Value { get; set; }

        /// <summary>
        /// Value starts as empty, then LoadData runs from this constructor, so a subclass's
        /// ElementName must not depend on state set in the subclass constructor.
        /// </summary>
        public ValueData(XElement e = null)
        {
            if (this.Value.IsNull()) this.Value = string.Empty;
            if (e.IsNotNull()) { LoadData(e); }
        }

        public abstract string ElementName { get; }

        public virtual XElement GetData() => new XElement(ElementName, new XText(Value ?? string.Empty));

        public virtual ValueData LoadData(XElement e)
        {
            if (e.IsNotNull() && e.Name.LocalName == ElementName) { Value = e.Value().Trim(); }
            return this;
        }

        [JsonIgnore]
        public abstract ValueData Default { get; }

        public override string ToString()
        {
            return this.Value;
        }
    }
}
