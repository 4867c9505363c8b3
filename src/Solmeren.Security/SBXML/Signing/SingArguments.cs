/*
 * Carries the inputs of one signing run: source and destination paths, countersign and
 * qualified-only choices, proxy and TSA settings, a SignSettings, two string arrays and a document
 * date.
 */
using System.Security.Cryptography.X509Certificates;
using Solmeren.Common;
using Solmeren.CommonClasses.Networking;
using Solmeren.Security.Properties;
using Solmeren.Zipx;
using CommonShared;
using CommonShared.EventArguments;
using CommonShared.Events;
using CommonShared.Events.Status;

namespace Solmeren.Security.SBXML.Signing
{
    public class SingArguments
    {
        public string sourceFilePath { get; set; }
        public string destFilePath { get; set; }
        public bool overwriteDestFile { get; set; }
        public bool qualifiedOnly { get; set; }
        public CounterSignOption couterSign { get; set; }
        public TspProxySettings proxy { get; set; }
        public SignSettings Settings { get; set; }
        public string[] startWith { get; set; }
        public string[] withoutFiles { get; set; }
        public System.DateTime documentDate { get; set; }

        /// <summary>
        /// Defaults proxy to a new TspProxySettings, whose constructor reads the system proxy for
        /// the default TSA address, and sets couterSign to csoExcluded.
        /// </summary>
        public SingArguments()
        {
            proxy = new TspProxySettings();
            couterSign = CounterSignOption.csoExcluded;
        }
    }
}
