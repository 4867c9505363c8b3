/*
 * Holds every configuration section and converts all of them to and from one XML document, whose
 * root comes from RegisterData. A file path, bytes or an XElement all lead into LoadData, which
 * passes each section its child element. GetData puts the sections back together in a fixed order.
 * When loadFullData is false, a group of sections is not read, and m_PartialSource keeps the
 * loaded element so that GetData writes those sections' original XML back. Default lazily builds a
 * separate instance filled with each section's default values.
 */
using System;
using Solmeren.Zipx.Package.Properties.Formatting;

using CommonShared;

using Newtonsoft.Json;

using System.Data;
using System.Xml.Linq;

namespace Legislator.Configuration.Models
{
    public class ConfigFile : IConfigFileItem<ConfigFile>
    {
        /// <summary>
        /// Cached per instance and built on the first read of Default.
        /// </summary>
        private ConfigFile m_Default;

        public const string DEFAULT_FILE_NAME = "Legislator.Data.conf";
        public const string DEFAULT_DIRECTORY_NAME = "Legislator";

        /// <summary>
        /// Excluded from JSON serialization.
        /// </summary>
        [JsonIgnore]
        public ConfigFile Default
        {
            get
            {
                if (m_Default.IsNull())
                {
                    // Epuap is not set here, so it keeps the empty EpuapData from the constructor.
                    // The key sections are cast with as, which yields null if a Default returns
                    // another type.
                    m_Default = new ConfigFile(true)
                    {
                        Register = new RegisterData().Default,
                        Administrative = new AdministrativeData().Default,
                        SollalorSettings = new SollalorSettingsData().Default,
                        EditorSettings = new EditorSettingsData().Default,
                        FilePath = string.Empty,
                        Formatting = DocumentOptionsData.Default,
                        Institutions = new InstitutionsData().Default,
                        LegislativeBodies = new LegislativeBodiesData().Default,
                        MagicKey = new MagicKeyData().Default as MagicKeyData,
                        PremiumKey = new PremiumKeyData().Default as PremiumKeyData,
                        ProcessKey = new ProcessKeyData().Default as ProcessKeyData,
                        StandardKey = new StandardKeyData().Default as StandardKeyData,
                        MineroLogin = new MineroLoginData().Default,
                        Proxy = new ProxyData().Default,
                    };
                }

                return this.m_Default;
            }
        }

        /// <summary>
        /// Set by the file-path constructor and to the empty string in Default. Save writes to this
        /// path.
        /// </summary>
        public string FilePath { get; private set; }

        public RegisterData Register { get; set; }

        public MineroLoginData MineroLogin { get; set; }

        public StandardKeyData StandardKey { get; private set; }

        public PremiumKeyData PremiumKey { get; private set; }

        public MagicKeyData MagicKey { get; private set; }

        public ProcessKeyData ProcessKey { get; private set; }

        public InstitutionsData Institutions { get; private set; }

        public LegislativeBodiesData LegislativeBodies { get; private set; }

        public AdministrativeData Administrative { get; private set; }

        public SollalorSettingsData SollalorSettings { get; set; }

        public EditorSettingsData EditorSettings { get; private set; }

        public ProxyData Proxy { get; set; }

        public EpuapData Epuap { get; set; }

        public DocumentOptionsData Formatting { get; set; }

        public string ElementName => "Register";

        /// <summary>
        /// Chosen at construction. It decides which sections LoadData reads and whether KeepSkipped
        /// reuses stored XML.
        /// </summary>
        private bool LoadFullData = true;

        /// <summary>
        /// Assigned only during a partial load. It holds the whole element that was passed to
        /// LoadData.
        /// </summary>
        private XElement m_PartialSource;

        /// <summary>
        /// Example: after a partial load of XML that has a Proxy child, GetData writes a copy of
        /// that Proxy element. Without such a child, or after a full load, it writes the live
        /// section's GetData output. Adding a copy leaves m_PartialSource unchanged.
        /// </summary>
        private XElement KeepSkipped(string elementName, Func<XElement> current)
        {
            var stored = LoadFullData ? null : m_PartialSource?.Element(elementName);
            return stored != null ? new XElement(stored) : current();
        }

        internal ConfigFile(bool loadFullData = true)
        {
            // Partial loading still creates every section below, so GetData() always writes a
            // complete file. Sections that are skipped are saved from the elements last read.
            this.LoadFullData = loadFullData;

            this.Register = new RegisterData();
            this.MineroLogin = new MineroLoginData();
            this.StandardKey = new StandardKeyData();
            this.PremiumKey = new PremiumKeyData();
            this.MagicKey = new MagicKeyData();
            this.ProcessKey = new ProcessKeyData();
            this.Institutions = new InstitutionsData();
            this.LegislativeBodies = new LegislativeBodiesData();
            this.Administrative = new AdministrativeData();
            this.SollalorSettings = new SollalorSettingsData();
            this.EditorSettings = new EditorSettingsData();
            this.Proxy = new ProxyData();
            this.Formatting = new DocumentOptionsData();
            this.Epuap = new EpuapData();
        }

        /// <summary>
        /// The chained constructor already creates the sections and sets LoadFullData. A missing
        /// file leaves every section at its constructor value.
        /// </summary>
        public ConfigFile(string filePath, bool loadFullData = true)
            : this(loadFullData)
        {
            this.LoadFullData = loadFullData;

            this.FilePath = filePath;

            this.LoadData();
        }

        public void Save()
        {
            GetData().Save(this.FilePath);
        }

        public void SaveAs(string filePath)
        {
            GetData().Save(filePath);
        }

        /// <summary>
        /// A full copy is made, so clearing the user's editor details does not touch this instance.
        /// Because the copy loads from this instance's GetData, sections that were kept during a
        /// partial load also reach the saved file.
        /// </summary>
        public void SaveAsGlobal(string filePath)
        {
            var configFile = new ConfigFile(true);

            configFile.LoadData(GetData());

            configFile.EditorSettings.UserOrganizationalUnit = string.Empty;
            configFile.EditorSettings.UserPhone = string.Empty;
            configFile.EditorSettings.UserName = string.Empty;
            configFile.EditorSettings.UserFunction = string.Empty;
            configFile.EditorSettings.Initials = string.Empty;

            configFile.GetData().Save(filePath);
        }

        /// <summary>
        /// Does nothing when the file is missing. Errors from XElement.Load are not caught.
        /// </summary>
        private ConfigFile LoadData()
        {
            if (FilePath.FileExists())
            {
                var xml = XElement.Load(FilePath);

                LoadData(xml);
            }

            return this;
        }
        public ConfigFile LoadData(byte[] b)
        {
            if (b.IsNotNull())
            {
                LoadData(b.ToXElement());
            }

            return this;
        }

        /// <summary>
        /// Register receives the whole element, and every other section receives only its own child
        /// element.
        /// </summary>
        public ConfigFile LoadData(XElement e)
        {
            if (!LoadFullData)
            {
                m_PartialSource = e;
            }

            Register.LoadData(e);

            MineroLogin.LoadData(e.Element(MineroLogin.ElementName));

            // In partial mode, formatting, legislative bodies, administrative, SOLLALOR, editor and
            // proxy sections keep their constructor values. Register, login, keys, institutions
            // and Epuap always load.
            if (LoadFullData)
            {
                Formatting.LoadNode(e.Element(nameof(DocumentOptionsData)));
            }

            StandardKey.LoadData(e.Element(StandardKey.ElementName));
            PremiumKey.LoadData(e.Element(PremiumKey.ElementName));
            MagicKey.LoadData(e.Element(MagicKey.ElementName));
            ProcessKey.LoadData(e.Element(ProcessKey.ElementName));

            Institutions.LoadData(e.Element(Institutions.ElementName));

            if (LoadFullData)
            {
                LegislativeBodies.LoadData(e.Element(LegislativeBodies.ElementName));
                Administrative.LoadData(e.Element(Administrative.ElementName));
                SollalorSettings.LoadData(e.Element(SollalorSettings.ElementName));
                EditorSettings.LoadData(e.Element(EditorSettings.ElementName));
                Proxy.LoadData(e.Element(Proxy.ElementName));
            }

            Epuap.LoadData(e.Element(Epuap.ElementName));

            return this;
        }

        /// <summary>
        /// Register.GetData supplies the root, and each other section is appended to it in this
        /// fixed order.
        /// </summary>
        public XElement GetData()
        {
            var e = Register.GetData();

            e.Add(MineroLogin.GetData());
            e.Add(StandardKey.GetData());
            e.Add(PremiumKey.GetData());
            e.Add(MagicKey.GetData());
            e.Add(ProcessKey.GetData());
            e.Add(Institutions.GetData());
            e.Add(KeepSkipped(LegislativeBodies.ElementName, LegislativeBodies.GetData));
            e.Add(KeepSkipped(Administrative.ElementName, Administrative.GetData));
            e.Add(KeepSkipped(SollalorSettings.ElementName, SollalorSettings.GetData));
            e.Add(KeepSkipped(EditorSettings.ElementName, EditorSettings.GetData));
            e.Add(KeepSkipped(Proxy.ElementName, Proxy.GetData));
            e.Add(KeepSkipped(nameof(DocumentOptionsData), Formatting.SaveAsNode));
            e.Add(Epuap.GetData());

            return e;
        }
    }
}
