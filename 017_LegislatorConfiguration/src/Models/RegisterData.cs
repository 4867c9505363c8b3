using Solmeren.Common.BOs;
using Solmeren.Common.Data;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Properties;
using Newtonsoft.Json;
using System;
using System.Reflection;
using System.Xml.Linq;
using System.IO;
using Solmeren.Common;

namespace Legislator.Configuration.Models
{
    public class RegisterData : IConfigFileItem<RegisterData>
    {
        public const string DEFAULT_SKIN = "Office 2013 Dark Gray";

        /// <summary>
        /// Kept private, so its value only comes from XML and is only used to work out Journal when
        /// the file gives no Journal attribute.
        /// </summary>
        private string DbName { get; set; }
        public string Skin { get; set; }
        public bool Registered { get; set; }
        public bool SplashDisabled { get; set; }
        public string ApplicationPath { get; private set; }
        public OfficialJournal Journal { get; set; }

        public string ElementName => "Register";

        public bool IsFreeVersion { get; set; }

        [JsonIgnore]
        public RegisterData Default
        {
            get
            {
                return new RegisterData()
                {
                    ApplicationPath = string.Empty,
                    DbName = string.Empty,
                    IsFreeVersion = false,
                    Journal = OfficialJournal.DzU,
                    Registered = false,
                    Skin = RegisterData.DEFAULT_SKIN,
                    SplashDisabled = false,
                };
            }
        }

        public XElement GetData()
        {
            return new XElement(ElementName,

                new XAttribute(nameof(Journal), (int)Journal),
                new XAttribute(nameof(SplashDisabled), SplashDisabled),
                new XAttribute(nameof(ApplicationPath), Path.GetDirectoryName(Assembly.GetEntryAssembly().Location)),
                new XAttribute(nameof(Skin), Skin ?? DEFAULT_SKIN),
                new XAttribute(nameof(Registered), Registered),
                new XAttribute(nameof(DbName), DbName ?? string.Empty),
                new XAttribute(nameof(IsFreeVersion), IsFreeVersion));
        }

        public RegisterData LoadData(XElement e)
        {
            if (e.IsNotNull())
            {
                DbName = e.Attribute(nameof(DbName)).Value(string.Empty);

                // An explicit Journal attribute wins. The name-based lookup is used only when
                // DbName is set and Journal is absent or empty.
                if (DbName.IsNotNullOrEmpty() && e.Attribute(nameof(Journal)).Value().IsNullOrEmpty())
                {
                    Journal = GetOfficialJournalByDbName(DbName);
                }
                else
                {
                    // When the attribute is missing, the fallback string "6" is parsed and cast to
                    // the enum.
                    Journal = (OfficialJournal)e.Attribute(nameof(Journal)).Value("6").ToInt();
                }

                Skin = e.Attribute(nameof(Skin)).Value(DEFAULT_SKIN);
                Registered = e.Attribute(nameof(Registered)).Value("False").ToBoolean();
                // Stored for reading only. GetData() replaces it with the current executable
                // directory on save.
                ApplicationPath = e.Attribute(nameof(ApplicationPath)).Value();
                SplashDisabled = e.Attribute(nameof(SplashDisabled)).Value().ToBoolean();
                IsFreeVersion = e.Attribute(nameof(IsFreeVersion)).Value().ToBoolean();
            }

            return this;
        }

        private OfficialJournal GetOfficialJournalByDbName(string dbName)
        {
            var result = OfficialJournal.DzU;

            // The comparison ignores case. An unknown name gives DzU, the same as the first case.
            switch (dbName.ToLower())
            {
                case "epoczta3_muw": result = OfficialJournal.DzU; break;
                case "epoczta3_puw": result = OfficialJournal.MP; break;
                case "epoczta3_ouw": result = OfficialJournal.MO; break;
                case "epoczta3_luw": result = OfficialJournal.D; break;
                case "epoczta3_duw": result = OfficialJournal.UR; break;
                case "epoczta3_uwl": result = OfficialJournal.UWŁ; break;
                case "epoczta3_uwb": result = OfficialJournal.UWBB; break;
                case "epoczta3_suw": result = OfficialJournal.UWŚ; break;
                case "epoczta3_zuw": result = OfficialJournal.UWZZ; break;
                case "epoczta3_kuw": result = OfficialJournal.UK; break;
                case "epoczta3_uwk": result = OfficialJournal.UWK; break;
                case "epoczta3_uwm": result = OfficialJournal.UWM; break;
                case "epoczta3_uwp": result = OfficialJournal.UWPO; break;
                case "epoczta3_lub": result = OfficialJournal.U; break;
                case "epoczta3_uww": result = OfficialJournal.UWW; break;
                case "epoczta3_uwo": result = OfficialJournal.UWO; break;
                case "epoczta3_nbp": result = OfficialJournal.NBP; break;
                case "epoczta3_minrol": result = OfficialJournal.UMG; break;
                default: result = OfficialJournal.DzU; break;
            }

            return result;
        }
    }
}
