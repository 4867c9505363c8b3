// Stand-in for the SecureBlackbox unit SBWinCertStorage: the system certificate stores, read through
// System.Security X509Store (under Mono the stores in the user's .mono folder).
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using SBCustomCertStorage;
using SBStringList;
using SBX509;

namespace SBWinCertStorage
{
    public enum TSBStorageType { stSystem }

    public enum TSBStorageAccessType { atCurrentService, atCurrentUser, atCurrentUserGroupPolicy, atLocalMachine, atLocalMachineEnterprise, atLocalMachineGroupPolicy }

    public class TElWinCertStorage : TElCustomCertStorage
    {
        private static readonly string[] KnownStores = { "MY", "AddressBook", "ROOT", "CA", "TrustedPeople", "TrustedPublisher" };

        public TElWinCertStorage()
        {
            StorageType = TSBStorageType.stSystem;
            AccessType = TSBStorageAccessType.atCurrentUser;
            SystemStores = new TElStringList();
        }

        public TSBStorageType StorageType { get; set; }

        public TSBStorageAccessType AccessType { get; set; }

        /// <summary>Names of the system stores read ("MY", "ROOT", "CA", "AddressBook" …); all known ones when empty.</summary>
        public TElStringList SystemStores { get; private set; }

        /// <summary>
        /// The accessType argument is not read and the list is always the fixed KnownStores, unlike
        /// SecureBlackbox, which lists the stores the system actually holds for that access type.
        /// </summary>
        public static void GetAvailableStores(TElStringList stores, TSBStorageAccessType accessType)
        {
            foreach (string name in KnownStores)
            {
                stores.Add(name);
            }
        }

        /// <summary>
        /// X509Store knows only two locations, so the service and user group-policy access types
        /// fall back to CurrentUser, and the enterprise and machine group-policy types fall back to
        /// LocalMachine. SecureBlackbox opens each of these as its own system store location.
        /// </summary>
        internal static StoreLocation Location(TSBStorageAccessType accessType)
        {
            return accessType == TSBStorageAccessType.atLocalMachine || accessType == TSBStorageAccessType.atLocalMachineEnterprise
                || accessType == TSBStorageAccessType.atLocalMachineGroupPolicy ? StoreLocation.LocalMachine : StoreLocation.CurrentUser;
        }

        internal static X509Store OpenStore(string name, StoreLocation location)
        {
            switch (name.ToUpperInvariant())
            {
                case "MY": return new X509Store(StoreName.My, location);
                case "ROOT": return new X509Store(StoreName.Root, location);
                case "CA": return new X509Store(StoreName.CertificateAuthority, location);
                case "ADDRESSBOOK": return new X509Store(StoreName.AddressBook, location);
                case "TRUSTEDPEOPLE": return new X509Store(StoreName.TrustedPeople, location);
                case "TRUSTEDPUBLISHER": return new X509Store(StoreName.TrustedPublisher, location);
                default: return new X509Store(name, location);
            }
        }

        private string readKey;
        private List<TElX509Certificate> read;

        /// <summary>Read from the stores when the chosen stores change, so a loop over the storage reads them once.</summary>
        internal override IList<TElX509Certificate> List
        {
            get
            {
                string key = SystemStores.Text + "|" + AccessType;
                if (read != null && key == readKey)
                {
                    return read;
                }
                var result = new List<TElX509Certificate>();
                var names = new List<string>(SystemStores.Items);
                foreach (string name in names.Count > 0 ? (IEnumerable<string>)names : KnownStores)
                {
                    X509Store store = OpenStore(name, Location(AccessType));
                    try
                    {
                        store.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly);
                        foreach (X509Certificate2 certificate in store.Certificates)
                        {
                            result.Add(new TElX509Certificate(certificate));
                        }
                    }
                    catch (System.Security.Cryptography.CryptographicException)
                    {
                        // A store that does not exist holds no certificates.
                    }
                    finally
                    {
                        store.Close();
                    }
                }
                readKey = key;
                read = result;
                return result;
            }
        }
    }
}
