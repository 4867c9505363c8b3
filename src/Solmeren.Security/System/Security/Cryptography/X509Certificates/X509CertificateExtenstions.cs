namespace System.Security.Cryptography.X509Certificates
{
  public static class X509CertificateExtenstions
  {
    /// <summary>
    /// Metoda sprawdza czy certyfikat jest kwalifikowanym
    /// </summary>
    /// <param name="cert">Certyfikat do sprawdzenia</param>
    /// <returns>True - jeżeli kwalifikowany, false - jeżeli zwykły</returns>
    public static bool IsQualified(this X509Certificate2 cert)
    {
      // A null certificate returns false instead of throwing.
      if (cert != null)
      {
        var e = cert.Extensions.GetEnumerator();

        while (e.MoveNext())
        {
          X509Extension ex = e.Current;

          if (ex is X509KeyUsageExtension)
          {
            // The key usage flags must equal NonRepudiation exactly, so a certificate that also
            // carries DigitalSignature or any other flag returns false.
            if ((ex as X509KeyUsageExtension).KeyUsages == X509KeyUsageFlags.NonRepudiation)
              return true;
          }
        }
      }

      return false;
    }
  }
}
