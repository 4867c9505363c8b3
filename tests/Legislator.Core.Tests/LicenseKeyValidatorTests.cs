/*
 * Runs the validators program's Main, takes the licence key validator from the container and
 * checks that a well-formed key gets LicenseType.UNKNOWN and fails validation, and that an empty
 * key fails with an empty message.
 */
using Legislator.Security.Controllers;
using Legislator.Security.Models;
using Xunit;

namespace Legislator.Core.Tests
{
    public class LicenseKeyValidatorTests
    {
        [Fact]
        public void KeysAreRefusedWithoutTheLicenceTablesAndAnEmptyKeyWithoutAMessage()
        {
            // Main runs before the container is asked for the validator.
            Legislator.Security.Validators.Program.Main();
            var validator = Legislator.DependencyInjection.DependencyInjectionController.Instance.GetInstance<ILicenseKeyValidatorControllerSingleton>();
            const string key = "12345678-23456789-34567890-45678901-56789012-67890123-78901234";

            Assert.Equal(LicenseType.UNKNOWN, validator.GetLicenseType(key));
            Assert.False(validator.IsValid(key, "5250008198", LicenseType.Standard));
            Assert.False(validator.IsValid(string.Empty, "5250008198", LicenseType.Standard, out string message));
            Assert.Equal(string.Empty, message);
        }
    }
}
