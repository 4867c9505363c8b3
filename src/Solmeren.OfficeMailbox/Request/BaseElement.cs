using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Solmeren.OfficeMailbox.Common;
using Solmeren.OfficeMailbox.Common;


namespace Solmeren.OfficeMailbox.Request
{
    /// <summary>
    /// BaseElement Inherit 
    /// Base element for Envelope and Signature which are base element for Woo
    /// </summary>
    public class BaseElement: BaseRequestConsts
    {   
        /// <summary>
        /// Base element of Envelope xml namespaces
        /// </summary>
        protected const string WNIO = "http://crd.gov.pl/wzor/2010/01/26/304/";
        /// <summary>
        /// These URIs must match the request schemas exactly, character for character, or elements
        /// built with the helpers below will not match the ones in the documents.
        /// </summary>
        protected const string META = "http://crd.gov.pl/xml/schematy/meta/2009/11/16/";
        protected const string STR = "http://crd.gov.pl/xml/schematy/struktura/2009/11/16/";       
        protected const string ADR = "http://crd.gov.pl/xml/schematy/adres/2009/11/09/";        
        protected const string OSO = "http://crd.gov.pl/xml/schematy/osoba/2009/11/16/";
        protected const string INST = "http://crd.gov.pl/xml/schematy/instytucja/2009/11/16/";
        
        
        //request keyValue        
        public const string GENERAL_REQUEST_SYMBOL = "AN_F.W.O";
        /// <summary>
        /// Internal, so only this assembly can select this request type, unlike the public general
        /// symbol above.
        /// </summary>
        internal const string ESP_GENERAL_REQUEST_SYMBOL = "FO.01";
        internal const string LEGAL_SUPERVISION_CONFIRMATION_REQUEST_SYMBOL = "e_Nadzor_UPO";
       

        /// <summary>
        /// constructor
        /// </summary>
        public BaseElement() {
            // The list is created here so derived builders can add elements right away; calling
            // InitInternalList again swaps in a new empty list and drops what was collected.
            InitInternalList();
        }


        /// <summary>
        /// Init internal list which store all xml elements
        /// </summary>
        protected void InitInternalList() {
            // Any elements already held are lost, because the property points to a new list.
            L = new List<XElement>();
        }
      
        /// <summary>
        /// Default XElement list to store all xml element
        /// </summary>
        protected List<XElement> L {
            // The setter is protected, so derived classes can also replace the list.
            get; set;
        }

        /// <summary>
        /// Get XElement is exist in document
        /// </summary>
        /// <param name="e">xml document</param>
        /// <param name="name">Name of element</param>
        /// <returns>bool</returns>
        protected bool IsExist(XElement e, XName name) {
            // Only direct children are checked, not deeper descendants, and the name must carry
            // the right namespace; e must not be null.
            return e.Element(name) != null;
        }

        /// <summary>
        /// Return centain element from xml document
        /// </summary>
        /// <param name="e">xml document</param>
        /// <param name="name">Name of element</param>
        /// <returns>XElement</returns>
        /// <summary>
        /// The child element of the given name (ge under the name the elements call it by).
        /// </summary>
        protected XElement GetElement(XElement e, XName name) {
            return ge(e, name);
        }

        protected XElement ge(XElement e, XName name) {
            // Returns the first direct child with this name, or null if there is none.
            return e.Element(name);
        }

        /// <summary>
        /// Get attribute from XElement
        /// </summary>
        /// <param name="e">document XE</param>
        /// <param name="name">attribute name</param>
        /// <returns>XAttribute</returns>
        protected XAttribute GetAttribute(XElement e, string name) {
            // The name has no namespace, so an attribute that has a namespace prefix will not be
            // found; the result is null if the attribute is absent.
            return e.Attribute(name);
        }

        /// <summary>
        /// IF XE has atribute
        /// </summary>
        /// <param name="e">xml document</param>
        /// <param name="name">attribute name</param>
        /// <returns>bool</returns>
        protected bool HasAttribute(XElement e, string name) {
            return e.Attribute(name) != null;
        }

        /// <summary>
        /// Xml name space for META
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName M(string localName) {
            // For example, M("x") gives the name x in the META namespace.
            return XName.Get(localName, META);
        }

        /// <summary>
        /// XML NameSpace for ADR
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName A(string localName) {
            return XName.Get(localName, ADR);
        }

        /// <summary>
        /// XML NameSpace for STR
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName S(string localName) {
            return XName.Get(localName, STR);
        }

        /// <summary>
        /// Xml name space for OSO
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName O(string localName) {
            return XName.Get(localName, OSO);
        }

        /// <summary>
        /// XML namespace for WNIO
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName W(string localName) {
            return XName.Get(localName, WNIO);
        }

        /// <summary>
        /// XML namespace for INST
        /// </summary>
        /// <param name="localName">name of element</param>
        /// <returns>XName</returns>
        protected static XName I(string localName) {
            return XName.Get(localName, INST);
        }
    }
}
