using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SBXML.Signing;

namespace Solmeren.Security.Forms
{
    /// <summary>
    /// Usługa do podpisywania dokuemntu XML podpisem XAdES.
    /// </summary>
    public class SigningFormServiceImp : ISigningFormService
    {
        /// <summary>
        /// Metoda podpisuje dokument XML
        /// </summary>
        /// <param name="args">Argumenty podpisu</param>
        public bool SignAsync(SingArguments args)
        {
            //Inicjalizacja
            SigningController.Initialize();
            // Settings are passed by ref, so a settings object chosen or replaced during signing
            // ends up in this local copy and not in args.Settings.
            SignSettings signSetting = args.Settings;
            bool result = SigningFormController.SignAsync(args.sourceFilePath, args.destFilePath,
                 args.overwriteDestFile, args.qualifiedOnly, args.couterSign, args.proxy,
                 ref signSetting, null, null, args.documentDate, false, true);
            // The result of SigningFormController.SignAsync is returned to the caller.
            return result;
        }
    }
}
