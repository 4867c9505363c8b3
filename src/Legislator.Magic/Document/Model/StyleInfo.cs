using Legislator.Magic.Document.Model.Enumerations;
using System;

namespace Legislator.Magic.Document.Model
{
    /// <summary>
    /// Plain holder for a style entry; JaltavelStyle is set and read only by callers.
    /// </summary>
    public class StyleInfo
    {
        #region [ Properties ]

        public string Id { get; set; }

        public string Name { get; set; }

        public StyleType Type { get; set; }

        public bool JaltavelStyle { get; set; }

        #endregion [ Properties ]
    }
}
