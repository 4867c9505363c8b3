/*
 * Describes one document template and stores it as an element in an XML list file of templates.
 * GetXml and LoadXml convert between the properties and an element in the shared
 * LegislatorInfoBase namespace. Save inserts or replaces this template's element in the list file,
 * keyed by FileName. GetAll reads every element of that file back into instances. GetFilePath
 * resolves FileName against a fixed templates folder under local application data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Common.Configuration
{
    public class LegislatorTemplateInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string ShortDescription { get; set; }
        public string Author { get; set; }
        public string Type { get; set; }
        public String Category { get; set; }
        public string Description { get; set; }
        public bool Predefined { get; set; }
        public bool Favourite { get; set; }
        public string NewTemplateFileName { get; set; }
        public string ImageFileName { get; set; }
        public string FileName { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string ModifiedBy { get; set; }

        /// <summary>
        /// Every string property starts empty except NewTemplateFileName, which stays null. Author
        /// starts as the default company name, and both dates start at DateTime.MinValue.
        /// </summary>
        public LegislatorTemplateInfo()
        {
            this.Id = string.Empty;
            this.Description = string.Empty;
            this.Name = string.Empty;
            this.ShortDescription = string.Empty;
            this.Type = string.Empty;
            this.Category = string.Empty;
            this.ImageFileName = string.Empty;
            this.FileName = string.Empty;
            this.Author = "Przykładowa Firma S.A.";
            this.CreateDate = DateTime.MinValue;
            this.ModifiedDate = DateTime.MinValue;
            this.ModifiedBy = String.Empty;
        }
        /// <summary>
        /// Null strings are written as empty text, and the bools as "1" or "0". The dates are
        /// passed as DateTime values, so XElement formats them in round-trip ISO form. ModifiedBy
        /// goes in unguarded, but null content simply yields an empty element. NewTemplateFileName
        /// is not written, so it does not survive a save and reload.
        /// </summary>
        public XElement GetXml()
        {
            var element = new XElement(N("LegislatorTemplateInfo"),
                new XElement(N("Id"), new XText(this.Id != null ? this.Id : String.Empty)),
                new XElement(N("Name"), new XText(this.Name != null ? Name : String.Empty)),
                new XElement(N("Author"), new XText(this.Author!=null?this.Author:String.Empty)),
                new XElement(N("Type"), new XText(this.Type!=null? this.Type:String.Empty)),
                new XElement(N("Description"), new XText(this.Description!=null? this.Description:String.Empty)),
                new XElement(N("ShortDescription"), new XText(this.ShortDescription!=null? this.ShortDescription:String.Empty)),
                new XElement(N("Predefined"), new XText(this.Predefined ? "1" : "0")),
                new XElement(N("Favourite"), new XText(this.Favourite ? "1" : "0")),
                new XElement(N("Category"), new XText(this.Category != null ? this.Category : String.Empty)),
                new XElement(N("CreateDate"), this.CreateDate),
                new XElement(N("ModifiedDate"), this.ModifiedDate),
                new XElement(N("ModifiedBy"), this.ModifiedBy),
                new XElement(N("ImageFileName"), new XText(this.ImageFileName != null ? this.ImageFileName : String.Empty)),
                new XElement(N("FileName"), new XText(this.FileName != null ? this.FileName : String.Empty)));

            return element;
        }
        public LegislatorTemplateInfo LoadXml(XElement e)
        {
            if (e != null && e.HasElements)
            {
                // Id through Favourite are read without guards: if one of these elements is
                // missing, LoadXml throws. The fields after them are optional and wrapped in empty
                // catches.
                this.Id = e.Element(N("Id")).Value;
                this.Name = e.Element(N("Name")).Value;
                this.Author = e.Element(N("Author")).Value;
                // Three specific account names in Author are replaced with the default company
                // author; ModifiedBy below gets the same treatment.
                if (Author == "jan.kowalski" || Author == "anna.nowak" || Author == "ewa.zielinska")
                {
                    this.Author = "Przykładowa Firma S.A.";
                }
                this.Type = e.Element(N("Type")).Value;
                this.ShortDescription = e.Element(N("ShortDescription")).Value;
                this.Description = e.Element(N("Description")).Value;
                // Only the exact text "1" counts as true; "true" or "0" both give false.
                this.Predefined = e.Element(N("Predefined")).Value == "1" ? true : false;
                this.Favourite = e.Element(N("Favourite")).Value == "1" ? true : false;
                try
                {
                    this.ImageFileName = e.Element(N("ImageFileName")).Value;
                }
                catch { }

                try
                {
                    this.FileName = e.Element(N("FileName")).Value;
                }
                catch { }
                try
                {
                    this.Category = e.Element(N("Category")).Value;
                }
                catch { }
                try
                {
                    // Convert.ToDateTime parses with the current culture. If parsing fails or the
                    // element is absent, the date keeps its prior value, which is MinValue on a
                    // fresh instance.
                    this.CreateDate = Convert.ToDateTime(e.Element(N("CreateDate")).Value);
                }
                catch { }
                try
                {
                    this.ModifiedDate = Convert.ToDateTime(e.Element(N("ModifiedDate")).Value);
                }
                catch { }
                try
                {
                    this.ModifiedBy = e.Element(N("ModifiedBy")).Value;
                    if(ModifiedBy == "jan.kowalski" || ModifiedBy == "anna.nowak" || ModifiedBy == "ewa.zielinska")
                    {
                        this.ModifiedBy = "Przykładowa Firma S.A.";
                    }
                }
                catch { }
            }
            return this;
        }

        public string GetXmlString()
        {
            return @"<?xml version=""1.0"" encoding=""utf-8"" ?>" + this.GetXml().ToString();
        }


        /// <summary>
        /// Returns null for an empty FileName. Otherwise, for example, FileName "a.dotx" gives
        /// LocalApplicationData\Legislator\Templates\a.dotx.
        /// </summary>
        public string GetFilePath()
        {
            if (!string.IsNullOrEmpty(this.FileName))
                return Path.Combine(this.GetTemplatesDir(), this.FileName);
            return null;
        }

        private XName N(string localName)
        {
            return XName.Get(localName, LegislatorInfoBase.NAMESPACE);
        }


        private string GetTemplatesDir()
        {
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Legislator"), "Templates");
        }

        /// <summary>
        /// Works as an upsert on the list file. A missing file is first created with an empty
        /// "templates" root element. The file is then loaded, this template's element replaces the
        /// first child whose FileName text is equal to this.FileName, or is appended if none
        /// matches, and the whole file is written back.
        /// </summary>
        public void Save(string xmlFilePath)
        {
            
            if (!File.Exists(xmlFilePath))
            {
                new XElement(N("templates")).Save(xmlFilePath);
            }

            var document = XElement.Load(xmlFilePath);

            var xelement = this.GetXml();
            if (xelement != null)
            {
                // The match is an exact, case-sensitive string comparison. Two templates that both
                // have an empty FileName match each other, so saving the second one replaces the
                // first.
                var template = document.Elements().Where(x => x.Element(N("FileName")) != null && x.Element(N("FileName")).Value == this.FileName).FirstOrDefault();
                if (template != null)
                {
                    template.ReplaceWith(xelement);
                }
                else
                {
                    document.Add(xelement);
                }
              
               document.Save(xmlFilePath);

            }

        }

        /// <summary>
        /// Returns an empty list when the file does not exist. Every direct child of the root is
        /// loaded, whatever its element name.
        /// </summary>
        public static IEnumerable<LegislatorTemplateInfo> GetAll(string filePath)
        {
            var infos = new List<LegislatorTemplateInfo>();
            if (filePath.FileExists())
            {
                var doc = XElement.Load(filePath);

                var dox = doc.Elements();

                foreach (var x in dox)
                {
                    infos.Add(new LegislatorTemplateInfo().LoadXml(x));
                }
            }
            return infos;
        }
    }
}
