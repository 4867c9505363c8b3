/*
 * Builds a modal dialog that lists every digital signature found in an XML document, one tab per
 * signature, plus static helpers that get that XML from a file path, an element or an open zipx
 * controller. The XML constructor reads the signatures through a DigitalSignatures object, builds
 * each tab's buttons and list view in code, and disposes that reader when it finishes. Each button
 * carries either the certificate or the signature element in its Tag. The shared click handlers
 * therefore need no other state to open the certificate, signature or timestamp previews.
 */
using Solmeren.Security;
using Solmeren.Security.Forms;
using Solmeren.Security.Forms.Properties;
using Solmeren.Security.SBXML.Common;
using Solmeren.Security.SignatureInfos;
using Solmeren.Zipx;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Solmeren.Security.Forms.SignatureInfos
{
	public partial class DigitalSignaturesListForm : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Runs the designer setup and sets the title and icon; the XML constructor chains here so
		/// the designer's tab control exists before tabs are added to it.
		/// </summary>
		public DigitalSignaturesListForm()
		{
			InitializeComponent();
			this.Text = "Lista podpisów";
			base.Icon = Resources.XAdES;
		}

		/// <summary>
		/// Throws SignatureNotFoundException when the document yields no signature collection;
		/// nothing here catches it, so it reaches whoever builds the form, including the
		/// ShowSignatures helpers.
		/// </summary>
		public DigitalSignaturesListForm(XElement document) : this()
		{
			using (DigitalSignatures digitalSignatures = new DigitalSignatures(document))
			{
				int tabNumber = 1;
				if (digitalSignatures.DigitalSignatureCollection == null)
				{
					throw new SignatureNotFoundException("Dokument nie jest podpisany");
				}
				foreach (DigitalSignature signature in digitalSignatures.DigitalSignatureCollection)
				{
					DevExpress.XtraTab.XtraTabPage xtraTabPage = this.TabControl.TabPages.Add();
					// For the second signature with subject common name X the tab text becomes "
					// 2) X".
					xtraTabPage.Text = string.Format(" {0}) {1}", tabNumber, signature.CnSubjectName);
					// Only the first tab gets image 0; every later tab gets image 1.
					xtraTabPage.ImageIndex = (tabNumber == 1 ? 0 : 1);
					// A bottom-docked, 35-pixel panel holds the three 150-pixel buttons at x 10,
					// 170 and 330, leaving 10 pixels between them.
					DevExpress.XtraEditors.PanelControl panelControl = new DevExpress.XtraEditors.PanelControl();
					panelControl.Height = 35;
					panelControl.Dock = DockStyle.Bottom;
					panelControl.BorderStyle =  DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
					DevExpress.XtraEditors.SimpleButton certificateButton = new DevExpress.XtraEditors.SimpleButton();
					certificateButton.Text = "Szczegóły certyfikatu";
					// The Tag is the only link from the button to its signature; btnShowCert_Click
					// reads it back as an X509Certificate2.
					certificateButton.Tag = signature.Certificate;
					certificateButton.Click += new EventHandler(this.btnShowCert_Click);
					certificateButton.Width = 150;
					certificateButton.Location = new Point(10, 5);
					panelControl.Controls.Add(certificateButton);
					DevExpress.XtraEditors.SimpleButton signatureButton = new DevExpress.XtraEditors.SimpleButton();
					signatureButton.Text = "Pokaż sygnaturę";
					signatureButton.Tag = signature.DSSignatureElement;
					signatureButton.Click += new EventHandler(this.btnShowSignature_Click);
					signatureButton.Width = 150;
					signatureButton.Location = new Point(170, 5);
					panelControl.Controls.Add(signatureButton);
					DevExpress.XtraEditors.SimpleButton timestampButton = new DevExpress.XtraEditors.SimpleButton();
					timestampButton.Text = "Pokaż znacznik czasu";
					// The signature and timestamp buttons carry the same signature element;
					// TSPreviewForm searches inside it for the encapsulated timestamp.
					timestampButton.Tag = signature.DSSignatureElement;
					timestampButton.Click += new EventHandler(this.btnShowTS_Click);
					timestampButton.Width = 150;
					timestampButton.Location = new Point(330, 5);
					panelControl.Controls.Add(timestampButton);
					xtraTabPage.Controls.Add(panelControl);
					ListView listView = new ListView();
					listView.View = View.Details;
					listView.ShowGroups = true;
					listView.FullRowSelect = true;
					listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
					listView.Width = xtraTabPage.Width;
					// The height leaves out the 35 pixels of the button panel, and the four-sided
					// anchor makes the list resize with the tab.
					listView.Height = xtraTabPage.Height - 35;
					listView.BorderStyle = BorderStyle.None;

					listView.Columns.Add("ID", 100);
					listView.Columns.Add("Wartość", 400);
					int subjectGroup = listView.Groups.Add(new ListViewGroup("Wystawiony dla", HorizontalAlignment.Left));
					foreach (KeyValuePair<string, string> keyValuePair in signature.X509SubjectName)
					{
						// Keys are trimmed before translation so padded names such as " CN" still
						// match a label.
						ListViewItem listViewItem = listView.Items.Add(this.translateKey(keyValuePair.Key.Trim()));
						listViewItem.SubItems.Add(keyValuePair.Value.Trim());
						listViewItem.Group = listView.Groups[subjectGroup];
					}
					int issuerGroup = listView.Groups.Add(new ListViewGroup("Wystawiony przez", HorizontalAlignment.Left));
					foreach (KeyValuePair<string, string> keyValuePair1 in signature.X509IssuerName)
					{
						ListViewItem listViewItem1 = listView.Items.Add(this.translateKey(keyValuePair1.Key.Trim()));
						listViewItem1.SubItems.Add(keyValuePair1.Value.Trim());
						listViewItem1.Group = listView.Groups[issuerGroup];
					}
					int otherGroup = listView.Groups.Add(new ListViewGroup("Inne", HorizontalAlignment.Left));
					ListViewItem listViewItem2 = listView.Items.Add("Data podpisania");
					listViewItem2.SubItems.Add(string.Format("{0} {1}", signature.SigningTime.ToShortDateString(), signature.SigningTime.ToShortTimeString()));
					listViewItem2.Group = listView.Groups[otherGroup];
					ListViewItem listViewItem3 = listView.Items.Add("Zakres podpisu");
					string parentScope = string.Empty;
					// A countersignature reports the scope of the signature it countersigns; the
					// parent is found by comparing the Id attributes of the signature elements,
					// and FirstOrDefault yields null when no Id matches.
					if (signature.IsCounterSignature && signature.ParentDSSignatureElement.IsNotNull())
					{
						DigitalSignature parentSignature = digitalSignatures.DigitalSignatureCollection.Where<DigitalSignature>((DigitalSignature x) => CommonSharedXAttributeExtensions.Value(x.DSSignatureElement.Attribute("Id")) == CommonSharedXAttributeExtensions.Value(signature.ParentDSSignatureElement.Attribute("Id"))).FirstOrDefault<DigitalSignature>();
						if (parentSignature.IsNotNull())
						{
							// Example: a countersignature whose parent has WithoutDateAndNumber
							// set shows "Bez daty i numeru aktu prawnego" even when its own flag
							// is false.
							parentScope = (parentSignature.WithoutDateAndNumber ? "Bez daty i numeru aktu prawnego" : "Cały dokument");
						}
					}
					// If this is not a countersignature, or no parent matched, parentScope stays empty and
					// the signature's own flag decides the scope.
					if (!parentScope.IsNotNullOrEmpty())
					{
						listViewItem3.SubItems.Add((signature.WithoutDateAndNumber ? "Bez daty i numeru aktu prawnego" : "Cały dokument"));
					}
					else
					{
						listViewItem3.SubItems.Add(parentScope);
					}
					listViewItem3.Group = listView.Groups[otherGroup];
					ListViewItem listViewItem4 = listView.Items.Add("Typ zobowiązania");
					listViewItem4.SubItems.Add(signature.CommitmentTypeIndication);
					listViewItem4.Group = listView.Groups[otherGroup];
					xtraTabPage.Controls.Add(listView);
					tabNumber++;
				}
			}
		}

		private void btnShowTS_Click(object sender, EventArgs e)
		{
			// The Tag is cast with as, so a button without an XElement tag passes null, and
			// TSPreviewForm then opens with an empty list.
			TSPreviewForm.ShowTS((sender as DevExpress.XtraEditors.SimpleButton).Tag as XElement);
		}
		private void btnShowSignature_Click(object sender, EventArgs e)
		{
			DigitalSignaturePreviewForm.ShowSignature((sender as DevExpress.XtraEditors.SimpleButton).Tag as XElement);
		}

		private void btnShowCert_Click(object sender, EventArgs e)
		{
			X509Certificate2 tag = (sender as DevExpress.XtraEditors.SimpleButton).Tag as X509Certificate2;
			// A signature with no certificate leaves the Tag null, and the click then does
			// nothing.
			if (tag != null)
			{
				SecurityFormController.ShowCertificate(tag);
			}
		}

		/// <summary>
		/// Maps distinguished-name keys, given as short names or dotted identifiers, to Polish
		/// labels; any key not listed, and null, comes back unchanged.
		/// </summary>
		private string translateKey(string keyName)
		{
			string str = keyName;
			if (keyName != null)
			{
				switch (keyName)
				{
					case "CN":
						{
							str = "Nazwa";
							break;
						}
					case "C":
						{
							str = "Kod kraju";
							break;
						}
					case "ST":
						{
							str = "Województwo";
							break;
						}
					case "L":
						{
							str = "Miejscowość";
							break;
						}
					case "SERIALNUMBER":
						{
							str = "Identyfikator";
							break;
						}
					case "O":
						{
							str = "Organizacja";
							break;
						}
					case "SURNAME":
						{
							str = "Nazwisko";
							break;
						}
					case "GIVENNAME":
						{
							str = "Imię";
							break;
						}
					case "STREET":
						{
							str = "Ulica";
							break;
						}
					case "OU":
						{
							str = "Jednostka organizacyjna";
							break;
						}
					case "2.5.4.4":
						{
							str = "Nazwisko";
							break;
						}
					case "2.5.4.42":
						{
							str = "Imiona";
							break;
						}
					case "2.5.4.97":
					case "2.5.4.5":
						{
							str = "Identyfikator";
							break;
						}
					case "2.5.4.16":
						{
							str = "Adres";
							break;
						}
					case "2.5.4.17":
						{
							str = "Kod pocztowy";
							break;
						}
				}
			}
			return str;
		}
	}


	public static class DigitalSignaturesHelper
	{
		/// <summary>
		/// Returns null when the file does not exist; otherwise the zipx controller stays open only
		/// long enough to read its XML. The returned DigitalSignatures is disposable and belongs to
		/// the caller.
		/// </summary>
		public static DigitalSignatures GetDigitalSignatures(string filePath)
		{
			DigitalSignatures digitalSignature;
			if (!StringExtensions.FileExists(filePath))
			{
				return null;
			}
			using (IZipxFileController zipxFileController = ZipxFileController.Open(filePath, null, false, false, false, null))
			{
				digitalSignature = DigitalSignaturesHelper.GetDigitalSignatures(zipxFileController.GetXml());
			}
			return digitalSignature;
		}

		public static DigitalSignatures GetDigitalSignatures(XElement xml)
		{
			if (xml.IsNotNull())
			{
				return new DigitalSignatures(xml);
			}
			return null;
		}

		public static void ShowSignatures(XElement xml)
		{
			if (xml.IsNotNull())
			{
				using (DigitalSignaturesListForm digitalSignaturesListForm = new DigitalSignaturesListForm(xml))
				{
					digitalSignaturesListForm.ShowDialog();
				}
			}
		}

		public static void ShowSignatures(string filePath)
		{
			// A missing file shows nothing. The zipx controller stays open until the dialog closes
			// because the form is built and shown inside its using block.
			if (StringExtensions.FileExists(filePath))
			{
				using (IZipxFileController zipxFileController = ZipxFileController.Open(filePath, null, false, false, false, null))
				{
					using (DigitalSignaturesListForm digitalSignaturesListForm = new DigitalSignaturesListForm(zipxFileController.GetXml()))
					{
						digitalSignaturesListForm.ShowDialog();
					}
				}
			}
		}

		/// <summary>
		/// The zipx controller is only read here, not disposed, so it stays with the caller.
		/// </summary>
		public static void ShowSignatures(IZipxFileController zipx)
		{
			if (zipx.IsNotNull())
			{
				using (DigitalSignaturesListForm digitalSignaturesListForm = new DigitalSignaturesListForm(zipx.GetXml()))
				{
					digitalSignaturesListForm.ShowDialog();
				}
			}
		}
	}
}
