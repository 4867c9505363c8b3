// Stand-in for a public RFC 3161 time-stamp server (the code names time.certum.pl): an HTTP server on this machine
// that reads each TimeStampReq and answers a TimeStampResp whose token is signed, with the current time, by a
// time-stamping certificate made when the server starts. BouncyCastle builds and signs the tokens.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Generators;
using Org.BouncyCastle.Crypto.Operators;
using Org.BouncyCastle.Math;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.Utilities.Collections;
using Org.BouncyCastle.X509;
using Solmeren.StandIns;

namespace TimestampServer
{
    public sealed class TimestampServer : IDisposable
    {
        private const string POLICY = "1.2.3.4.1";
        private readonly int port;
        private SmallHttpServer http;
        private readonly TimeStampResponseGenerator generator;
        private long serial;

        /// <summary>The address to give the signing code once it is started, for example http://localhost:3180/.</summary>
        public string Url { get; private set; }

        /// <summary>The certificate that signs the tokens.</summary>
        public X509Certificate Certificate { get; private set; }

        /// <summary>How many requests were answered with a token.</summary>
        public int Stamped { get; private set; }

        /// <param name="port">0 takes any free port.</param>
        public TimestampServer(int port)
        {
            var keys = new RsaKeyPairGenerator();
            keys.Init(new KeyGenerationParameters(new SecureRandom(), 2048));
            AsymmetricCipherKeyPair pair = keys.GenerateKeyPair();
            var name = new X509Name("CN=Local Time Stamping Authority, O=Test");
            var certificate = new X509V3CertificateGenerator();
            certificate.SetSerialNumber(BigInteger.ValueOf(DateTime.UtcNow.Ticks));
            certificate.SetIssuerDN(name);
            certificate.SetSubjectDN(name);
            certificate.SetNotBefore(DateTime.UtcNow.AddDays(-1));
            certificate.SetNotAfter(DateTime.UtcNow.AddYears(1));
            certificate.SetPublicKey(pair.Public);
            certificate.AddExtension(X509Extensions.ExtendedKeyUsage, true, new ExtendedKeyUsage(KeyPurposeID.id_kp_timeStamping));
            Certificate = certificate.Generate(new Asn1SignatureFactory("SHA256WITHRSA", pair.Private));

            var tokens = new TimeStampTokenGenerator(pair.Private, Certificate, TspAlgorithms.Sha256, POLICY);
            tokens.SetCertificates(CollectionUtilities.CreateStore(new List<X509Certificate> { Certificate }));
            generator = new TimeStampResponseGenerator(tokens, TspAlgorithms.Allowed);

            this.port = port;
        }

        public void Start()
        {
            http = new SmallHttpServer(port, null, Answer);
            Url = http.BaseUrl;
        }

        /// <summary>A request that cannot be read gets a rejection response, as RFC 3161 asks.</summary>
        private HttpResponseData Answer(HttpRequestData request)
        {
            byte[] answer;
            try
            {
                var response = generator.Generate(new TimeStampRequest(request.Body), BigInteger.ValueOf(Interlocked.Increment(ref serial)), DateTime.UtcNow);
                if (response.TimeStampToken != null)
                {
                    Stamped++;
                }
                answer = response.GetEncoded();
            }
            catch (Exception e) when (e is IOException || e is TspException || e is ArgumentException)
            {
                answer = generator.GenerateFailResponse(Org.BouncyCastle.Asn1.Cmp.PkiStatus.Rejection,
                    Org.BouncyCastle.Asn1.Cmp.PkiFailureInfo.BadDataFormat, e.Message).GetEncoded();
            }
            return new HttpResponseData { ContentType = "application/timestamp-reply", Body = answer };
        }

        public void Dispose()
        {
            http?.Dispose();
        }

        /// <summary>TimestampServer.exe [port]: serves until the process is stopped.</summary>
        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 3180;
            using (var server = new TimestampServer(port))
            {
                server.Start();
                Console.WriteLine("Time-stamp server at " + server.Url);
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
