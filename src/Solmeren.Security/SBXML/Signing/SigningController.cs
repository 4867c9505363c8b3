/*
 * Signs XML documents and standalone files as XAdES using the SecureBlackbox XML classes, and
 * rewrites date and number fields inside edap documents. Initialize must run once before the
 * library is used; the public edit methods call it themselves. GetSigner and SignDetachedFile both
 * build a TElXMLSigner from SignSettings through shared helpers. getReferences decides what is
 * digested, getXAdESSigner fills the qualifying properties and adds an optional time-stamp client,
 * and onFormatElement and onFormatText lay out the saved XML. Files are read through GetDocument
 * and written through SaveDocument, which overwrites the target. Attachment paths resolve against
 * the folder of settings.FileName.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SBCustomCertStorage;
using SBHTTPSClient;
using SBHTTPTSPClient;
using SBTSPClient;
using SBUtils;
using SBX509;
using SBXMLAdES;
using SBXMLAdESIntf;
using SBXMLCore;
using SBXMLSec;
using SBXMLDefs;
using SBXMLSig;
using SBXMLTransform;
using Solmeren.Security.SBXML.Common;

namespace Solmeren.Security.SBXML.Signing
{
	public static class SigningController
	{
		/// <summary>
		/// The DefaultValue attribute is only metadata; the property starts false because bool
		/// does, becomes true in Initialize and is never reset.
		/// </summary>
		[DefaultValue(false)]
		public static bool Initialized { get; private set; }
		/// <summary>
		/// These are XPath filter expressions. The first two exclude a:metryka or a:do-aktu
		/// subtrees and FULL_SIGNED_OPTION excludes ds:Signature, so they depend on those prefixes
		/// being bound. COUNTER_SIGNED_OPTION_ALL, the one getMainReference uses, tests
		/// local-name() and so excludes all three kinds whatever their prefix or namespace.
		/// </summary>
		public const string COUNTER_SIGNED_OPTION = "not(ancestor-or-self::a:metryka)";
		public const string COUNTER_SIGNED_OPTION_ATTACHMENTS = "not(ancestor-or-self::a:do-aktu)";
		public const string COUNTER_SIGNED_OPTION_ALL = "not(ancestor-or-self::*[local-name() = 'Signature']) and not(ancestor-or-self::*[local-name() = 'metryka']) and not(ancestor-or-self::*[local-name() = 'do-aktu'])";
		public const string FULL_SIGNED_OPTION = "not(ancestor-or-self::ds:Signature)";
		public const string XMLDSIG_NAMESPACE = "http://www.w3.org/2000/09/xmldsig#";
		public const string CERTUM_TSP = "http://time.certum.pl";
		public const string PEMI_TSP = "http://tsa.pemi.pl/timestamp/";

		/// <summary>
		/// The time-stamp server used when the settings name none: the "TsaUrl" application
		/// setting, else Certum's public server.
		/// </summary>
		public static string DefaultTsaUrl
		{
			get
			{
				var configured = System.Configuration.ConfigurationManager.AppSettings["TsaUrl"];
				return string.IsNullOrEmpty(configured) ? CERTUM_TSP : configured;
			}
		}

		public static void Initialize()
		{
			// The Initialized guard means the license key is applied only on the first call in the
			// process.
			if(!Initialized)
			{
				string sbxml = "YOUR_SECUREBLACKBOX_LICENSE_KEY";
				SBUtils.__Global.SetLicenseKey(sbxml);
				Initialized = true;
			}
		}

        /// <summary>
        /// Pairs a do-aktu node with the id attribute of the zalacznik element that contains it;
        /// AttachmentId is empty when that element has no id.
        /// </summary>
        private class AttachmentHeaderNodeInfo
        {
	        public string AttachmentId { get; set; }
	        public TElXMLDOMNode Node { get; set; }
        }

		/// <summary>
		/// Turns attachment headers into templates by scanning only the direct text children of
		/// each do-aktu node. In each header, the first text matching the nr pattern becomes the
		/// words before nr plus [NR], and the first text starting with z dnia becomes z dnia
		/// [DATA]. Text that already holds a placeholder is skipped, so a second run changes
		/// nothing and the file is rewritten only when something changed.
		/// </summary>
		public static void ChangeDateAndNumberInAttachments(string filename, string number, string date)
		{
			if(!Initialized)
			{
				Initialize();
			}
			TElXMLDOMDocument doc = GetDocument(filename);
			if(doc != null)
			{
				bool modified = false;
                AttachmentHeaderNodeInfo[] AttachmentHeadersNodes = getAttachmentHeadersNodes(doc);
                if((AttachmentHeadersNodes != null) && (AttachmentHeadersNodes.Length > 0))
                {
                    for(int i = 0; i < AttachmentHeadersNodes.Length; i++)
                    {
                        AttachmentHeaderNodeInfo attachmentHeaderNodeInfo = AttachmentHeadersNodes[i];
                        bool numberChanged = false;
                        bool dateChanged = false;

                        for (int chi = 0; chi < attachmentHeaderNodeInfo.Node.ChildNodes.Length; chi++)
                        {
                            TElXMLDOMNode chn = attachmentHeaderNodeInfo.Node.ChildNodes.get_ItemDefault(chi);
                            if (chn is TElXMLDOMText)
                            {
                                // The whole text node is replaced, so anything after nr is
                                // dropped: 'Uchwala nr 15' captures before as 'Uchwala ' and
                                // becomes 'Uchwala [NR]'. Before holds only the run of letters,
                                // digits and spaces just ahead of nr, and matching ignores case.
                                if (!numberChanged && !chn.NodeValue.Contains("[NR]"))
                                {
                                    string pattern = @"(?<before>[\w\s]+\s)(?<number>nr)(\s+)?";
                                    Match match = Regex.Match(chn.NodeValue, pattern, RegexOptions.IgnoreCase);
                                    if (match.Success)
                                    {
                                        string value = match.Groups["before"].Value + "[NR]";
                                        chn.NodeValue = value;
                                        modified = true;
                                        numberChanged = true;
                                    }
                                }
                                // Trim affects only the test; the replacement discards the rest of
                                // the text, so ' z dnia 5 maja ' becomes 'z dnia [DATA]'.
                                if (!dateChanged && !chn.NodeValue.Contains("[DATA]") && chn.NodeValue.Trim().StartsWith("z dnia"))
                                {
                                    chn.NodeValue = "z dnia [DATA]";
                                    modified = true;
                                    dateChanged = true;
                                }
                            }
                        }
                    }
                }

				if(modified)
				{
					SaveDocument(doc, filename);
				}
			}
		}

		/// <summary>
		/// Replaces the content of the first do-aktu node whose attachment id equals attachmentId
		/// with the child markup of element, after Remove is applied with the edap
		/// default-namespace declaration text. Once that id is found the file is saved, even if the
		/// node is not an element. With no matching id the file is left untouched, and a null
		/// element gives empty content through InnerXml.
		/// </summary>
		public static void ChangeDateAndNumberInAttachments(string filename, string attachmentId, XElement element)
		{
			if(!Initialized)
			{
				Initialize();
			}
			TElXMLDOMDocument doc = GetDocument(filename);
			if(doc != null)
			{
				AttachmentHeaderNodeInfo[] AttachmentHeadersNodes = getAttachmentHeadersNodes(doc);
                if((AttachmentHeadersNodes != null) && (AttachmentHeadersNodes.Length > 0))
                {
                    for(int i = 0; i < AttachmentHeadersNodes.Length; i++)
                    {
                        AttachmentHeaderNodeInfo attachmentHeaderNodeInfo = AttachmentHeadersNodes[i];
                        if (attachmentHeaderNodeInfo.AttachmentId == attachmentId)
                        {
	                        TElXMLDOMElement resultNode = attachmentHeaderNodeInfo.Node as TElXMLDOMElement;
                            if (resultNode != null)
                            {
	                            resultNode.InnerXML = element.InnerXml().Remove("xmlns=\"http://www.crd.gov.pl/xml/schematy/edap/2010/01/02\"");
                            }

	                        SaveDocument(doc, filename);
	                        break;
                        }
                    }
				}
			}
		}

		/// <summary>
		/// Joins the string form of every child node, elements and text alike, then trims the
		/// result; the element's own tag and attributes are left out.
		/// </summary>
		private static string InnerXml(this XElement element)
		{
			if (element != null)
			{
				StringBuilder itemSb = new StringBuilder();
				foreach (var node in element.Nodes())
				{
					itemSb.Append(node.ToString());
				}
				return itemSb.ToString().Trim();
			}

			return string.Empty;
		}

        private static AttachmentHeaderNodeInfo[] getAttachmentHeadersNodes(TElXMLDOMDocument doc)
		{
			List<AttachmentHeaderNodeInfo> list = new List<AttachmentHeaderNodeInfo>();

            addAttachmentHeadersNodesList(list, doc.DocumentElement);

			return list.ToArray();
		}

        /// <summary>
        /// GetElementsByTagNameNS searches all descendants, so every zalaczniki under e, every
        /// zalacznik under it and every do-aktu under that are visited. The recursion into each
        /// zalacznik runs the same search again from there. Each do-aktu found is recorded with the
        /// first attribute of its zalacznik whose local name is id, whatever its namespace.
        /// </summary>
        private static void addAttachmentHeadersNodesList(List<AttachmentHeaderNodeInfo> list, TElXMLDOMElement e)
        {
            TElXMLDOMNodeList splist = e.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/edap/2010/01/02", "zalaczniki");
            if(splist != null && splist.Length > 0)
            {
                for(int i = 0; i < splist.Length; i++)
                {
                    TElXMLDOMElement sp = splist.get_ItemDefault(i) as TElXMLDOMElement;
                    if(sp != null)
                    {
                        TElXMLDOMNodeList alist = sp.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/edap/2010/01/02", "zalacznik");
                        if(alist != null && alist.Length > 0)
                        {
                            for(int a = 0; a < alist.Length; a++)
                            {
                                TElXMLDOMElement att = alist.get_ItemDefault(a) as TElXMLDOMElement;
                                if(att != null)
                                {
                                    TElXMLDOMNodeList dalist = att.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/edap/2010/01/02", "do-aktu");
                                    if(dalist != null && dalist.Length > 0)
                                    {
										string attachmentIdAttritute = string.Empty;

										if (att.HasAttributes())
										{
											for (int attributeIndex = 0; attributeIndex < att.Attributes.Length; attributeIndex++)
											{
												var atribute = att.Attributes.get_ItemDefault(attributeIndex);
												if (atribute.LocalName == "id")
												{
													attachmentIdAttritute = atribute.NodeValue;
													break;
												}
											}
										}

                                        for(int dalistCount = 0; dalistCount < dalist.Length; dalistCount++)
                                        {
                                    		list.Add(new AttachmentHeaderNodeInfo{ Node = dalist.get_ItemDefault(dalistCount), AttachmentId = attachmentIdAttritute});
                                        }
                                    }
                                    addAttachmentHeadersNodesList(list, att);
                                }
                            }
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Writes date and number into the data and numer attributes of the first metryka element
		/// in the edap namespace, or of the first metryczka when no metryka exists. Attributes are
		/// matched by local name and missing ones are not created. The file is saved only when one
		/// of those elements was found.
		/// </summary>
		public static void ChangeDateAndNumber(string filename, string number, string date)
		{
			if(!Initialized)
			{
				Initialize();
			}
			TElXMLDOMNode node = null;
			TElXMLDOMDocument doc = GetDocument(filename);
			if(doc != null)
			{
				TElXMLDOMNodeList list = doc.DocumentElement.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/edap/2010/01/02", "metryka");
				if(list != null && list.Length > 0)
				{
					node = list.get_ItemDefault(0);
				}
				else
				{
					list = doc.DocumentElement.GetElementsByTagNameNS("http://www.crd.gov.pl/xml/schematy/edap/2010/01/02", "metryczka");
					if(list != null && list.Length > 0)
					{
						node = list.get_ItemDefault(0);
					}
				}
                if(node != null)
                {
                    for(int i = 0; i < node.Attributes.Count; i++)
                    {
                        TElXMLDOMNode att = node.Attributes.get_ItemDefault(i);
                        if(att.LocalName == "data")
                        {
                            att.NodeValue = date;
                        }
                        else if(att.LocalName == "numer")
                        {
                            att.NodeValue = number;
                        }
                    }
                    SaveDocument(doc, filename);
                }
			}
		}

		/// <summary>
		/// Fills the proxy fields from the WebProxy that GetPropertyValue reads off the system
		/// default proxy, and returns the same settings instance. With an address, its host and
		/// port are used; with none, the proxy is turned off and the port set to 80. Credentials
		/// are always cleared, and settings stay unchanged when no WebProxy is found.
		/// </summary>
		public static SignSettings GetProxySettings(SignSettings settings)
		{
			WebProxy proxy = WebRequest.DefaultWebProxy.GetPropertyValue<WebProxy>("WebProxy");
			if(proxy != null)
			{
				bool useProxy = proxy.Address != null;
				settings.ProxyUse = useProxy;
				if(useProxy)
				{
					settings.ProxyHost = proxy.Address.Host;
					settings.ProxyPort = proxy.Address.Port;
					settings.ProxyUserName = string.Empty;
					settings.ProxyPassword = string.Empty;
				}
				else
				{
					settings.ProxyHost = string.Empty;
					settings.ProxyPort = 80;
					settings.ProxyUserName = string.Empty;
					settings.ProxyPassword = string.Empty;
				}
			}

			return settings;
		}

		/// <summary>
		/// Creates a detached XAdES signature over the bytes of settings.FileName. It saves the
		/// result to destFilePath, or next to the input with the extension changed, so C:\in\a.pdf
		/// gives C:\in\a.xades. It throws when FileName is null. Proxy fields are refreshed before
		/// the signer is built so the time-stamp client made in getXAdESSigner uses them. The
		/// output path is returned even when Save yields no node and nothing is written.
		/// </summary>
		public static string SignDetachedFile(SignSettings settings, string destFilePath)
		{
			if (settings.FileName == null)
			{
				throw new Exception("Nie przekazano nazwy pliku.");
			}
			settings = GetProxySettings(settings);
			string xadesFilename = String.IsNullOrEmpty(destFilePath)? Path.ChangeExtension(settings.FileName, "xades") : destFilePath;

			// A throwaway document with an empty root gives the signer somewhere to save into;
			// only the signature is kept from it.
			TElXMLDOMDocument doc = new TElXMLDOMDocument();
			doc.AppendChild(doc.CreateElement("empty"));
			var signer = new TElXMLSigner {
				SignatureType = 1,
				CanonicalizationMethod = 1,
				MACMethod = settings.GetHMACMethod(),
				KeyName = getKeyName(settings.Certificate),
				KeyData = getKeyData(settings.Certificate),
				IncludeKey = true,
				SignatureMethodType = 0,
				SignatureMethod = settings.GetSignatureMethod(),
				References = getReferences(settings.FileName, settings),
				XAdESProcessor = getXAdESSigner(doc, settings)
			};

			using(signer)
            {
				addDataObjectsFormat(signer, settings);
				signer.OnFormatElement += onFormatElement;
				signer.OnFormatText += onFormatText;
				// Order matters: data object formats are built from the references, digests are
				// computed before GenerateSignature, and the prefix and SigPropRef digest method
				// are set afterwards on the signature it produced.
				signer.UpdateReferencesDigest();
				signer.GenerateSignature();
				signer.Signature.SignaturePrefix = "ds";
				signer.Signature.SignedInfo.SigPropRef.DigestMethod = settings.GetDigestMethod();

				TElXMLDOMNode node = doc.DocumentElement;
				// Save writes under the root of doc and passes the node back by ref. Its first
				// child is cloned into a fresh document so the saved file has the signature as its
				// root, without the empty wrapper.
				signer.Save(ref node);

				if(node != null)
				{
					TElXMLDOMDocument signatureDoc = new TElXMLDOMDocument();
					signatureDoc.AppendChild(node.FirstChild.CloneNode(true, signatureDoc));
					SaveDocument(signatureDoc, xadesFilename);
				}
			}

			return xadesFilename;
		}

		/// <summary>
		/// Builds one reference whose URI is the bare file name, so the signature expects the file
		/// to sit beside it; the whole file is read into memory as its data.
		/// </summary>
		private static TElXMLReferenceList getReferences(string filePath, SignSettings settings)
		{
			TElXMLReferenceList list = new TElXMLReferenceList();
			list.Add(new TElXMLReference {
				URI = Path.GetFileName(filePath),
				URIData = File.ReadAllBytes(filePath),
				DigestMethod = settings.GetDigestMethod(),
				ID = "Reference-" + string.Empty.GenerateId()
			});

			return list;
		}

		/// <summary>
		/// Adds a reference for filePath to an existing signer, creating the list if absent. The
		/// URI is built by passing the directory of settings.FileName, given a trailing backslash,
		/// to Remove and then turning backslashes into slashes. If that URI is already present the
		/// method returns without adding anything. UpdateSigner must run afterwards so the new
		/// reference gets a data object format and a digest.
		/// </summary>
		public static void AddReferenceToFile(string filePath, TElXMLSigner signer, SignSettings settings)
		{
			if (signer.References == null)
			{
				signer.References = new TElXMLReferenceList();
			}

			string directoryName = Path.GetDirectoryName(settings.FileName);
			if (!directoryName.EndsWith("\\"))
			{
				directoryName = directoryName + "\\";
			}

			string URI = filePath.Remove(directoryName).Replace("\\", "/");

			for(int i = 0; i < signer.References.Count; i++)
			{
				TElXMLReference reference = signer.References.get_Reference(i);
				if(reference.URI == URI)
				{
					return;
				}
			}

			signer.References.Add(new TElXMLReference {
				URI = URI,
				URIData = File.ReadAllBytes(filePath),
				DigestMethod = settings.GetDigestMethod(),
				ID = "Reference-" + string.Empty.GenerateId()
			});
		}

		/// <summary>
		/// Returns null when settings.FileName does not exist, unlike the string overload.
		/// </summary>
		public static TElXMLDOMDocument GetDocument(SignSettings settings)
		{
			string filename = settings.FileName;
			if(filename.FileExists())
			{
				return GetDocument(filename);
			}
			return null;
		}

		/// <summary>
		/// A missing file yields a new, empty document rather than null.
		/// </summary>
		public static TElXMLDOMDocument GetDocument(string filename)
		{
			TElXMLDOMDocument doc = new TElXMLDOMDocument();
			if(File.Exists(filename))
			{
				using (FileStream inputStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
				{
					doc.LoadFromStream(inputStream, string.Empty, true);
					inputStream.Close();
				}
			}

			return doc;
		}

		/// <summary>
		/// FileMode.Create truncates an existing file, so the saved document replaces its whole
		/// content.
		/// </summary>
		public static void SaveDocument(TElXMLDOMDocument doc, string filename)
		{
			using(FileStream os = new FileStream(filename, FileMode.Create, FileAccess.ReadWrite))
			{
				doc.SaveToStream(os, 0, "");
				os.Close();
			}
		}

		/// <summary>
		/// Loads a file and writes it back through SaveDocument, rewriting it in that method's
		/// output form.
		/// </summary>
		public static void OpenAndSaveDocument (string filePath)
		{
			TElXMLDOMDocument doc = GetDocument(filePath);
			SaveDocument(doc, filePath);
		}

		/// <summary>
		/// Builds a signer over doc itself: the main reference covers the whole document, plus file
		/// references for attachments when AddAttachmentReferences is set. UpdateSigner computes
		/// digests and the signature before the prefix, the SignatureValue ID and the SigPropRef
		/// digest method are set. Unlike SignDetachedFile, this takes the proxy fields from
		/// settings as given. Saving and disposing the signer are left to the caller.
		/// </summary>
		public static TElXMLSigner GetSigner(TElXMLDOMDocument doc, SignSettings settings)
		{
			var signer = new TElXMLSigner {
				SignatureType = 4,
				CanonicalizationMethod = 1,
				MACMethod = settings.GetHMACMethod(),
				KeyName = getKeyName(settings.Certificate),
				KeyData = getKeyData(settings.Certificate),
				IncludeKey = true,
				SignatureMethodType = 0,
				SignatureMethod = settings.GetSignatureMethod(),
				References = getReferences(doc, settings),
				XAdESProcessor = getXAdESSigner(doc, settings)
			};
			signer.OnFormatElement += onFormatElement;
			signer.OnFormatText += onFormatText;
			UpdateSigner(settings, signer);
			signer.Signature.SignaturePrefix = "ds";
			signer.Signature.SignatureValue.ID = "ID-" + string.Empty.GenerateId();
			signer.Signature.SignedInfo.SigPropRef.DigestMethod = settings.GetDigestMethod();

			return signer;
		}

		/// <summary>
		/// Rebuilds data object formats from the current references, recomputes the digests, then
		/// generates the signature. Call it again after AddReferenceToFile so new references are
		/// covered.
		/// </summary>
		public static void UpdateSigner (SignSettings settings, TElXMLSigner signer)
		{
			addDataObjectsFormat(signer, settings);
			signer.UpdateReferencesDigest();
			signer.GenerateSignature();
		}

		/// <summary>
		/// Any exception from clearing the old formats is swallowed so the rebuild still runs. A
		/// format is added only for a reference with a non-empty URI that does not start with # and
		/// whose file exists in the folder of settings.FileName. That skips the main reference,
		/// whose URI is empty. Each format points at # plus the reference ID.
		/// </summary>
		private static void addDataObjectsFormat(TElXMLSigner signer, SignSettings settings)
		{
			try
			{
				signer.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats.Clear();
			}
			catch
			{
			}
			for(int i = 0; i < signer.References.Count; i++)
			{
				TElXMLReference reference = signer.References.get_Reference(i);

				if(!String.IsNullOrEmpty(reference.URI) && !reference.URI.StartsWith("#")
					&& File.Exists(Path.Combine(Path.GetDirectoryName(settings.FileName), reference.URI)))
				{
					TElXMLDataObjectFormatList formats = signer.XAdESProcessor.QualifyingProperties.SignedProperties.SignedDataObjectProperties.DataObjectFormats;
					TElXMLDataObjectFormat format = new TElXMLDataObjectFormat(signer.XAdESProcessor.XAdESVersion);
					format.ObjectReference = "#" + reference.ID;
					// For a.pdf the description lists MIME-Version 1.0, Content-Type
					// application/pdf, binary transfer encoding and filename "a.pdf", one per
					// line.
					format.Description = "MIME-Version: 1.0\nContent-Type: " + getContentType(reference.URI) + "\nContent-Transfer-Encoding: binary\nContent-Disposition: filename=\"" + reference.URI + "\"";
					format.MimeType = getContentType(reference.URI);
					format.ObjectIdentifier = getObjectIdentifier(signer);

					formats.Add(format);
				}
			}
		}

		/// <summary>
		/// Every format gets the same fixed identifier, qualifier, description and documentation
		/// link; nothing here depends on the reference.
		/// </summary>
		private static TElXMLObjectIdentifier getObjectIdentifier(TElXMLSigner signer)
		{
			TElXMLObjectIdentifier id = new TElXMLObjectIdentifier(signer.XAdESProcessor.XAdESVersion)
			{
				Identifier = "http://docs.example/OIDAsURI/ObjectIdentifier/1.2.616.2.000001.3.1.1.3.1",
				IdentifierQualifier = 3,
				Description = "Opis formatu dokumentu oraz jego pełna nazwa"
			};
			id.DocumentationReferences.Add("http://docs.example/OIDAsURI/ObjectIdentifier/ObjectIdentifier.pdf");

			return id;
		}

		/// <summary>
		/// An empty URI with URINode set to the root makes the reference cover the whole document.
		/// The enveloped-signature transform is used only when UseEnvelopedTransform is on and
		/// CounterSignedOption is off. Otherwise the XPath filter drops every Signature, metryka
		/// and do-aktu subtree from the digest, so those parts can change after signing without
		/// affecting this reference.
		/// </summary>
		private static TElXMLReference getMainReference(TElXMLDOMDocument doc, SignSettings settings)
		{
			var result = new TElXMLReference {
				DigestMethod = settings.GetDigestMethod(),
				URINode = doc.DocumentElement,
				URI = "",
				ID = "Reference-" + string.Empty.GenerateId(),
			};

            if(settings.UseEnvelopedTransform && !settings.CounterSignedOption)
            {
                result.TransformChain.Add(new TElXMLEnvelopedSignatureTransform());
            }
            else
            {
				TElXMLXPathTransform sigTransform = new TElXMLXPathTransform();
				sigTransform.XPath = COUNTER_SIGNED_OPTION_ALL;
				result.TransformChain.Add(sigTransform);
            }

			return result;
		}

		private static TElXMLReferenceList getReferences(TElXMLDOMDocument doc, SignSettings settings)
		{
			var list = new TElXMLReferenceList();
			list.Add(getMainReference(doc, settings));

			if (settings.AddAttachmentReferences)
			{
				addAttachmentReferences(doc, settings, ref list);
			}

			return list;
		}

		/// <summary>
		/// Reparses the serialized doc with LINQ to XML and adds one reference per selected
		/// element. A link element uses cel as its file path, while zalacznik_bin, zalacznik-bin
		/// and wyspa use nazwa. Paths are trimmed and resolved against the folder of
		/// settings.FileName, and each file is read whole into memory. Nothing merges duplicates,
		/// so two elements naming the same file produce two references.
		/// </summary>
		private static void addAttachmentReferences(TElXMLDOMDocument doc, SignSettings settings, ref TElXMLReferenceList references)
		{
			XElement root = XElement.Parse(doc.OuterXML.Trim());
			if (root != null)
			{
				// && binds tighter than ||, so the first clause needs both typ="zalacznik" and
				// cel. A link with no typ attribute is not selected.
				var xElements = (from xe in root.DescendantsAndSelf()
					where xe.Name.LocalName == "link" && (string)xe.Attribute("typ")
						== "zalacznik" && xe.Attribute("cel") != null
						|| xe.Name.LocalName == "zalacznik_bin" && xe.Attribute("nazwa") != null
						|| xe.Name.LocalName == "zalacznik-bin" && xe.Attribute("nazwa") != null
						|| xe.Name.LocalName == "wyspa" && xe.Attribute("nazwa") != null
					select xe).ToList();

				if (xElements.Count() > 0)
				{
					foreach (XElement xe in xElements)
					{
						string fullPath;
						TElXMLReference link = null;

						// Dwukropek - przypisuje nazwe pliku z linku
						if (xe.Name.LocalName == "link")
						{
							fullPath = Path.Combine(Path.GetDirectoryName(settings.FileName), xe.Attribute("cel").Value.Trim());
							// An entry that resolves outside the folder, such as cel '..\x.txt',
							// or that names a missing file, is skipped before any read.
							if (!isInsideDirectory(Path.GetDirectoryName(settings.FileName), fullPath) || !File.Exists(fullPath))
							{
								continue;
							}

							link = new TElXMLReference
							{
								URI = xe.Attribute("cel").Value.Trim(),
								URIData = File.ReadAllBytes(fullPath),
								DigestMethod = settings.GetDigestMethod()
							};
						}
						// Pojedynczy - przypisuje nazwe pliku zalacznika
						else
						{
							fullPath = Path.Combine(Path.GetDirectoryName(settings.FileName), xe.Attribute("nazwa").Value.Trim());
							if (!isInsideDirectory(Path.GetDirectoryName(settings.FileName), fullPath) || !File.Exists(fullPath))
							{
								continue;
							}

							link = new TElXMLReference
							{
								URI = xe.Attribute("nazwa").Value.Trim(),
								URIData = File.ReadAllBytes(fullPath),
								DigestMethod = settings.GetDigestMethod()
							};
						}

						if (link != null)
						{
							link.ID = "Reference-" + string.Empty.GenerateId();
							references.Add(link);
						}

						CommonExtensions.ClearMemory();
					}
				}
			}
		}

		/// <summary>
		/// Compares full paths case-insensitively after giving the base a trailing separator. With
		/// base C:\docs, C:\docs\a.pdf passes, while C:\docs2\a.pdf fails, and so does
		/// C:\docs\..\a.pdf, which normalizes to C:\a.pdf. An empty base means the current
		/// directory.
		/// </summary>
		private static bool isInsideDirectory(string baseDirectory, string fullPath)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
			if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				basePath = basePath + Path.DirectorySeparatorChar;
			}
			return Path.GetFullPath(fullPath).StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Only text of TextType 1 longer than 64 characters is rewrapped, into 64-character lines
		/// with a leading newline and Level-2 tabs at the end. For example, 150 characters become a
		/// newline, 64 characters, a newline, 64 characters, a newline, 22 characters, a newline,
		/// then the tabs. Shorter text is left as is.
		/// </summary>
		private static void onFormatText(object Sender, ref string Text, short TextType, int Level, string Path)
		{
			if (TextType == 1)
			{
				if (Text.Length > 64)
				{
					string wrappedText = "\n";
					while (Text.Length > 0)
					{
						if (Text.Length > 64)
						{
							wrappedText = wrappedText + Text.Substring(0, 64) + "\n";
							Text = Text.Remove(0, 64);
						}
						else
						{
							wrappedText = wrappedText + Text + "\n";
							Text = "";
						}
					}

					Text = wrappedText + new string('\t', Level - 2);
				}
			}
		}

		/// <summary>
		/// Puts each start tag on a new line indented by Level-1 tabs. The end tag gets the same
		/// newline and indent only when some child has NodeType 1; otherwise EndTagWhitespace is
		/// left as received.
		/// </summary>
		private static void onFormatElement(object Sender, TElXMLDOMElement Element, int Level, string Path, ref string StartTagWhitespace, ref string EndTagWhitespace)
		{
			StartTagWhitespace = "\n";
			string indent = new string('\t', (Level - 1));
			StartTagWhitespace = StartTagWhitespace + indent;

			if (Element.FirstChild != null)
			{
				bool childNodeElementExists = false;
				for (TElXMLDOMNode childNode = Element.FirstChild; childNode != null; childNode = childNode.NextSibling)
				{
					if (childNode.NodeType == 1)
					{
						childNodeElementExists = true;
						break;
					}
				}

				if (childNodeElementExists)
				{
					EndTagWhitespace = "\n" + indent;
				}
			}
		}

		/// <summary>
		/// The certificate subject's common name becomes the KeyName, or an empty string when there
		/// is no certificate.
		/// </summary>
		private static string getKeyName(TElX509Certificate cert)
		{
			if(cert.IsNotNull())
			{
				return cert.SubjectName.CommonName;
			}
			else
			{
				return string.Empty;
			}
		}

		private static TElXMLKeyInfoX509Data getKeyData(TElX509Certificate cert)
		{
			TElXMLKeyInfoX509Data keyData = new TElXMLKeyInfoX509Data(false);
			keyData.Certificate = cert;
			return keyData;
		}

		/// <summary>
		/// BES signatures get no time-stamp client and null is returned. Other forms get an HTTP
		/// client that carries the proxy fields of settings, with its URL taken from TsaUrl or from
		/// DefaultTsaUrl when that is empty.
		/// </summary>
		private static TElHTTPTSPClient getTSPClient(SignSettings settings)
		{
			if (settings.XAdESType != XadesType.BES)
			{
				TElHTTPTSPClient client = new TElHTTPTSPClient
				{
					HTTPClient = new TElHTTPSClient
					{
						HTTPProxyHost = settings.ProxyHost,
						HTTPProxyPort = settings.ProxyPort,
						HTTPProxyUsername = settings.ProxyUserName,
						HTTPProxyPassword = settings.ProxyPassword,
						UseHTTPProxy = settings.ProxyUse,
						KeepAlivePolicy = SBHTTPSClient.TSBHTTPKeepAlivePolicy.kapPreferKeepAlive
					},
					URL = string.IsNullOrEmpty(settings.TsaUrl) ? DefaultTsaUrl : settings.TsaUrl
				};
				client.HashAlgorithm = 28934;

				return client;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// The store holds only settings.Certificate, which becomes the signing certificate in the
		/// XAdES properties.
		/// </summary>
		private static TElCustomCertStorage getCertStorage(SignSettings settings)
		{
			TElMemoryCertStorage storage = new TElMemoryCertStorage();
			storage.Add(settings.Certificate, true);

			return storage;
		}

		/// <summary>
		/// Sets settings.DocumentDate to the current local time when it is unset, which changes the
		/// caller's settings object. BES signatures use that date as SigningTime, while other forms
		/// use the current UTC time. A signer role ORs 1 into Included and adds the role text. The
		/// xades prefix, the commitment indication covering all signed data objects and the
		/// unsigned-property IDs are all set after Generate.
		/// </summary>
		private static TElXAdESSigner getXAdESSigner(TElXMLDOMDocument doc, SignSettings settings)
		{
			if(settings.DocumentDate == DateTime.MinValue)
			{
				settings.DocumentDate = DateTime.Now;
			}

			TElXAdESSigner res = new TElXAdESSigner
			{
				XAdESVersion = 3,
				Included = 2,
				ProductionPlace = new TElXMLSignatureProductionPlace(3)
				{
					City = settings.City,
					CountryName = settings.CountryName,
					PostalCode = settings.PostalCode,
					StateOrProvince = settings.State
				},
				TSPClient = getTSPClient(settings),
				IgnoreTimestampFailure = true,
				SigningCertificates = getCertStorage(settings),
				SigningTime = settings.XAdESType == XadesType.BES ? settings.DocumentDate : DateTime.Now.ToUniversalTime(),
				XAdESForm = settings.GetXadesForm()
			};

			if (!string.IsNullOrEmpty(settings.SignerRole))
			{
				res.Included = res.Included | 1;
				res.SignerRole.ClaimedRoles.AddText(3, doc, settings.SignerRole);
			}

			var commitIndication = new TElXMLCommitmentTypeIndication(3);
			commitIndication.AllSignedDataObjects = true;
			commitIndication.CommitmentTypeId.Identifier = settings.GetCommitmentTypeIndicationIdentifier();

			res.Generate();
			res.QualifyingProperties.XAdESPrefix = "xades";
			res.QualifyingProperties.SignedProperties.SignedDataObjectProperties.CommitmentTypeIndications.Add(commitIndication);
			res.QualifyingProperties.UnsignedProperties.ID = "ID-" + string.Empty.GenerateId();
			res.QualifyingProperties.UnsignedProperties.UnsignedSignatureProperties.ID = "ID-" + string.Empty.GenerateId();

			CommonExtensions.ClearMemory();
			return res;
		}

		/// <summary>
		/// Maps the extension, after Remove with a dot, Trim and ToLower, to a MIME type.
		/// 'Report.PDF' gives pdf and application/pdf, while an unlisted extension or none at all
		/// gives application/octet-stream.
		/// </summary>
		private static string getContentType(string fileName)
		{
			string contentType;
			switch(Path.GetExtension(fileName).Remove(".").Trim().ToLower())
			{
				case "dot":
				case "doc":
				case "docx":

					contentType = "application/msword";
					break;

				case "xlm":
				case "xsw":
				case "xlc":
				case "xlt":
				case "xla":
				case "csv":
				case "xls":

					contentType = "application/vnd.ms-excel";
					break;

				case "zip":

					contentType = "application/x-msdownload";
					break;

				case "bmp":

					contentType = "image/bmp";
					break;

				case "txt":

					contentType = "text/plain";
					break;

				case "gif":

					contentType = "image/gif";
					break;

				case "html":
				case "htm":

					contentType = "text/html";
					break;

				case "jpe":
				case "jpeg":
				case "jpg":

					contentType = "image/jpeg";
					break;

				case "png":

					contentType = "image/png";
					break;

				case "tif":
				case "tiff":

					contentType = "image/tiff";
					break;

				case "xml":

					contentType = "text/xml";
					break;

				case "pdf":

					contentType = "application/pdf";
					break;

				case "lapx":

					contentType = "application/lapx";
					break;

				case "zipx":

					contentType = "application/zipx";
					break;

				default:

					contentType = "application/octet-stream";
					break;
			}
			return contentType;
		}
	}
}
