// Stand-in for the SecureBlackbox units SBTSPClient, SBHTTPTSPClient, SBHTTPSClient, SBSimpleSSL: an RFC 3161
// time-stamp client that POSTs a TimeStampReq (BouncyCastle) over HTTP to the URL it is given, and the
// time-stamp token it brings back.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Org.BouncyCastle.Asn1.Nist;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509;
using SBCustomCertStorage;
using SBX509;

namespace SBSimpleSSL
{
    /// <summary>A failed connection to a server.</summary>
    public class EElSimpleSSLClientError : Exception
    {
        public EElSimpleSSLClientError(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}

namespace SBHTTPSClient
{
    public enum TSBHTTPKeepAlivePolicy { kapStandardDefined, kapPreferKeepAlive, kapRelyOnServer, kapKeepAlivesDisabled }

    /// <summary>The HTTP settings of a client (its proxy and keep-alive policy).</summary>
    public class TElHTTPSClient : IDisposable
    {
        public bool UseHTTPProxy { get; set; }
        public string HTTPProxyHost { get; set; }
        public int HTTPProxyPort { get; set; }
        public string HTTPProxyUsername { get; set; }
        public string HTTPProxyPassword { get; set; }
        public TSBHTTPKeepAlivePolicy KeepAlivePolicy { get; set; }

        /// <summary>POSTs the body and returns the answer's body.</summary>
        internal byte[] Post(string url, string contentType, byte[] body)
        {
            // Requests go through .NET's HttpWebRequest instead of the library's own HTTP and TLS
            // code, so TLS settings that the real SecureBlackbox client offers have no counterpart
            // in this stub.
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = contentType;
            // Keep-alive is only on or off here: every policy except kapKeepAlivesDisabled behaves
            // the same, whereas in SecureBlackbox the policies are treated as distinct.
            request.KeepAlive = KeepAlivePolicy != TSBHTTPKeepAlivePolicy.kapKeepAlivesDisabled;
            if (UseHTTPProxy && !string.IsNullOrEmpty(HTTPProxyHost))
            {
                var proxy = new WebProxy(HTTPProxyHost, HTTPProxyPort);
                if (!string.IsNullOrEmpty(HTTPProxyUsername))
                {
                    proxy.Credentials = new NetworkCredential(HTTPProxyUsername, HTTPProxyPassword);
                }
                request.Proxy = proxy;
            }
            try
            {
                using (Stream stream = request.GetRequestStream())
                {
                    stream.Write(body, 0, body.Length);
                }
                using (var response = (HttpWebResponse)request.GetResponse())
                using (Stream stream = response.GetResponseStream())
                {
                    var ms = new MemoryStream();
                    stream.CopyTo(ms);
                    return ms.ToArray();
                }
            }
            catch (WebException e)
            {
                if (e.InnerException is SocketException)
                {
                    throw e.InnerException;
                }
                throw new SBSimpleSSL.EElSimpleSSLClientError(e.Message, e);
            }
        }

        public void Dispose()
        {
        }
    }
}

namespace SBTSPClient
{
    public abstract class TElCustomTSPClient : IDisposable
    {
        /// <summary>The digest of the stamped data; the code asks for SHA-256 (28934), which the stand-in always uses.</summary>
        public int HashAlgorithm { get; set; }

        /// <summary>A time-stamp token (DER CMS SignedData) over the data.</summary>
        internal abstract byte[] Stamp(byte[] data);

        public virtual void Dispose()
        {
        }
    }

    /// <summary>A time-stamp token: its time, its certificates and its signer.</summary>
    public class TElClientTSPInfo
    {
        private readonly TimeStampToken token;

        internal TElClientTSPInfo(byte[] encoded)
        {
            token = new TimeStampToken(new CmsSignedData(encoded));
            var certificates = new TElMemoryCertStorage();
            foreach (X509Certificate certificate in token.GetCertificates().EnumerateMatches(null))
            {
                var copy = new TElX509Certificate();
                copy.LoadFromBuffer(certificate.GetEncoded());
                certificates.Add(copy, false);
            }
            Certificates = certificates;
        }

        public DateTime Time { get { return token.TimeStampInfo.GenTime.ToUniversalTime(); } }

        public TElCustomCertStorage Certificates { get; private set; }

        public TElX509Certificate GetSignerCertificate()
        {
            return Certificates.Certificates.FirstOrDefault(c => token.SignerID.Match(c.Bc));
        }

        /// <summary>True when the token's signature holds and it stamps exactly this data.</summary>
        internal bool Covers(byte[] data)
        {
            TElX509Certificate signer = GetSignerCertificate();
            if (signer == null)
            {
                return false;
            }
            try
            {
                token.Validate(signer.Bc);
            }
            catch (Exception)
            {
                return false;
            }
            byte[] digest = DigestUtilities.CalculateDigest(token.TimeStampInfo.MessageImprintAlgOid, data);
            return digest.SequenceEqual(token.TimeStampInfo.GetMessageImprintDigest());
        }
    }
}

namespace SBHTTPTSPClient
{
    public class TElHTTPTSPClient : SBTSPClient.TElCustomTSPClient
    {
        public TElHTTPTSPClient()
        {
            HTTPClient = new SBHTTPSClient.TElHTTPSClient();
        }

        public SBHTTPSClient.TElHTTPSClient HTTPClient { get; set; }

        public string URL { get; set; }

        internal override byte[] Stamp(byte[] data)
        {
            var generator = new TimeStampRequestGenerator();
            generator.SetCertReq(true);
            BigInteger nonce = BigInteger.ValueOf(DateTime.UtcNow.Ticks);
            TimeStampRequest request = generator.Generate(NistObjectIdentifiers.IdSha256, DigestUtilities.CalculateDigest("SHA-256", data), nonce);
            byte[] answer = HTTPClient.Post(URL, "application/timestamp-query", request.GetEncoded());
            var response = new TimeStampResponse(answer);
            response.Validate(request);
            if (response.TimeStampToken == null)
            {
                throw new SBXMLDefs.EElXMLSecurityError("Time-stamp refused: " + response.GetStatusString());
            }
            return response.TimeStampToken.GetEncoded();
        }
    }
}
