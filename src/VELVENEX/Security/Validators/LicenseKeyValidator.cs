/*
 * Checks license keys against the main institution's tax id, expiry and license type, and logs
 * each rejection reason through ConfigFile.Log. Every public overload leads to one of two workers.
 * The general worker rejects the Default, ETJ and Magic types, while the private typed worker
 * accepts only the exact type it is given. Both parse the key into a LicenseKeyInfo, run the same
 * ordered checks, compare indefinite keys against the entry assembly's build timestamp, and let
 * OnBlackList handlers veto the key last. An exception anywhere in these steps yields false.
 */
using System;
using System.IO;
using System.Reflection;
using VELVENEX.Configuration;
using CommonShared.Extensions;
using Solmeren.Common.Extensions;
using InstitutionData = Legislator.Configuration.Models.InstitutionData;
using Licensing = Legislator.Security.Models.LicenseKeyInfo;
using LicenseType = Legislator.Security.Models.LicenseType;

namespace VELVENEX.Security.Validators {
	/// <summary>
	/// Handlers receive message empty and isValid true, so a handler that changes nothing accepts
	/// the key.
	/// </summary>
	public delegate void ValidateKeyInCrm(string key, ref string message, ref bool isValid);

	public static class LicenseKeyValidator {
		/// <summary>
		/// Static and shared across the process; with no handler attached the blacklist step is
		/// skipped. With several handlers, all of them write to the same ref variables, so a later
		/// handler can overwrite an earlier verdict.
		/// </summary>
		public static event ValidateKeyInCrm OnBlackList;
		/// <summary>
		/// Returns false with err left empty when there is no main institution, its tax id is
		/// empty, or the key is empty.
		/// </summary>
		public static bool IsValidLicenseKey(string key, out string err) {
			err = string.Empty;
			var institution = ConfigFile.GetMainInstitutionData();
			return institution.IsNotNull() && institution.TaxId.IsNotNullOrEmpty() && key.IsNotNullOrEmpty() && IsValidLicenseKey(key, institution.TaxId, out err);
		}

		public static bool IsValidLicenseKey(string key) {
			return IsValidLicenseKey(key, ConfigFile.GetMainInstitutionData());
		}

		public static bool IsValidLicenseKey(string key, InstitutionData institution, out string err) {
			err = string.Empty;
			return institution.IsNotNull() && institution.TaxId.IsNotNullOrEmpty() && key.IsNotNullOrEmpty() && IsValidLicenseKey(key, institution.TaxId, out err);
		}

		public static bool IsValidLicenseKey(string key, InstitutionData institution) {
			string err = string.Empty;
			return IsValidLicenseKey(key, institution, out err);
		}

		public static bool IsDemoVersion(string key) {
			return GetLicenseType(key) == LicenseType.Demo;
		}

		/// <summary>
		/// A key that fails to parse reports Default, so IsDemoVersion is false for malformed keys.
		/// </summary>
		public static LicenseType GetLicenseType(string key) {
			try {
				var licensing = new Licensing(key);
				return licensing.Type;
			} catch {
				return LicenseType.Default;
			}
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, so err carries only the first
		/// reason found.
		/// </summary>
		public static bool IsValidLicenseKey(string key, string taxid, out string err) {
			err = string.Empty;
			try {
				var licensing = new Licensing(key);
				if (!licensing.IsValid) {
					err = "Nieprawidłowy klucz.";
					ConfigFile.Log(err);
					return false;
				}

				// The tax ids are compared as exact strings, with no normalisation.
				if (licensing.TaxNumber != taxid) {
					err = string.Format("NIP w kluczu niezgodny z NIPem instytucji - Instytcja: {0}, Klucz: {1}.", taxid, licensing.TaxNumber);
					ConfigFile.Log(err);
					return false;
				}

				// A dated key fails as soon as it is expired.
				if (!licensing.IndefiniteKey && licensing.ExpiredKey) {
					err = string.Format("Klucz utracił ważność: {0}. Skontaktuj się z Biurem Obsługi Klienta SOLMEREN PRO.", licensing.ExpirationDate.GetDateName());
					ConfigFile.Log(err);
					return false;
				}

				// An expired indefinite key stays usable with builds made before its
				// ExpirationDate. It fails only when the entry assembly's link time is later than
				// that date.
				if (licensing.IndefiniteKey && licensing.ExpiredKey && RetrieveLinkerTimestamp() > licensing.ExpirationDate) {
					err = string.Format("Używasz nowszej wersji programu. Klucz uprawnia Cię, do używania wersji wydanej przed: {0}.", licensing.ExpirationDate.GetDateName());
					ConfigFile.Log(err);
					return false;
				}

				// Every other type, Demo included, passes this check; ETJ and Magic keys must go
				// through the typed worker instead.
				if (licensing.Type == LicenseType.Default || licensing.Type == LicenseType.ETJ || licensing.Type == LicenseType.Magic) {
					err = string.Format("Klucz nie jest przeznaczony dla tej wersji Legislator. Zastosowano: '{0}'.", licensing.Type.GetDescription());
					ConfigFile.Log(err);
					return false;
				}

				string message = string.Empty;
				bool isValid = true;
				if (LicenseKeyValidator.OnBlackList.IsNotNull()) {
					LicenseKeyValidator.OnBlackList.Invoke(key, ref message, ref isValid);
					if (!isValid) {
						// A rejection without a message leaves err empty but is still logged.
						if (message.IsNotNullOrEmpty()) {
							err = message;
						}
						ConfigFile.Log(err);
						return false;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// An empty stored premium code counts as no ETJ license.
		/// </summary>
		public static bool IsValidEtjLicenseKey() {
			string code = ConfigFile.GetPremiumLicenseCode();
			return code.IsNotNullOrEmpty() && IsValidEtjLicenseKey(code);
		}

		public static bool IsValidEtjLicenseKey(string key, out string err) {
			err = string.Empty;
			return IsValidEtjLicenseKey(key, ConfigFile.GetMainInstitutionData().TaxId, LicenseType.ETJ, out err);
		}

		public static bool IsValidEtjLicenseKey(string key) {
			return IsValidEtjLicenseKey(key, ConfigFile.GetMainInstitutionData());
		}

		public static bool IsValidEtjLicenseKey(string key, InstitutionData institution) {
			string err = string.Empty;
			return IsValidEtjLicenseKey(key, institution.TaxId, LicenseType.ETJ, out err);
		}

		public static bool IsValidMagicLicenseKey(string key, string taxId, out string err) {
			err = string.Empty;
			return IsValidEtjLicenseKey(key, taxId, LicenseType.Magic, out err);
		}

		public static bool IsValidMagicLicenseKey(string key, out string err) {
			var instytution = ConfigFile.GetMainInstitutionData();
			err = string.Empty;
			return IsValidEtjLicenseKey(key, instytution.TaxId, LicenseType.Magic, out err);
		}

		public static bool IsValidEtjLicenseKey(string key, string taxid, out string err) {
			err = string.Empty;
			return IsValidEtjLicenseKey(key, taxid, LicenseType.ETJ, out err);
		}

		/// <summary>
		/// Runs the same checks as the general worker, except that the type check requires
		/// licenseType exactly, so a Magic key fails an ETJ check and the reverse.
		/// </summary>
		private static bool IsValidEtjLicenseKey(string key, string taxid, LicenseType licenseType, out string err) {
			err = string.Empty;
			try {
				var licensing = new Licensing(key);
				if (!licensing.IsValid) {
					err = "Nieprawidłowy klucz.";
					ConfigFile.Log(err);
					return false;
				}

				if (licensing.TaxNumber != taxid) {
					err = string.Format("NIP w kluczu niezgodny z NIPem instytucji - Instytucja: {0}, Klucz: {1}.", taxid, licensing.TaxNumber);
					ConfigFile.Log(err);
					return false;
				}

				if (!licensing.IndefiniteKey && licensing.ExpiredKey) {
					err = string.Format("Klucz utracił ważność: {0}. Skontaktuj się z Biurem Obsługi Klienta SOLMEREN PRO.", licensing.ExpirationDate.GetDateName());
					ConfigFile.Log(err);
					return false;
				}

				if (licensing.IndefiniteKey && licensing.ExpiredKey && RetrieveLinkerTimestamp() > licensing.ExpirationDate) {
					err = string.Format("Używasz nowszej wersji programu. Klucz uprawnia Cię, do używania wersji wydanej przed: {0}.", licensing.ExpirationDate.GetDateName());
					ConfigFile.Log(err);
					return false;
				}

				if (licensing.Type != licenseType) {
					err = string.Format("Klucz nie jest przeznaczony dla tej wersji Legislator. Zastosowano klucz '{0}' do wersji {1}.", licensing.Type.GetDescription(), licenseType.GetDescription());
					ConfigFile.Log(err);
					return false;
				}

				var message = string.Empty;
				var isValid = true;
				if (OnBlackList.IsNotNull()) {
					OnBlackList.Invoke(key, ref message, ref isValid);
					if (!isValid) {
						if (message.IsNotNullOrEmpty()) {
							err = message;
						}
						ConfigFile.Log(err);
						return false;
					}
				}
			} catch {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the first 2048 bytes of the entry assembly file. In the PE format the offset at
		/// 0x3c points to the header, and the link time, in seconds since 1970, sits 8 bytes past
		/// that offset.
		/// </summary>
		static DateTime RetrieveLinkerTimestamp() {
			string filePath = Assembly.GetEntryAssembly().Location;
			var buffer = new byte[2048];
			Stream stream = null;
			try {
				stream = new FileStream(filePath, FileMode.Open, FileAccess.Read);
				stream.Read(buffer, 0, 2048);
			} finally {
				if (stream != null)
					stream.Close();
			}

			int i = BitConverter.ToInt32(buffer, 0x3c);
			int secondsSince1970 = BitConverter.ToInt32(buffer, i + 8);
			var d1970 = new DateTime(1970, 1, 1, 0, 0, 0);
			d1970 = d1970.AddSeconds(secondsSince1970);

			// Adds only the whole-hour part of the local UTC offset, so a +5:30 zone adds 5 hours.
			d1970 = d1970.AddHours(TimeZone.CurrentTimeZone.GetUtcOffset(d1970).Hours);
			return d1970;
		}
	}
}
