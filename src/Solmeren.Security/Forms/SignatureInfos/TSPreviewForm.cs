/*
 * Shows the details of the timestamp token embedded in a signature element. The constructor takes
 * the first element whose local name is EncapsulatedTimeStamp, base64-decodes it into CMS signed
 * data, and parses that as a BouncyCastle TimeStampToken. It fills the designer's list view with
 * three groups: general, timestamp and signed attributes. It also stores the signer's serial
 * number in btnCert's Tag, where the certificate button later reads it. When no certificate with
 * that serial is found, a time-stamping authority certificate from the resources is installed into
 * the current user's intermediate authority store. Any exception while reading is reported in a
 * message box, and the form still opens with the rows added before it.
 */
using Solmeren.Security;
using Solmeren.Security.Forms.Properties;
using Solmeren.Security.SBXML.Common;
using Org.BouncyCastle.Asn1.Cms;
using Org.BouncyCastle.Cms;
using Org.BouncyCastle.Tsp;
using Org.BouncyCastle.X509.Store;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solmeren.Security.Forms.SignatureInfos
{
	public partial class TSPreviewForm : DevExpress.XtraEditors.XtraForm
	{
		public TSPreviewForm()
		 {
			InitializeComponent();
			this.Text = "Informacje o znaczniku czasu";
			base.Icon = Resources.XAdES;
		}

        /// <summary>
        /// A null signature, a missing EncapsulatedTimeStamp element or an empty value leaves the
        /// list empty and shows no error.
        /// </summary>
        public TSPreviewForm(XElement signature)
            : this()
        {
            try
            {
                if (signature != null)
                {
                    // Matching on LocalName ignores the namespace, so the element is found at any
                    // depth whatever its prefix; only the first match is used.
                    var encapsulatedTSElement = signature.Descendants().Where(xe => xe.Name.LocalName == "EncapsulatedTimeStamp");
                    if (encapsulatedTSElement.Count() > 0)
                    {
                        var encTSValue = encapsulatedTSElement.First().Value;
                        if (!string.IsNullOrEmpty(encTSValue))
                        {
                            // Invalid base64, or data that is not a timestamp token, throws here
                            // and ends in the catch below.
                            CmsSignedData cmsSignedData = new CmsSignedData(Convert.FromBase64String(encTSValue));
                            TimeStampToken tst = new TimeStampToken(cmsSignedData);
                            if (tst != null)
                            {
                                //Wystawca
                                string serialNumber = BitConverter.ToString((tst.SignerID as X509CertStoreSelector).SerialNumber.ToByteArray()).Replace("-", "").Trim();
                                // The serial above is the signer serial number's bytes as hex
                                // digits with no separators; for example, bytes 0x0A, 0x1B give
                                // "0A1B". The same string is shown in the list and used by
                                // btnCert_Click for its lookup.
                                if (CertificateHelper.FindCertificate(serialNumber).Count == 0)
                                {
                                    try
                                    {
                                        // Any failure to install is ignored, so the preview still
                                        // appears.
                                        CertificateHelper.InstallCertificate(new X509Certificate2(Solmeren.Security.Properties.Resources.TimeStampingAuthority_Certum), StoreName.CertificateAuthority, StoreLocation.CurrentUser);
                                    }
                                    catch
                                    {
                                    }
                                }

                                //Ogólne
                                ListViewGroup gr = new ListViewGroup("Ogólne");
                                // Groups.Add returns the index that AppendListViewItem uses to
                                // place each row in this group.
                                int avGrIndex = lv.Groups.Add(gr);
                                AppendListViewItem(lv, "Wystawca", (tst.SignerID as X509CertStoreSelector).Issuer.ToString(), avGrIndex);
                                // If reading stopped before this line, the Tag stays null and the
                                // certificate button shows its error message.
                                btnCert.Tag = serialNumber;
                                AppendListViewItem(lv, "Numer seryjny", serialNumber, avGrIndex);
                                // The signed content's bytes are shown as space-separated hex
                                // pairs such as "0A 1B", unlike the unseparated serial above.
                                AppendListViewItem(lv, "Podpis", BitConverter.ToString(((CmsProcessableByteArray)cmsSignedData.SignedContent).GetByteArray()).Replace("-", " "), avGrIndex);

                                //Znacznik Czasu (TST)
                                ListViewGroup gr2 = new ListViewGroup("Znacznik czasu");
                                int avGrIndex2 = lv.Groups.Add(gr2);
                                AppendListViewItem(lv, "Wersja", "V" + tst.TimeStampInfo.SerialNumber.SignValue.ToString(), avGrIndex2);
                                AppendListViewItem(lv, "Numer seryjny", BitConverter.ToString(tst.TimeStampInfo.SerialNumber.ToByteArray()).Replace("-", " "), avGrIndex2);
                                // A token may carry no nonce; then the value is empty, otherwise
                                // it is dash-separated hex.
                                AppendListViewItem(lv, "Token transakcji", (tst.TimeStampInfo.Nonce == null) ? string.Empty : BitConverter.ToString(tst.TimeStampInfo.Nonce.ToByteArray()), avGrIndex2);
                                // When the token names no TSA, the issuer from the signer
                                // identifier is shown instead.
                                AppendListViewItem(lv, "Urząd znakowania czasem", (tst.TimeStampInfo.Tsa == null) ? (tst.SignerID as X509CertStoreSelector).Issuer.ToString() : tst.TimeStampInfo.Tsa.Name.ToString(), avGrIndex2);
                                AppendListViewItem(lv, "Algorytm", getAlgorithm(tst.TimeStampInfo.MessageImprintAlgOid), avGrIndex2);
                                AppendListViewItem(lv, "Skrót oznakowanych danych", BitConverter.ToString(tst.TimeStampInfo.TstInfo.MessageImprint.GetHashedMessage()).Replace("-", " "), avGrIndex2);
                                AppendListViewItem(lv, "Identyfikator polityki", tst.TimeStampInfo.Policy, avGrIndex2);
                                AppendListViewItem(lv, "Uporządkowanie żądań", (tst.TimeStampInfo.IsOrdered) ? "tak" : "nie", avGrIndex2);

                                //Atrybuty podpisane
                                ListViewGroup gr3 = new ListViewGroup("Atrybuty podpisane");
                                int avGrIndex3 = lv.Groups.Add(gr3);
                                DateTime dt = tst.TimeStampInfo.GenTime.ToLocalTime();
                                // delta is the whole number of hours between the local-time value
                                // and GenTime, written as a two-digit offset: a 2-hour difference
                                // gives "+02:00".
                                int delta = (int)(dt - tst.TimeStampInfo.GenTime).TotalHours;
                                AppendListViewItem(lv, "Czas lokalny UTC", dt.ToShortDateString() + " " + dt.ToLongTimeString() + " +" + delta.ToString().PadLeft(2, '0') + ":00", avGrIndex3);
                                // The signed attributes are copied into a Hashtable keyed by their
                                // identifier objects; key.ToString() then gives the dotted
                                // identifier that the switch below matches.
                                Hashtable ht = new Hashtable(tst.SignedAttributes.ToDictionary().ToDictionary(p => (object)p.Key, p => p.Value));
                                foreach (object key in ht.Keys)
                                {
                                    string s = key.ToString().Trim();
                                    // Listed identifiers get Polish labels; any other attribute
                                    // keeps its dotted identifier as the row name.
                                    switch (s)
                                    {
                                        case "1.2.840.113549.1.9.3":
                                            s = "Typ zawartości";
                                            break;
                                        case "1.2.840.113549.1.9.4":
                                            s = "Skrót";
                                            break;
                                        case "1.2.840.113549.1.9.5":
                                            s = "Czas podpisu";
                                            break;
                                        case "1.2.840.113549.1.9.16.2.12":
                                            s = "Certyfikat podpisującego";
                                            break;
                                    }
                                    Org.BouncyCastle.Asn1.Cms.Attribute attribute = ht[key] as Org.BouncyCastle.Asn1.Cms.Attribute;
                                    // Entries that are not CMS attributes are skipped.
                                    if (attribute != null)
                                    {
                                        // The value set is printed with its square brackets
                                        // removed, so a single value shows bare.
                                        AppendListViewItem(lv, s,
                                            attribute.AttrValues.ToString().Replace("[", "").Replace("]", ""),
                                            avGrIndex3);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Nie można wyświetlić informacji o znaczniku czasu.\r\n" + ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
		
		/// <summary>
		/// Maps a message-imprint algorithm identifier to a readable name; an unlisted identifier,
		/// or null, is returned as given.
		/// </summary>
		private string getAlgorithm(string oid)
		{
			string str = oid;
			if (oid != null)
			{
				switch (oid)
				{
					case "1.3.14.3.2.2":
						{
							str = "md4WithRSA";
							break;
						}
					case "1.3.14.3.2.3":
						{
							str = "md5WithRSA";
							break;
						}
					case "1.3.14.3.2.4":
						{
							str = "md4WithRSAEncryption";
							break;
						}
					case "1.3.14.3.2.6":
						{
							str = "desECB";
							break;
						}
					case "1.3.14.3.2.7":
						{
							str = "desCBC";
							break;
						}
					case "1.3.14.3.2.8":
						{
							str = "desOFB";
							break;
						}
					case "1.3.14.3.2.9":
						{
							str = "desCFB";
							break;
						}
					case "1.3.14.3.2.10":
						{
							str = "desMAC";
							break;
						}
					case "1.3.14.3.2.11":
						{
							str = "rsaSignature";
							break;
						}
					case "1.3.14.3.2.12":
						{
							str = "dsa";
							break;
						}
					case "1.3.14.3.2.13":
						{
							str = "dsaWithSHA";
							break;
						}
					case "1.3.14.3.2.14":
						{
							str = "mdc2WithRSASignature";
							break;
						}
					case "1.3.14.3.2.15":
						{
							str = "shaWithRSASignature";
							break;
						}
					case "1.3.14.3.2.16":
						{
							str = "dhWithCommonModulus";
							break;
						}
					case "1.3.14.3.2.17":
						{
							str = "desEDE";
							break;
						}
					case "1.3.14.3.2.18":
						{
							str = "sha";
							break;
						}
					case "1.3.14.3.2.19":
						{
							str = "mdc-2";
							break;
						}
					case "1.3.14.3.2.20":
						{
							str = "dsaCommon";
							break;
						}
					case "1.3.14.3.2.21":
						{
							str = "dsaCommonWithSHA";
							break;
						}
					case "1.3.14.3.2.22":
						{
							str = "rsaKeyTransport";
							break;
						}
					case "1.3.14.3.2.23":
						{
							str = "keyed-hash-seal";
							break;
						}
					case "1.3.14.3.2.24":
						{
							str = "md2WithRSASignature";
							break;
						}
					case "1.3.14.3.2.25":
						{
							str = "md5WithRSASignature";
							break;
						}
					case "1.3.14.3.2.26":
						{
							str = "SHA-1 hash algorithm";
							break;
						}
					case "1.3.14.3.2.27":
						{
							str = "dsa With SHA1";
							break;
						}
					case "1.3.14.3.2.28":
						{
							str = "dsa With SHA1 with Common Parameters";
							break;
						}
					case "1.3.14.3.2.29":
						{
							str = "SHA1 with RSA signature";
							break;
						}
				}
			}
			return str;
		}
		
		/// <summary>
		/// Adds one two-column row, label and value, to the group at index groupID; that index must
		/// come from an earlier Groups.Add on the same list view.
		/// </summary>
		private void AppendListViewItem(ListView listView, string text, string value, int groupID)
		{
			ListViewItem listViewItem = new ListViewItem(text)
			{
				Group = listView.Groups[groupID]
			};
			listViewItem.SubItems.Add(value);
			listView.Items.Add(listViewItem);
		}

        /// <summary>
        /// Builds the preview, shows it modally and disposes it on close; errors while reading the
        /// timestamp are reported inside the constructor, so this call returns normally.
        /// </summary>
        public static void ShowTS(XElement signature)
        {
            using (TSPreviewForm f = new TSPreviewForm(signature))
            {
                f.ShowDialog();                
            }
        }

        private void btnCert_Click(object sender, EventArgs e)
        {
			try
			{
                // A null Tag makes ToString throw, and the catch turns that into the error
                // message.
                string serNumber = (sender as Control).Tag.ToString();
                Dictionary<StoreName, X509Certificate2> foundCerts = CertificateHelper.FindCertificate(serNumber);
                if (foundCerts != null)
                {
                    // FindCertificate returns matches keyed by store; only the first one is shown,
                    // because the loop breaks after it.
                    foreach (X509Certificate2 cert in foundCerts.Values)
                    {
                        SecurityFormController.ShowCertificate(cert);
                        break;
                    }
                }
            }
            catch
			{
				DevExpress.XtraEditors.XtraMessageBox.Show("Nie można wyświetlić informacji o certyfikacie wystawcy znacznika czasu.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}			
        }
	}
}
