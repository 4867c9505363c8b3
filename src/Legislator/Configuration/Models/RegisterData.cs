/*
 * Converts registration and display settings to and from a "Register" XML element that serves as
 * one item of the configuration file. LoadData fills an existing instance from attributes and
 * returns it, GetData writes the current values back, and Default gives a fresh instance with
 * starting values. The official journal comes from its own attribute, or else is derived from a
 * stored database name through a fixed lookup. The database name stays private, but GetData writes
 * it back, so it survives a load and save round trip.
 */
using Solmeren.Common.Enumerations;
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
        /// <summary>
        /// Serves as the Default skin and as the fallback when the Skin attribute is absent on load
        /// or the property is null on save.
        /// </summary>
        public const string DEFAULT_SKIN = "Office 2013 Dark Gray";

        /// <summary>
        /// Kept private, so its value only comes from XML and is only used to work out Journal when
        /// the file gives no Journal attribute.
        /// </summary>
        private string DbName { get; set; }
        public string Skin { get; set; }
        public bool Registered { get; set; }
        public bool SplashDisabled { get; set; }
        /// <summary>
        /// Only this class sets it: Default sets it to empty and LoadData copies it from the file.
        /// </summary>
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
                    Journal = OfficialJournal.MAZOWIECKI,
                    Registered = false,
                    Skin = RegisterData.DEFAULT_SKIN,
                    SplashDisabled = false,
                };
            }
        }

        public XElement GetData()
        {
            // Journal is written as its integer value, which LoadData parses back with ToInt.
            // ApplicationPath is taken from the running entry assembly, not from the loaded value.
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
                // A missing attribute leaves DbName empty, so the name lookup below is skipped.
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

            // Returning this allows chaining such as new RegisterData().LoadData(e). A null
            // element returns the instance unchanged.
            return this;
        }

        private OfficialJournal GetOfficialJournalByDbName(string dbName)
        {
            // Example: "ePoczta3_PUW" lower-cases to "epoczta3_puw" and gives PODKARPACKI.
            var result = OfficialJournal.MAZOWIECKI;

            // The comparison ignores case. An unknown name gives MAZOWIECKI, the same as the first case.
            switch (dbName.ToLower())
            {
                case "epoczta3_muw": result = OfficialJournal.MAZOWIECKI; break;
                case "epoczta3_puw": result = OfficialJournal.PODKARPACKI; break;
                case "epoczta3_ouw": result = OfficialJournal.OPOLSKI; break;
                case "epoczta3_luw": result = OfficialJournal.LUBUSKI; break;
                case "epoczta3_duw": result = OfficialJournal.DOLNOSLASKI; break;
                case "epoczta3_uwl": result = OfficialJournal.LODZKI; break;
                case "epoczta3_uwb": result = OfficialJournal.PODLASKI; break;
                case "epoczta3_suw": result = OfficialJournal.SWIETOKRZYSKI; break;
                case "epoczta3_zuw": result = OfficialJournal.ZACHODNIOPOMORSKI; break;
                case "epoczta3_kuw": result = OfficialJournal.KUJAWSKO_POMORSKI; break;
                case "epoczta3_uwk": result = OfficialJournal.SLASKI; break;
                case "epoczta3_uwm": result = OfficialJournal.MALOPOPLSKI; break;
                case "epoczta3_uwp": result = OfficialJournal.POMORSKI; break;
                case "epoczta3_lub": result = OfficialJournal.LUBELSKI; break;
                case "epoczta3_uww": result = OfficialJournal.WIELKOPOLSKI; break;
                case "epoczta3_uwo": result = OfficialJournal.WARMINSKO_MAZURSKI; break;
                case "epoczta3_nbp": result = OfficialJournal.NARODOWY_BANK_POLSKI; break;
                case "epoczta3_minrol": result = OfficialJournal.MINISTRA_ROLNICTWA_I_ROZWOJU_WSI; break;
                default: result = OfficialJournal.MAZOWIECKI; break;
            }

            return result;
        }
    }
}
