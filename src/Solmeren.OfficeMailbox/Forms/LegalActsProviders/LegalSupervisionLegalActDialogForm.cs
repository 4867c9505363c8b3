/*
 * Shows a modal choice between two buttons and reports which legal-act provider type the user
 * picked. GetLegalSupervisionLegalActInfo creates and shows the form, and on OK copies
 * ProviderType into a new LegalSupervisionLegalActInfo. Each click handler stores its type and
 * then sets DialogResult to OK, which closes the dialog. Any other way of closing yields null.
 */
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using CommonShared.Enumerations;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using Solmeren.Common;
using System.Windows.Forms;
using Solmeren.Zipx.Package;
using Solmeren.Zipx;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
	/// <summary>
	/// Lets the user choose between adding a ZIPX-type document and a document in another format;
	/// each button closes the dialog with OK.
	/// </summary>
	internal class LegalSupervisionLegalActDialogForm : XtraForm
	{
		private System.Windows.Forms.GalleryItemButton btnAddZIpxFile;

		private System.Windows.Forms.GalleryItemButton btnAddNonZipxFile;

		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;

		/// <summary>
		/// Keeps its default value until a button is clicked, and is read only after an OK result.
		/// </summary>
		public LegalActsProviderTypes ProviderType
		{
			get;
			private set;
		}

		private IContainer components = null;

		/// <summary>
		/// Private, so the form is created only inside GetLegalSupervisionLegalActInfo.
		/// </summary>
		private LegalSupervisionLegalActDialogForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns null when the dialog is closed any other way than through one of the two
		/// buttons; otherwise only the chosen provider type is carried out.
		/// </summary>
		public static LegalSupervisionLegalActInfo GetLegalSupervisionLegalActInfo()
		{
			// ProviderType is read inside the using block, before the form is disposed.
			using (LegalSupervisionLegalActDialogForm legalSupervisionLegalActDialogForm = new LegalSupervisionLegalActDialogForm())
			{
				if (legalSupervisionLegalActDialogForm.ShowDialog() == DialogResult.OK)
				{
					return new LegalSupervisionLegalActInfo()
					{
						ProviderType = legalSupervisionLegalActDialogForm.ProviderType
					};
				}
			}
			return null;
		}

		/// <summary>
		/// Setting DialogResult closes the modal dialog, so ProviderType must be set first.
		/// </summary>
		private void btnAddZIpxFile_Click(object sender, EventArgs e)
		{
			this.ProviderType = LegalActsProviderTypes.legalNodeZipx;
			base.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Always returns true whatever is passed.
		/// </summary>
		private bool IsReceiverSelected(bool isValid)
		{
			return true;
		}

		private void btnAddNonZipxFile_Click(object sender, EventArgs e)
		{
			this.ProviderType = LegalActsProviderTypes.legalNodeNonZipx;
			base.DialogResult = DialogResult.OK;
		}

		protected override void Dispose(bool disposing)
		{
			// components owns dxErrorProvider1, so disposing components also releases the error
			// provider.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The ZIPX button sits at y 12 and the other at y 97, each 79 pixels high, which leaves a
		/// 6-pixel gap; TabIndex 0 gives the ZIPX button first focus.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.btnAddNonZipxFile = new System.Windows.Forms.GalleryItemButton();
			this.btnAddZIpxFile = new System.Windows.Forms.GalleryItemButton();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			base.SuspendLayout();
			this.dxErrorProvider1.ContainerControl = this;
			this.btnAddNonZipxFile.BackColor = System.Drawing.Color.Transparent;
			this.btnAddNonZipxFile.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Large;
			this.btnAddNonZipxFile.DescriptionText = "Wniosek o uzyskanie opinii RIO w innych sprawach (np.: opinia o możliwości zaciągnięcia kredytu)";
			this.btnAddNonZipxFile.HeaderText = "Dodaj dokument w innym formacie";
			this.btnAddNonZipxFile.Image = Solmeren.OfficeMailbox.Forms.Properties.Resources.PDF32;
			this.btnAddNonZipxFile.Location = new System.Drawing.Point(12, 97);
			this.btnAddNonZipxFile.Name = "btnAddNonZipxFile";
			this.btnAddNonZipxFile.ShowSimpleText = false;
			this.btnAddNonZipxFile.Size = new System.Drawing.Size(377, 79);
			this.btnAddNonZipxFile.TabIndex = 1;
			this.btnAddNonZipxFile.Click += new System.EventHandler(this.btnAddNonZipxFile_Click);
			this.btnAddZIpxFile.BackColor = System.Drawing.Color.Transparent;
			this.btnAddZIpxFile.ButtonImageSize = System.Windows.Forms.GalleryItemButton.GalleryItemButtonSize.Large;
			this.btnAddZIpxFile.DescriptionText = "Dodaj dokument utworzony w Legislatorze  (np.: projekt uchwały podlegającej opini" +
				"owaniu RIO)";
			this.btnAddZIpxFile.HeaderText = "Dodaj plik ZIPX";
			this.btnAddZIpxFile.Image = Solmeren.OfficeMailbox.Forms.Properties.Resources.ZipxIcon;
			this.btnAddZIpxFile.Location = new System.Drawing.Point(12, 12);
			this.btnAddZIpxFile.Name = "btnAddZIpxFile";
			this.btnAddZIpxFile.ShowSimpleText = false;
			this.btnAddZIpxFile.Size = new System.Drawing.Size(377, 79);
			this.btnAddZIpxFile.TabIndex = 0;
			this.btnAddZIpxFile.Click += new System.EventHandler(this.btnAddZIpxFile_Click);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(426, 194);
			base.Controls.Add(this.btnAddNonZipxFile);
			base.Controls.Add(this.btnAddZIpxFile);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(428, 233);
			base.Name = "LegalSupervisionLegalActDialogForm";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Dodaj dokument do wniosku";
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			base.ResumeLayout(false);
		}
	}
}
