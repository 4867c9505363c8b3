/*
 * Keeps per-template numbering values and an autostart flag in two small XML files in the editor's
 * config directory. Template values sit under a TemplateId root, with one element per template id
 * and one attribute per structure element symbol. Both names get "a_" put in front on write, and
 * it is removed again on read. GetTemplateSettings turns that file into UserDocumentTypeSettings
 * entries, and SaveTemplateSettings sets one attribute per call. A second file holds an AUTOSTART
 * element whose ONLOAD attribute is 1 or 0. Missing files are created on first access, and
 * exceptions are swallowed so callers get defaults or an empty list.
 */
using LegislatorWord.DocTree.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace LegislatorWord.Document.UserSettings
{
    /// <summary>
    /// Klasa reprezentująca pojedyncze użytkownika
    /// </summary>
    public class UserDocumentTypeSettings
    {
        /// <summary>
        /// When filled by GetTemplateSettings this holds the template id with the "a_" prefix
        /// already removed.
        /// </summary>
        public string TemplateID { get; set; }
        public List<StructureElementValue> StructureElementValues
        {
            get { return structureElementValues; }
            set { structureElementValues = value; }

        }
        private List<StructureElementValue> structureElementValues = new List<StructureElementValue>();

        public UserDocumentTypeSettings()
        {
            StructureElementValues = new List<StructureElementValue>();
        }
        public UserDocumentTypeSettings(string templateID) : this()
        {
            TemplateID = templateID;
        }

        public void AddStructureElemValue(StructureElementValue sV)
        {
            structureElementValues.Add(sV);
        }
    }

    /// <summary>
    /// Klasa przechowywania wartości elementów struktury w okreslonym typie danegokumentu
    /// </summary>
    /// reprezentująca wartość numeracji OSTATNIEGO aktu danego typu, z którego można skorzystac
    /// do stworzenia nowego dokumentu tego typu wypełnioną wartościami
    public class StructureElementValue
    {
        /// <summary>
        /// Symbol składowej numeracji
        /// </summary>
        public string StructureElementSymbol { get; set; }
        /// <summary>
        /// Wartość numeracji 
        /// </summary>
        public string Value { get; set; }
        public StructureElementValue(string structElemSymbol, string value)
        {
            StructureElementSymbol = structElemSymbol;
            Value = value;
        }
    }
    /// <summary>
    /// Klasa statyczna z dostęponymi metodami otwarcia i zapisu danych do pliku
    /// </summary>
    public static class SettingsFile
    {
        public static string DEFAULT_FILE_NAME = "SOLMEREN_EDYTOR.USERData.conf";
        public static string DEFAULT_FILE_NAME_TEMP_FOR_SOLMEREN = "SOLMEREN_EDYTOR.USER_OF_SOLMEREN.conf";
        /// <summary>
        /// Paths are rebuilt on each read from LegislatorUtils.LegislatorWordConfigDir rather than
        /// kept.
        /// </summary>
        public static string DEFAULT_DIRECTORY
        {
            get { return LegislatorUtils.LegislatorWordConfigDir; }
        }
        public static string DEFAULT_FILE_PATH
        {
            get
            {
                return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_FILE_NAME);
            }
        }

        public static string DEFAULT_FILE_PATH_TEMP_SOLMEREN
        {
            get
            {
                return Path.Combine(DEFAULT_DIRECTORY, DEFAULT_FILE_NAME_TEMP_FOR_SOLMEREN);
            }
        }
        public static string TEMPLATE_ID = "TemplateId";
        /// <summary>
        /// Put in front of template ids and symbols before they become XML element and attribute
        /// names. This lets ids that begin with a digit, which XML does not allow at the start of a
        /// name, still be stored.
        /// </summary>
        private static string prefix = "a_";
        /// <summary>
        /// Odczytanie zapisanych wartości
        /// </summary>
        /// <returns></returns>
        public static List<UserDocumentTypeSettings> GetTemplateSettings()
        {
            List<UserDocumentTypeSettings> uDocTypeCfgs = new List<UserDocumentTypeSettings>();
            var fileName = DEFAULT_FILE_PATH;
            try
            {
                //file sie nie bierze sie z dupy, wiec trzeba go stworzyc i tyle
                if (!File.Exists(fileName))
                {
                    File.Create(fileName).Close();
                    // A missing file is seeded with an empty TemplateId root, and the empty list
                    // is returned.
                    XElement mainnode = new XElement(TEMPLATE_ID);
                    mainnode.Save(fileName);

                    return uDocTypeCfgs;
                }
                XElement rootNode = XElement.Load(fileName);
                if (rootNode == null)
                    return uDocTypeCfgs;

                // Matches the root itself as well as any nested element named TemplateId; only the
                // first match in document order is read.
                var docTemplates = rootNode.DescendantsAndSelf().Where(xe => xe.Name.LocalName == TEMPLATE_ID);
                if (docTemplates.Count() == 0)
                    return uDocTypeCfgs;

                // Descendants covers every level below the TemplateId element, not only its
                // children. Each element becomes one settings entry and its attributes become its
                // values. For example, <a_X a_nr="5"/> gives TemplateID "X" with one value, nr =
                // "5".
                foreach (var templateKey in docTemplates.First().Descendants())
                {
                    var uDocTypeCfg = new UserDocumentTypeSettings(GetNameWithoutPrefix(templateKey.Name.ToString()));
                    foreach (var prop in templateKey.Attributes())
                    {
                        var propValue = prop.Value;

                        uDocTypeCfg.AddStructureElemValue(new StructureElementValue(GetNameWithoutPrefix(prop.Name.ToString()), propValue));
                    }
                    uDocTypeCfgs.Add(uDocTypeCfg);

                }
                return uDocTypeCfgs;
            }
            catch (Exception)
            {
                //jak wystapi blad ogolnie w pliku to usuwamy 
                if (File.Exists(fileName))
                {
                    // Any load or parse error, such as malformed XML, deletes the file and reseeds
                    // it with an empty root. All stored values are lost, and the caller gets an
                    // empty list.
                    File.Delete(fileName);
                    File.Create(fileName).Close();
                    XElement mainnode = new XElement(TEMPLATE_ID);
                    mainnode.Save(fileName);
                }

                return uDocTypeCfgs; //zwracam bez parsowania bo cotam mogło się wysypać i tak będzie false
            }
        }

        private static string GetNameWithoutPrefix(string name)
        {
            // Substring(2) drops exactly the two characters of "a_", so "a_nr" becomes "nr". A
            // name without the prefix comes back unchanged.
            if (name.StartsWith(prefix))
                return name.Substring(2, name.Length - 2);
            return name;
        }

        /// <summary>
        /// Zapisywanie wartości - zawsze nadpisywane
        /// </summary>
        /// <param name="templateId"></param>
        /// <param name="structureElemSymbol"></param>
        /// <param name="structureElemValue"></param>
        public static void SaveTemplateSettings(string templateId, string structureElemSymbol, string structureElemValue)
        {
            // Every exception is swallowed, including XmlException for an id or symbol that is not
            // a valid XML name. In that case the value is not stored and the caller is not told.
            try
            {
                // The prefix is added here, so callers pass raw names; an already prefixed name
                // would be stored as "a_a_…".
                structureElemSymbol = prefix + structureElemSymbol;
                templateId = prefix + templateId;

                string filePath = DEFAULT_FILE_PATH;
                // On a missing file the root is written holding this call's value.
                if (!File.Exists(filePath)) //nie ma filu
                {
                    File.Create(filePath).Close();

                    //Dodanie główengo noda
                    XElement mainnode = new XElement(TEMPLATE_ID, new XElement(templateId, new XAttribute(structureElemSymbol, structureElemValue)));
                    mainnode.Save(filePath);
                    return;
                }
                XElement rootNode = XElement.Load(filePath);
                if (rootNode != null)
                {
                    var docTemplates = rootNode.DescendantsAndSelf().Where(xe => xe.Name.LocalName == TEMPLATE_ID);
                    // If no TemplateId element exists, nothing is added and the file is written
                    // back as it was read.
                    if (docTemplates.Count() > 0)
                    {
                        //były juz jakies zapiayne jakos value
                        var rootTemplateNode = docTemplates.First();


                        // Template elements are matched by local name at any depth below the root.
                        // The first match is reused, and a new element is appended only when none
                        // exists.
                        var templateNodes = rootTemplateNode.Descendants().Where(xe => xe.Name.LocalName == templateId);
                        XElement templateXE = null;
                        if (templateNodes.Count() == 0) //jeszcze nie było takiego templateid
                        {
                            templateXE = new XElement(templateId);
                            rootTemplateNode.Add(templateXE);
                        }
                        else //były już jakies zapisane wartości dla podanego templateId
                        {
                            templateXE = templateNodes.First();
                        }
                        //zarówno nowy jak istniejący template zalogujemy
                        if (templateXE.Attribute(structureElemSymbol) != null)
                        {
                            // An existing attribute is overwritten, so each template keeps only
                            // the latest value per symbol.
                            templateXE.Attribute(structureElemSymbol).Value = structureElemValue;
                        }
                        else
                        {
                            templateXE.Add(new XAttribute(structureElemSymbol, structureElemValue));
                        }

                    }

                }
                // The whole document is rewritten on every save.
                rootNode.Save(filePath);

            }
            catch (Exception)
            {

            }
        }


        /// <summary>
        /// Zapisanie danych w tymczasowym pliku podczas zamkniecia programu/sesji z SOLMEREN do stanu poczatkowego
        /// </summary>
        /// <param name="startOnLoad"> </param>
        public static void SaveTempLegislatorInfoSettings(bool startOnLoad)
        {
            try
            {
                //Jesli nie ma takiego obiektu - zrobic
                string filePath = DEFAULT_FILE_PATH_TEMP_SOLMEREN;
                if (!File.Exists(filePath)) //nie ma filu
                {
                    File.Create(filePath).Close();
                    XElement mainnode = new XElement("AUTOSTART");
                    // The int written here and the strings "1" or "0" written on update give the
                    // same attribute text, which GetTempLegislatorInfoSettings compares with "1".
                    mainnode.Add(new XAttribute("ONLOAD", startOnLoad ? 1 : 0));
                    mainnode.Save(filePath);
                }
                else
                {
                    XElement rootNode = XElement.Load(filePath);
                    if (rootNode != null)
                    {
                        // If no AUTOSTART element exists, nothing is added and the file is resaved
                        // unchanged.
                        var nodes = rootNode.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "AUTOSTART");
                        if (nodes.Count() > 0)
                        {
                            var node = nodes.First();
                            if (node.Attribute("ONLOAD") != null)
                            {
                                node.Attribute("ONLOAD").Value = startOnLoad ? "1" : "0";
                            }
                            else
                            {
                                node.Add(new XAttribute("ONLOAD", startOnLoad ? 1 : 0));
                            }

                        }
                    }

                    rootNode.Save(filePath);
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Odczytaj: czy zaczytenie okna informacji stanu SOLMEREN z PPE powinno nastepąić natychmiast, czy notmalnie
        /// </summary>
        /// <param name="startOnLoad"></param>
        public static void GetTempLegislatorInfoSettings(out bool startOnLoad)
        {
            // The caller gets true when the file is missing, lacks the AUTOSTART element or ONLOAD
            // attribute, or fails to load.
            startOnLoad = true; //domyslnie
            try
            {
                string filePath = DEFAULT_FILE_PATH_TEMP_SOLMEREN;
                if (!File.Exists(filePath)) //nie ma filu
                {
                    File.Create(filePath).Close();
                    XElement mainnode = new XElement("AUTOSTART");
                    // A new file is created with ONLOAD 1, matching the default returned.
                    mainnode.Add(new XAttribute("ONLOAD", 1)); //<AUTOSTART ONLOAD=1
                    mainnode.Save(filePath);

                    startOnLoad = true;
                    return;
                }
                else //jest file
                {
                    // Unlike GetTemplateSettings, a file that fails to load here is left in place
                    // and not replaced.
                    XElement rootNode = XElement.Load(filePath);
                    if (rootNode != null)
                    {
                        var nodes = rootNode.DescendantsAndSelf().Where(xe => xe.Name.LocalName == "AUTOSTART");
                        if (nodes.Count() > 0)
                        {
                            var node = nodes.First();
                            if (node.Attribute("ONLOAD") != null)
                            {
                                // Only the exact text "1" gives true; "0", "true" or any other
                                // text gives false.
                                startOnLoad = node.Attribute("ONLOAD").Value == "1";
                            }
                        }
                    }
                }
            }catch(Exception)
            {

            }
            
        }
    }

    public class UserSettings
    {

    }
}
