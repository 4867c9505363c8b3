// Stand-in support: a small HTTP/1.1 server (optionally over TLS) that the servers' stand-ins answer
// through. It reads each request (Content-Length or chunked body), hands it to the stand-in and writes
// the answer back on the same connection.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

namespace Solmeren.StandIns
{
    public class HttpRequestData
    {
        public string Method { get; set; }
        public string Path { get; set; }
        public string Query { get; set; }
        public Dictionary<string, string> Headers { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body { get; set; }
        public string BodyText => Encoding.UTF8.GetString(Body ?? new byte[0]).TrimStart('\uFEFF');

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : null;
        }
    }

    public class HttpResponseData
    {
        public int Status { get; set; } = 200;
        public string ContentType { get; set; } = "text/plain; charset=utf-8";
        public byte[] Body { get; set; } = new byte[0];

        public static HttpResponseData Text(int status, string contentType, string text)
        {
            return new HttpResponseData { Status = status, ContentType = contentType, Body = Encoding.UTF8.GetBytes(text) };
        }
    }

    public class SmallHttpServer : IDisposable
    {
        private readonly TcpListener listener;
        private readonly X509Certificate2 certificate;
        private readonly Func<HttpRequestData, HttpResponseData> handler;
        private volatile bool running;

        /// <param name="port">0 takes any free port; Port tells which.</param>
        /// <param name="certificate">With a certificate the server speaks HTTPS.</param>
        public SmallHttpServer(int port, X509Certificate2 certificate, Func<HttpRequestData, HttpResponseData> handler)
        {
            this.certificate = certificate;
            this.handler = handler;
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            running = true;
            new Thread(Accept) { IsBackground = true, Name = "stand-in " + Port }.Start();
        }

        public int Port => ((IPEndPoint)listener.LocalEndpoint).Port;

        /// <summary>
        /// With false every answer closes its connection, so each request of a client comes on a new one.
        /// </summary>
        public bool KeepAlive { get; set; } = true;

        public string BaseUrl => (certificate != null ? "https" : "http") + "://localhost:" + Port + "/";

        private void Accept()
        {
            while (running)
            {
                TcpClient client;
                try { client = listener.AcceptTcpClient(); }
                catch { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    Stream stream = client.GetStream();
                    if (certificate != null)
                    {
                        var ssl = new SslStream(stream, false);
                        ssl.AuthenticateAsServer(certificate, false, System.Security.Authentication.SslProtocols.Tls12, false);
                        stream = ssl;
                    }
                    HttpRequestData request;
                    while ((request = Read(stream)) != null)
                    {
                        HttpResponseData response;
                        try { response = handler(request); }
                        catch (Exception e) { response = HttpResponseData.Text(500, "text/plain; charset=utf-8", e.Message); }
                        Write(stream, response, KeepAlive);
                        if (!KeepAlive || string.Equals(request.Header("Connection"), "close", StringComparison.OrdinalIgnoreCase))
                            break;
                    }
                }
                catch (IOException) { }
                catch (AggregateException) { }
                catch (ObjectDisposedException) { }
                catch (System.Security.Authentication.AuthenticationException) { }
            }
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            int b;
            while ((b = stream.ReadByte()) != -1)
            {
                if (b == '\n')
                    break;
                if (b != '\r')
                    bytes.Add((byte)b);
            }
            if (b == -1 && bytes.Count == 0)
                return null;
            return Encoding.UTF8.GetString(bytes.ToArray());
        }

        private static HttpRequestData Read(Stream stream)
        {
            string line = ReadLine(stream);
            if (string.IsNullOrEmpty(line))
                return null;
            string[] parts = line.Split(' ');
            var request = new HttpRequestData { Method = parts[0] };
            string target = parts.Length > 1 ? parts[1] : "/";
            int q = target.IndexOf('?');
            request.Path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
            request.Query = q < 0 ? string.Empty : target.Substring(q + 1);
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            if (string.Equals(request.Header("Expect"), "100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] go = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(go, 0, go.Length);
                stream.Flush();
            }
            var body = new MemoryStream();
            if (string.Equals(request.Header("Transfer-Encoding"), "chunked", StringComparison.OrdinalIgnoreCase))
            {
                int size;
                while ((size = Convert.ToInt32(ReadLine(stream).Split(';')[0].Trim(), 16)) > 0)
                {
                    Copy(stream, body, size);
                    ReadLine(stream);
                }
                while (!string.IsNullOrEmpty(ReadLine(stream))) { }
            }
            else if (request.Header("Content-Length") != null)
            {
                Copy(stream, body, int.Parse(request.Header("Content-Length")));
            }
            request.Body = body.ToArray();
            return request;
        }

        private static void Copy(Stream from, Stream to, int count)
        {
            var buffer = new byte[Math.Min(count, 65536) + 1];
            while (count > 0)
            {
                int read = from.Read(buffer, 0, Math.Min(count, buffer.Length));
                if (read <= 0)
                    throw new IOException("Połączenie zamknięte w trakcie żądania.");
                to.Write(buffer, 0, read);
                count -= read;
            }
        }

        private static void Write(Stream stream, HttpResponseData response, bool keepAlive)
        {
            // Any status below 400 goes out with the reason phrase "OK" and any other with
            // "Error", unlike the standard HTTP/1.1 phrases such as "Not Found" or "Internal
            // Server Error".
            string head = "HTTP/1.1 " + response.Status + " " + (response.Status < 400 ? "OK" : "Error") + "\r\n"
                + "Content-Type: " + response.ContentType + "\r\n"
                + "Content-Length: " + response.Body.Length + "\r\n"
                + "Connection: " + (keepAlive ? "keep-alive" : "close") + "\r\n\r\n";
            byte[] bytes = Encoding.ASCII.GetBytes(head);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(response.Body, 0, response.Body.Length);
            stream.Flush();
        }

        public void Dispose()
        {
            running = false;
            listener.Stop();
        }
    }
}
