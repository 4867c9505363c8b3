/*
 * Tests the seat licence file kept on a shared folder and how it counts computers against its
 * limit. OpenSharedLicFile writes App/AppPath.xml under the configuration folder, naming a share
 * folder under DataHome, and then asks the controller for the file, so it ends up as
 * Legislator.lic in that share. The tests cover the seat count against the maximum, reading the
 * file back, one seat per computer, and what happens to a file that is not XML.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Legislator.Configuration.Controllers;
using Legislator.Security.Network.Controllers;
using Legislator.Security.Network.Models;
using Xunit;

namespace Legislator.Core.Tests
{
    [Collection("LocalApplicationData")]
    public class SeatLicenceTests : LocalApplicationDataTest
    {
        private LicFile OpenSharedLicFile()
        {
            var configFileController = new ConfigFileControllerSingleton();
            string share = Path.Combine(DataHome, "share");
            Directory.CreateDirectory(share);
            Directory.CreateDirectory(Path.Combine(configFileController.DefaultDirectory, "App"));
            new XElement("AppPath", share).Save(Path.Combine(configFileController.DefaultDirectory, "App", "AppPath.xml"));
            return new LicFileControllerSingleton(configFileController).GetLicFile();
        }

        [Fact]
        public void TheSeatFileOnTheShareCountsItsUsers()
        {
            // With a maximum of 2 and two computers, Check is false. After one computer is removed
            // from a fresh read of the file, 1 of 2 seats is in use and Check is true.
            var licFile = OpenSharedLicFile().SetMaximum(2);
            licFile.AddComputer("jan", "PC1").AddComputer("anna", "PC2");

            Assert.Equal(Path.Combine(DataHome, "share", "Legislator.lic"), licFile.FileName);
            Assert.Equal(2, licFile.Current);
            Assert.False(licFile.Check());

            // A new LicFile on the same path shows that the limit and the users were saved to the
            // file.
            var again = new LicFile(licFile.FileName);
            Assert.Equal(2, again.Maximum);
            Assert.Equal(new[] { "jan", "anna" }, again.Users.Select(x => x.UserName));
            again.RemoveComputer("PC1");
            Assert.Equal(1, again.Current);
            Assert.True(again.Check());
        }

        [Fact]
        public void AComputerHoldsOneSeatAndNothingIsAddedWithoutALimit()
        {
            var licFile = OpenSharedLicFile();
            // With no maximum set, adding a computer throws a plain Exception and Check stays
            // false.
            Assert.Throws<Exception>(() => licFile.AddComputer("jan", "PC1"));
            Assert.False(licFile.Check());

            // A second user on the same computer does not take another seat; the first user keeps
            // it, so Current stays 1.
            licFile.SetMaximum(5).AddComputer("jan", "PC1").AddComputer("ewa", "PC1");
            Assert.Equal(1, licFile.Current);
            Assert.Equal("jan", licFile.Users.Single().UserName);
        }

        [Fact]
        public void ASeatFileThatIsNoXmlIsDeleted()
        {
            string path = Path.Combine(DataHome, "Legislator.lic");
            File.WriteAllText(path, "nie XML");

            // Reading a file that is not XML deletes the file and leaves both Maximum and Current
            // at 0.
            var licFile = new LicFile(path);

            Assert.False(File.Exists(path));
            Assert.Equal(0, licFile.Maximum);
            Assert.Equal(0, licFile.Current);
        }
    }
}
