/*
 * Wraps one XML-DSig Signature element and reads from it the signer and issuer names, the signing
 * time, the commitment type, the counter-signature link and the embedded certificate. The
 * constructor does all extraction once. It stores the element first, because every helper reads
 * DSSignatureElement, then fills the subject names, falls back to KeyName for CN, fills the issuer
 * names and reads the signing time. Certificate and WithoutDateAndNumber are recomputed from the
 * stored element on each access. DigitalSignatures uses ParentDSSignatureElement to nest
 * counter-signatures under the signature they countersign.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Linq;

namespace Solmeren.Security.SignatureInfos
{
  public sealed class DigitalSignature
  {
    /// <summary>
    /// Nazwa wyróżniająca właściciela klucza publicznego
    /// </summary>
    public Dictionary<string, string> X509SubjectName { get; }

    /// <summary>
    /// Nazwa wyróżniająca wystawcy certyfikatu
    /// </summary>
    public Dictionary<string, string> X509IssuerName { get; }

    /// <summary>
    /// Pobiera część podmiotu certyfikatu
    /// </summary>
    public string CnSubjectName
    {
      get
      {
        var result = string.Empty;

        if (X509SubjectName.IsNotNull())
        {
          // On a dictionary, Where plus FirstOrDefault gives a default KeyValuePair with a null
          // Value when there is no CN key; the Value check catches that, so the empty result is
          // returned.
          var cn = X509SubjectName.Where(xe => xe.Key == "CN").FirstOrDefault();
          if (cn.IsNotNull() && cn.Value.IsNotNull())
            return cn.Value.Remove(@"\;").Trim();
        }

        return result;
      }
    }

    /// <summary>
    /// Czas podpisania dokumentu
    /// </summary>
    public DateTime SigningTime { get; private set; }

    /// <summary>
    /// Podpis jest kontrasygnaturą innego podpisu
    /// </summary>
    public bool IsCounterSignature { get; private set; }

    /// <summary>
    /// Podpis nadrzędny XElement - jeżeli istnieje
    /// </summary>
    public XElement ParentDSSignatureElement { get; set; }

    /// <summary>
    /// Podpis XElement
    /// </summary>
    public XElement DSSignatureElement { get; private set; }

    /// <summary>
    /// Identyfikator obiektu podpisu
    /// </summary>
    public string Id { get; private set; }

    /// <summary>
    /// Opis rodzaju zobowiązania podpisu (commitment type)
    /// </summary>
    public string CommitmentTypeIndication { get; private set; }

    /// <summary>
    /// Both dictionaries exist before the public constructor runs; a null element leaves them empty
    /// and every other property at its default.
    /// </summary>
    private DigitalSignature()
    {
      X509SubjectName = new Dictionary<string, string>();
      X509IssuerName = new Dictionary<string, string>();
    }

    /// <summary>
    /// Przypisuje do właściwości <see cref="DSSignatureElement"/> element XML, w którym przechowywane są dane podpisu.
    /// </summary>
    /// <param name="dsSignatureElement">Element XML, w którym przechowywane są dane podpisu.</param>
    public DigitalSignature(XElement dsSignatureElement) : this()
    {
      if (dsSignatureElement.IsNotNull())
      {
        DSSignatureElement = dsSignatureElement;
        Id = dsSignatureElement.Attribute("Id").Value();
        // A counter-signature is recognised only by its direct parent being named
        // CounterSignature, in any namespace.
        IsCounterSignature = dsSignatureElement.IsNotNull() && dsSignatureElement.Parent.IsNotNull() && dsSignatureElement.Parent.Name.LocalName == "CounterSignature";

        if (IsCounterSignature)
        {
          // The element GetParent finds for "Signature" above the CounterSignature wrapper becomes
          // the parent link that DigitalSignatures compares by reference.
          ParentDSSignatureElement = DSSignatureElement.Parent.GetParent("Signature");
        }

        CommitmentTypeIndication = GetCommitmentTypeIndication();

        // Subject names must be read before the KeyName check, which adds CN only when neither the
        // X509SubjectName tag nor the certificate subject supplied one.
        extractX509NamesCollection("X509SubjectName");

        //Gdy brak CN, jako nazwa podmiotu brany jest element ds:KeyName.

        if (!X509SubjectName.ContainsKey("CN"))
        {
          var keyName = dsSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "KeyName").FirstOrDefault();

          if (keyName.IsNotNull())
          {
            X509SubjectName.Add("CN", keyName.Value);
          }
        }

        this.extractX509NamesCollection("X509IssuerName");
        this.extractSigningTime();
      }
    }

    /// <summary>
    /// Takes the first Identifier whose parent is CommitmentTypeId and maps six XAdES 1.2.2
    /// commitment URIs, plus one initials URI, to Polish labels. A missing identifier or any other
    /// URI, including the same name under another XAdES version, leaves "Brak".
    /// </summary>
    private string GetCommitmentTypeIndication()
    {
      var result = "Brak";

      var commitmentTypeIdentifier = this.DSSignatureElement.Descendants().Where(x => x.Parent.IsNotNull() && x.Parent.Name.LocalName.Equals("CommitmentTypeId") && x.Name.LocalName.Equals("Identifier")).FirstOrDefault().Value();

      if (commitmentTypeIdentifier.IsNotNullOrEmpty())
      {
        switch (commitmentTypeIdentifier)
        {
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfApproval":
            result = "Formalne zatwierdzenie (Proof of approval)";
            break;
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfCreation":
            result = "Potwierdzenie utworzenia (Proof of creation)";
            break;
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfDelivery":
            result = "Dowód dostawy (Proof of delivery)";
            break;
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfOrigin":
            result = "Dowód pochodzenia (Proof of origin)";
            break;
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfReceipt":
            result = "Potwierdzenie odbioru (Proof of receipt)";
            break;
          case "http://uri.etsi.org/01903/v1.2.2#ProofOfSender":
            result = "Dowód nadawcy (Proof of sender)";
            break;
          case "http://www.crd.gov.pl/xml/schematy/edap/2010/01/02#Initials":
            result = "Parafka";
            break;
        }
      }

      return result;
    }

    /// <summary>
    /// Certyfikat używany do podpisu dokumentu XML.
    /// </summary>
    public X509Certificate2 Certificate
    {
      get
      {
        X509Certificate2 certificate = null;
        var tagName = "X509Certificate";
        var data = this.DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == tagName);

        // Only the first X509Certificate element is decoded, and it is rebuilt from Base64 on
        // every get. Convert.FromBase64String throws FormatException on malformed text.
        if (data.Count() > 0)
        {
          var certificateElement = data.First();
          if (certificateElement != null && !string.IsNullOrEmpty(certificateElement.Value))
          {
            certificate = new X509Certificate2(Convert.FromBase64String(certificateElement.Value));
          }
        }

        return certificate;
      }
    }

    /// <summary>
    /// Podpis nie zawiera numeru ani daty
    /// </summary>
    public bool WithoutDateAndNumber
    {
      get
      {
        // Matching is by exact text, so an XPath written with other spacing or prefixes does not
        // count as excluding the number and date.
        return this.DSSignatureElement.Descendants().Where(xe => xe.Name.LocalName == "XPath" &&
          xe.Value() == "not(contains(local-name(),'numer')) and not(contains(local-name(),'data')) and not(ancestor-or-self::ds:Signature)" ||
          xe.Value() == "not(ancestor-or-self::a:metryka)" ||
          xe.Value() == "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])").Count() > 0;
      }
    }

    private void extractSigningTime()
    {
      var data = this.DSSignatureElement.Descendants().
        Where(xe => xe.Name.LocalName == "SigningTime").FirstOrDefault();

      if (data.IsNotNull())
      {
        // Convert.ToDateTime parses with the current culture and throws on text it cannot read.
        // Without a SigningTime element the property keeps DateTime.MinValue.
        this.SigningTime = Convert.ToDateTime(data.Value);
      }
    }

    /// <summary>
    /// Splits on commas outside double quotes and skips the character after each backslash.
    /// Example: CN=A\,B, O="X, Y", C=PL gives three parts, CN=A\,B then O="X, Y" then C=PL, each
    /// after the first with a leading space. Escapes and quotes stay in the parts.
    /// </summary>
    private static string[] splitDistinguishedName(string name)
    {
      var parts = new List<string>();
      var start = 0;
      var inQuotes = false;
      for (var i = 0; i < name.Length; i++)
      {
        var c = name[i];
        if (c == '\\')
          i++;
        else if (c == '"')
          inQuotes = !inQuotes;
        else if (c == ',' && !inQuotes)
        {
          parts.Add(name.Substring(start, i - start));
          start = i + 1;
        }
      }
      // The last segment has no trailing comma, so it is added after the loop; a name with no
      // commas yields a single part.
      parts.Add(name.Substring(start));
      return parts.ToArray();
    }

    /// <summary>
    /// Fills the dictionary chosen by tagName from the first matching tag's text or, when there is
    /// none, from the embedded certificate's Subject.
    /// </summary>
    private void extractX509NamesCollection(string tagName)
    {
      //Usunięcie podpisów z Signature
      var copyOfDSSignatureElement = this.DSSignatureElement.Clone();
      // Nested Signature elements are dropped first, so the first tagName match belongs to this
      // signature and not to a counter-signature inside it.
      copyOfDSSignatureElement.Descendants().Where(x => x.Name.LocalName == "Signature").Remove();

      var subElement = copyOfDSSignatureElement.Descendants().Where(x => x.Name.LocalName == tagName).FirstOrDefault();
      string subject = string.Empty;

      //Gdy podano nazwę typu X509Data
      if (subElement.IsNotNull())
      {
        subject = subElement.Value();
      }
      else
      {
        //Jeżeli nie podano
        var certificate = this.Certificate;
        if (certificate.IsNotNull())
          subject = certificate.Subject;
      }

      if (subject.IsNotNullOrEmpty())
      {
        // The name is split on commas that are neither escaped nor quoted, and each part at its
        // first '=', so a value may itself contain either character.
        var data = splitDistinguishedName(subject);

        if (data.Length > 0)
        {
          foreach (var item in data)
          {
            var x = item.Split(new[] { '=' }, 2);
            // A part with no '=' is skipped. Keys and values are trimmed, so " O=X" is stored
            // under key O with value X.
            if (x.Length > 1)
            {
              if (tagName == "X509SubjectName")
              {
                //Dodanie tylko, gdy napotkane zostanie pierwsze
                if (!this.X509SubjectName.ContainsKey(x[0].Trim()))
                  this.X509SubjectName.Add(x[0].Trim(), x[1].Trim());
              }

              if (tagName == "X509IssuerName")
              {
                //Dodanie tylko, gdy napotkane zostanie pierwsze
                if (!this.X509IssuerName.ContainsKey(x[0].Trim()))
                  this.X509IssuerName.Add(x[0].Trim(), x[1].Trim());
              }
            }
          }
        }
      }
    }
  }
}
