using System.Runtime.InteropServices;
using System.Net;

namespace Legislator.Magic.Document.Model.LayoutAPI.Utils {
    /// <summary>
    /// Once one probe request succeeds, later IsConnected calls skip the web request and rely only
    /// on the WinInet route check.
    /// </summary>
    public static class InternetHelper {
        static bool ForceIsConnected = false;

        /// <summary>
        /// Returns true if the current application has a default route to the internet.
        /// Uses the WinInet.dll interface for the same.
        /// </summary>
        [DllImport("WININET", CharSet = CharSet.Auto)]
        extern static bool InternetGetConnectedState(ref InternetConnectionState lpdwFlags, int dwReserved);

        /// <summary>
        /// The return value of the native call is ignored; with no route the flags stay at the
        /// value WinInet leaves in them, starting from NONE.
        /// </summary>
        public static InternetConnectionState GetState() {
            InternetConnectionState connectionState = InternetConnectionState.NONE;
            InternetGetConnectedState(ref connectionState, 0);
            return connectionState;
        }

        /// <summary>
        /// Checks if the underlying machine has a default route setup for the internet. 
        /// Doesn't guarantee connectivity to a specific internet address.
        /// </summary>
        public static bool IsConnected(IWebProxy proxy) {
            InternetConnectionState connectionState = InternetConnectionState.NONE;
            bool result = InternetGetConnectedState(ref connectionState, 0);

            // ForceIsConnected short-circuits the probe after the first success, so a later loss
            // of reachability is detected only through WinInet.
            if (result && !ForceIsConnected) {
                try {
                    // Any failure here, including a timeout after 5000 ms or a proxy rejection,
                    // turns the result into false.
                    var request = System.Net.WebRequest.Create("http://google.com");
                    request.Proxy = proxy;
                    request.Timeout = 5000; // 5 seconds
                    using (var response = request.GetResponse()) {
                        result = true;
                        ForceIsConnected = true;
                    }
                } catch {
                    result = false;
                }
            }

            return result;
        }
    }
}
