/*
 * Turns licence type numbers, given as int or as numeric text, into display names and
 * LicencePluginTypeBestia values. It also defines a model that holds a licence check's message and
 * validity and picks a text colour from them. The string overloads parse first and then behave
 * like the int overloads. The colour depends on the editor skin read through the plugin
 * controller.
 */
using System;
using System.Drawing;

namespace GALRIZO.BestiaPlugin.CommonServices
{
    public static class LicenceTypeExtension
    {
         /// <summary>
         /// These are static fields, not constants, so any change to them alters the text that
         /// every later display call returns.
         /// </summary>
         public static string BudgedName = "Licencja ogólna";
         public static string StatementName= "Sprawozdania budżetu";

        public const int LicenceTypeBuded = 1;
        public const int LicenceTypeStatement = 2;

        public static string GetLicenceVersionDisplayText(this string version)
        {
            // A failed parse leaves val at 0, so "solmeren", an empty string or null is treated like
            // "0".
            int val = 0;
            int.TryParse(version, out val);
            return GetLicenceVersionDisplayText(val);
        }
        public static string GetLicenceVersionDisplayText(this int version)
        {
            string displayText = string.Empty;
            // Only the Budged and Statement members map to names; every other cast value falls to
            // the default text.
            switch ((LicencePluginTypeBestia) version)
            {
                    case LicencePluginTypeBestia.Budged:
                {
                    displayText = LicenceTypeExtension.BudgedName;
                    break;
                }
                    case LicencePluginTypeBestia.Statement:
                {
                    displayText = LicenceTypeExtension.StatementName;
                    break;
                }
                default:
                {
                    displayText = "Nieznana";
                    break;
                }
            }
            return displayText;
        }

        public static LicencePluginTypeBestia GetPluginType(this string version)
        {
            int val = 0;
            int.TryParse(version, out val);
            // The cast does no range check, so any parsed number, such as 7, becomes an enum value
            // even if it matches no named member.
            return (LicencePluginTypeBestia)val;
        }

        public static LicencePluginTypeBestia GetPluginType(this int version)
        {
            return (LicencePluginTypeBestia)version;
        }
        
    }

    /// <summary>
    /// model służący do prezentacji danych o licencji
    /// </summary>
    public class LicenceValidatingModel
    {
        public string Message { get; set; }
        public bool IsValid { get; set; }
        public LicencePluginTypeBestia LicenceTypeBestia { get; set; }

        public Color GetColor()
        {
            // The two dark skins take priority over validity: for them the text is WhiteSmoke
            // whether or not the licence is valid. Other skins get olive green when valid and red
            // otherwise.
            var skin = Plugin.ThisPlugin.GetPluginController().GetSkin();
            if (skin.Equals("Office 2016 Dark") || skin.Equals("Office 2016 Black"))
            {
                return Color.WhiteSmoke;
            }

            if (IsValid) {
                return Color.FromArgb(104, 114, 24);
            }
            return Color.Red;
        }
    }
}
