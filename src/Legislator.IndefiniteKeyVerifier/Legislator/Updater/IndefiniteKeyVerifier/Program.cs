/*
 * Reads an update package date from the first argument, then checks the stored license key against
 * it and reports the outcome as both a console word and the process exit code. Configuration and
 * security start-up run first, so that the controllers resolved from DependencyInjectionController
 * are ready. Next the config file is loaded if needed, and the standard key is validated against
 * the default institution's TaxId. Only keys marked indefinite are compared with the date. Any
 * exception is logged if possible and reported as Exception.
 */
using System;
using Legislator.Configuration.Controllers;
using Legislator.DependencyInjection;

namespace Legislator.Updater.IndefiniteKeyVerifier
{
    /// <summary>
    /// The numeric values are the exit codes. Each return also prints the member's name, so callers
    /// can read either one.
    /// </summary>
    enum ProgramResult
    {
        UpdateIsRecommended = 0,
        UpdateIsNotRecommended = 1,
        None = 2,
        Exception = 3,
        Valid = 4,
    }
    class Program
    {
        static int Main(string[] args)
        {
            try
            {
                // With no argument there is no date to compare, so the program exits with
                // Exception rather than None.
                if (args.IsNull() || args.Length == 0)
                {
                    Console.WriteLine("Nie przekazano daty pakietu aktualizacyjnego! Nie można sprawdzić czy ważność klucza jest odpowiednia.");
                    return (int)ProgramResult.Exception;
                }
                DateTime updateDate = args[0].ToDateTime();
                Configuration.Program.Main();
                Security.Validators.Program.Main();
                IConfigFileControllerSingleton configFileController = DependencyInjectionController.Instance.GetInstance<IConfigFileControllerSingleton>();
                if (configFileController.ConfigFile.IsNull())
                {
                    // The config is loaded only when none is present yet. If it is still null
                    // afterwards, control falls through to None.
                    configFileController.LoadConfigFile(null, false);
                }
                if (configFileController.ConfigFile.IsNotNull())
                {
                    if (configFileController.ConfigFile.StandardKey.Key.IsNotNullOrEmpty())
                    {
                        Security.Controllers.ILicenseKeyValidatorControllerSingleton licenseController = DependencyInjectionController.Instance.GetInstance<Security.Controllers.ILicenseKeyValidatorControllerSingleton>();
                        var keyLicenseType = licenseController.GetLicenseType(configFileController.ConfigFile.StandardKey.Key);
                        bool isValid = licenseController.IsValid(configFileController.ConfigFile.StandardKey.Key, configFileController.ConfigFile.Institutions.GetDefault().TaxId, keyLicenseType);
                        if (isValid)
                        {
                            // KeyInfo is read after IsValid, which is the call that precedes it on
                            // the same controller.
                            if (licenseController.KeyInfo.IndefiniteKey)
                            {
                                // The comparison is strict. An update dated on the expiration day
                                // itself gives UpdateIsRecommended, and one dated a day later
                                // gives UpdateIsNotRecommended.
                                if (updateDate > licenseController.KeyInfo.ExpirationDate)
                                {
                                    Console.WriteLine("UpdateIsNotRecommended");
                                    return (int)ProgramResult.UpdateIsNotRecommended;
                                }
                                else
                                {
                                    Console.WriteLine("UpdateIsRecommended");
                                    return (int)ProgramResult.UpdateIsRecommended;
                                }
                            }
                            else
                            {
                                // A valid key that is not marked indefinite reports Valid without
                                // checking the update date.
                                Console.WriteLine("Valid");
                                return (int)ProgramResult.Valid;
                            }
                        }
                    }
                }
                // Reached when there is no config, the key is empty, or validation fails.
                Console.WriteLine("None");
                return (int)ProgramResult.None;
            }
            catch (Exception ex)
            {
                // Logging is wrapped so that a failure while logging still returns the Exception
                // code.
                try
                {
                    ILogFileControllerSingleton logFileController = DependencyInjectionController.Instance.GetInstance<ILogFileControllerSingleton>();
                    logFileController.LogException(ex, null);
                }
                catch
                {
                }
                Console.WriteLine("Exception");
                return (int)ProgramResult.Exception;
            }
        }
    }
}
