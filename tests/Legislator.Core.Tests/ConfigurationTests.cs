/*
 * Tests the configuration controller against a Legislator folder inside the temporary
 * XDG_DATA_HOME that LocalApplicationDataTest sets up. The collection attribute keeps these tests
 * from running in parallel with the other tests that share that folder. Saving with one controller
 * and loading with a new one shows that institutions and proxy settings survive the round trip,
 * and that a save after a partial load keeps the sections that load skipped. The remaining tests
 * cover the default-path pointer file, how the default institution is chosen, how the journal is
 * read from a Register element and how the proxy is built from ProxyData.
 */
using System.IO;
using System.Net;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Configuration.Models;
using Legislator.DependencyInjection;
using Solmeren.Common.Enumerations;
using Solmeren.Common.Interfeces.Networking;
using Xunit;

namespace Legislator.Core.Tests
{
    [Collection("LocalApplicationData")]
    public class ConfigurationTests : LocalApplicationDataTest
    {
        [Fact]
        public void ConfigurationIsLoadedChangedSavedAndReadBack()
        {
            // Main runs before the container is asked, and the assert checks that the interface
            // then resolves to ConfigFileControllerSingleton.
            Legislator.Configuration.Program.Main();
            var controller = new ConfigFileControllerSingleton();
            Assert.IsType<ConfigFileControllerSingleton>(DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>());

            controller.LoadConfigFile();
            controller.ConfigFile.Institutions.Add(new InstitutionData { Name = "Urząd Miasta Przykładowo", TaxId = "5250008198", IsMain = true });
            controller.ConfigFile.Proxy = new ProxyData
            {
                UseProxy = true, CustomProxy = true, Address = "proxy.local", Port = 3128,
                CredentialsType = ProxyCredentialsType.UseCredentials, UserName = "jan", Password = "tajne", Domain = "URZAD",
            };
            controller.SaveAs(controller.GetDefaultFilePath());

            // A second controller reads the file back, so the checks see what was written to disk,
            // not the first controller's memory.
            var reader = new ConfigFileControllerSingleton();
            reader.LoadConfigFile();

            Assert.Equal(Path.Combine(LegislatorDirectory, ConfigFile.DEFAULT_FILE_NAME), reader.ConfigFile.FilePath);
            Assert.Equal("5250008198", reader.ConfigFile.Institutions.GetDefault().TaxId);
            Assert.Equal(ProxyCredentialsType.UseCredentials, reader.ConfigFile.Proxy.CredentialsType);
            // The custom proxy becomes a WebProxy on port 3128, with the user name carried in a
            // NetworkCredential.
            var proxy = (WebProxy)reader.ConfigFile.Proxy.GetProxy();
            Assert.Equal(3128, proxy.Address.Port);
            Assert.Equal("jan", ((NetworkCredential)proxy.Credentials).UserName);
        }

        [Fact]
        public void AConfigurationReadInPartKeepsTheSectionsItSkippedWhenSaved()
        {
            var controller = new ConfigFileControllerSingleton();
            controller.LoadConfigFile();
            controller.ConfigFile.Proxy = new ProxyData { UseProxy = true, CustomProxy = true, Address = "proxy.local", Port = 3128 };
            controller.SaveAs(controller.GetDefaultFilePath());

            var partial = new ConfigFileControllerSingleton();
            // Passing false as the second argument reads the file only in part. The save that
            // follows must still write the proxy section back, as the fresh reader below confirms.
            partial.LoadConfigFile(null, false);
            partial.Save();

            var reader = new ConfigFileControllerSingleton();
            reader.LoadConfigFile();
            Assert.Equal(3128, ((WebProxy)reader.ConfigFile.Proxy.GetProxy()).Address.Port);
        }

        [Fact]
        public void ThePointerFileChoosesTheConfigurationOnlyWhileItsFileExists()
        {
            var controller = new ConfigFileControllerSingleton();
            string other = Path.Combine(controller.DefaultDirectory, "Inny.conf");
            // The pointer names Inny.conf, but GetDefaultFilePath still returns the default file
            // while Inny.conf does not exist. Writing a minimal Register file to Inny.conf makes
            // the pointer take effect.
            controller.SetDefaultFilePath(other);

            Assert.Equal(Path.Combine(LegislatorDirectory, ConfigFile.DEFAULT_FILE_NAME), controller.GetDefaultFilePath());

            File.WriteAllText(other, "<Register />");
            Assert.Equal(other, controller.GetDefaultFilePath());
        }

        [Fact]
        public void TheMainInstitutionIsTheDefaultElseTheFirst()
        {
            // GetDefault returns the institution marked IsMain (here TaxId 2). With no main
            // institution it falls back to the first (TaxId 1), and with an empty list it gives an
            // institution whose TaxId is the empty string.
            var institutions = new InstitutionsData { new InstitutionData { TaxId = "1" }, new InstitutionData { TaxId = "2", IsMain = true } };
            Assert.Equal("2", institutions.GetDefault().TaxId);

            institutions[1].IsMain = false;
            Assert.Equal("1", institutions.GetDefault().TaxId);

            Assert.Equal(string.Empty, new InstitutionsData().GetDefault().TaxId);
        }

        [Fact]
        public void TheJournalComesFromTheAttributeElseFromTheOfficeDatabaseName()
        {
            // Without a Journal attribute the journal follows DbName, so EPOCZTA3_UWP gives
            // POMORSKI. A Journal attribute takes precedence over DbName, so 7 gives OPOLSKI. Any
            // other DbName, or none at all, gives MAZOWIECKI.
            Assert.Equal(OfficialJournal.POMORSKI, new RegisterData().LoadData(XElement.Parse("<Register DbName=\"EPOCZTA3_UWP\" />")).Journal);
            Assert.Equal(OfficialJournal.OPOLSKI, new RegisterData().LoadData(XElement.Parse("<Register DbName=\"epoczta3_uwp\" Journal=\"7\" />")).Journal);
            Assert.Equal(OfficialJournal.MAZOWIECKI, new RegisterData().LoadData(XElement.Parse("<Register DbName=\"inna\" />")).Journal);
            Assert.Equal(OfficialJournal.MAZOWIECKI, new RegisterData().LoadData(XElement.Parse("<Register />")).Journal);
        }

        [Fact]
        public void TheProxyIsNoneWhenOffAndTheSystemOneWhenNotCustom()
        {
            // With UseProxy off, GetProxy returns null even though an address is set.
            var proxy = new ProxyData().Default;
            proxy.Address = "proxy.local";
            Assert.Null(proxy.GetProxy());

            // With UseProxy on but CustomProxy off, the address set above is not used as the host
            // for the target.
            proxy.UseProxy = true;
            var target = new System.Uri("http://example.org/");
            Assert.NotEqual("proxy.local", proxy.GetProxy().GetProxy(target).Host);

            // A custom proxy with the default credentials type carries no credentials, and None
            // survives the round trip through GetData and LoadData.
            proxy.CustomProxy = true;
            var custom = (WebProxy)proxy.GetProxy();
            Assert.Null(custom.Credentials);
            Assert.Equal(ProxyCredentialsType.None, new ProxyData().LoadData(proxy.GetData()).CredentialsType);
        }
    }
}
