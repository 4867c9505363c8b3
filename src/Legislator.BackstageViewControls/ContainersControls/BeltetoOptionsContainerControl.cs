/*
 * Provides an options page that shows the editor settings from the shared configuration file as
 * check boxes, a spin editor, a combo, a key box and a radio group, and writes each edit straight
 * back to those settings. The private constructor builds the controls and fills the combo with
 * enum descriptions, and the public constructor then stores the configuration controller. When the
 * page is shown at runtime, LoadData copies the current settings into the controls. After that,
 * each change handler runs only once IsShown holds, and it assigns its control's value to the
 * matching EditorSettings property. The key button opens a login dialog, and the resulting key
 * reaches the configuration through the key box's own change handler.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Legislator.Configuration.Models;
using Legislator.Configuration.Controllers;
using Legislator.BackstageViewControls.Forms;
using Legislator.BackstageViewControls.Models;
using Legislator.BackstageViewControls.ContainersControls;
using CommonShared.Extensions;

namespace Legislator.BackstageViewControls.ContainersControls
{
	/// <summary>
	/// Keeps no copy of the settings. Every handler assigns directly to
	/// ConfigFileController.ConfigFile.EditorSettings, so this class has no separate apply or
	/// cancel step.
	/// </summary>
	public class BeltetoOptionsContainerControl : ContainersControlsBase, IBeltetoOptionsContainerControl
	{
		#region Spis treści

		#region Konstruktorzy

		/// <summary>
		/// Private so the page is always created with a configuration controller; the public
		/// constructor chains here first to build the editors and fill the combo.
		/// </summary>
		private BeltetoOptionsContainerControl() : base()
		{
			// Must run before the combo is filled, because it creates
			// AppendLegalBasisChangesInfoText.
			InitializeComponent();

			this.Dock = DockStyle.Fill;
			this.BackColor = System.Drawing.Color.Transparent;

			//Dodanie logik do dodawania listy zmian
			System.EnumExtensions.GetEnumDescriptions<LegalBasisChangesInfoText>().ToList().ForEach(x =>
			{
				// Items are plain description strings in the order GetEnumDescriptions returns
				// them. LoadData and the combo handler both rely on these exact strings.
				AppendLegalBasisChangesInfoText.Properties.Items.Add(x);
			});
		}

		/// <summary>
		/// LoadData and every handler read through ConfigFileController, so this is the constructor
		/// the page needs before it is shown.
		/// </summary>
		public BeltetoOptionsContainerControl(IConfigFileControllerSingleton configFileController) : this()
		{
			ConfigFileController = configFileController;
		}

		#endregion

		#region Metody

		/// <summary>
		/// Przesłonięcie metody wywołanej na zdarzenia Shown formy współrzędnej.
		/// </summary>
		/// <param name="sender">Obiekt wywołujący zdarzenie.</param>
		/// <param name="e">Argumenty dodatkowe zdarzenia.</param>
		protected override void OnShown( object sender, EventArgs e )
		{
			base.OnShown( sender, e );
			// Wczytanie ustawień na podstawie konfiguracji użytkownika.
			if ( LicenseManager.UsageMode == LicenseUsageMode.Runtime )
				LoadData();
		}

		/// <summary>
		/// Copies the current editor settings into the controls without writing them back.
		/// </summary>
		public override void LoadData()
		{
			// In the designer the usage mode is DesignTime, so no configuration is touched while
			// the page is being designed.
			if ( LicenseManager.UsageMode == LicenseUsageMode.Runtime )
			{
				// Jeśli już wczytujemy dane, to nie rób tego ponownie.
				if( DataLoading )
					return;

				try
				{
					// Paired with ResumeLayout in the finally block, so layout resumes even if
					// reading a setting throws.
					SuspendLayout();
					// Set before filling the editors so a re-entrant LoadData returns early; the
					// finally block clears it even when reading the configuration throws.
					DataLoading = true;

					// Every value below is read from this one EditorSettings instance.
					var editorSettings = ConfigFileController.ConfigFile.EditorSettings;

					ShowMeltaza.Checked = editorSettings.ShowMeltaza;
					IpMeltazaAccess.Checked = editorSettings.IpMeltazaAccess;
					OpenMeltazaInDefaultBrowser.Checked = editorSettings.OpenMeltazaInDefaultBrowser;

					RebuildLegalBasisWithoutFootnotes.Checked = editorSettings.RebuildLegalBasisWithoutFootnotes;
					// The spin editor holds a decimal limited to 0–100 whole numbers by its mask
					// and MaxValue; the handler converts it back with ToInt, so the setting
					// round-trips as an int.
					RebuildLegalBasisWithoutFootnotesCount.EditValue = editorSettings.RebuildLegalBasisWithoutFootnotesCount;
					AppendConsolidationInfoWhenRebuildLegalBasis.Checked = editorSettings.AppendConsolidationInfoWhenRebuildLegalBasis;
					// The combo holds description strings, not enum values, so the saved value is
					// shown through its description.
					AppendLegalBasisChangesInfoText.EditValue = editorSettings.AppendLegalBasisChangesInfoText.GetDescription();

					MeltazaKey.EditValue = editorSettings.MeltazaKey;
					UseLegalBasisFinder.EditValue = editorSettings.UseLegalBasisFinder;

					// The radio items carry values 0 and 1 in the same order as the enum, so the
					// index doubles as the enum value; reordering either side silently swaps the
					// stored ending.
					DefaultLegalBasisFinishText.SelectedIndex = ( int ) editorSettings.DefaultLegalBasisFinishText;

					OpenObservatoryInPopup.Checked = editorSettings.OpenObservatoryInPopup;

					// Runs last, while DataLoading is still true, after this page's controls are
					// filled.
					base.LoadData();
				}
				finally
				{
					// Cleared in finally, so a failed load does not block every later LoadData
					// call.
					DataLoading = false;
					ResumeLayout();
				}
			}
		}

		#endregion

		#region Zdarzenia

		/// <summary>
		/// Besides storing the flag, this enables the default-browser option only while IP access
		/// is checked.
		/// </summary>
		private void IpMeltazaAccess_CheckedChanged( object sender, EventArgs e )
		{
			// Change handlers write straight to the configuration only once the page is shown, so
			// values pushed in by LoadData before that are not echoed back.
			if ( IsShown )
			{
				//Zmiana uprawnienia do IP
				OpenMeltazaInDefaultBrowser.Enabled = IpMeltazaAccess.Checked;

				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.IpMeltazaAccess = IpMeltazaAccess.Checked;
			}
		}

		private void RebuildLegalBasisWithoutFootnotes_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				// Listing changes after the publication number replaces the footnote, so the
				// footnote threshold and the text added before the footnote no longer apply and
				// are disabled.
				AppendLegalBasisChangesInfoText.Enabled = !RebuildLegalBasisWithoutFootnotes.Checked;
				RebuildLegalBasisWithoutFootnotesCount.Enabled = !RebuildLegalBasisWithoutFootnotes.Checked;
				lblRebuildLegalBasisWithoutFootnotesCount.Enabled = !RebuildLegalBasisWithoutFootnotes.Checked;
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.RebuildLegalBasisWithoutFootnotes = RebuildLegalBasisWithoutFootnotes.Checked;
			}
		}

		/// <summary>
		/// Stores the switch first, then shows or hides the rest of the page to match it.
		/// </summary>
		private void ShowMeltaza_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				try
				{
					//CONFIGURATION
					ConfigFileController.ConfigFile.EditorSettings.ShowMeltaza = ShowMeltaza.Checked;
					// Layout is suspended while many children change visibility. The finally block
					// resumes it and repaints once.
					SuspendLayout();
					// Every child except the switch itself and the header follows the switch, so
					// turning the service off leaves only those two visible; a newly added control
					// is hidden with the rest unless it is excluded here.
					this.GetControls().Each(x =>
					{
						// Controls are matched by Name. A child with the same name as the switch
						// or the header would also stay visible.
						if (x.Name != ShowMeltaza.Name && x.Name != lblHeader.Name)
						{
							x.Visible = ShowMeltaza.Checked;
							x.Refresh();
						}
					});
				}
				finally
				{
					ResumeLayout();
					// Repaints the whole page after layout resumes, on top of the per-child
					// refreshes.
					Refresh();
				}
			}
		}

		private void AppendConsolidationInfoWhenRebuildLegalBasis_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.AppendConsolidationInfoWhenRebuildLegalBasis = AppendConsolidationInfoWhenRebuildLegalBasis.Checked;
			}
		}

		private void UseLegalBasisFinder_CheckedChanged( object sender, System.EventArgs e )
		{
			if ( IsShown )
			{
				ConfigFileController.ConfigFile.EditorSettings.UseLegalBasisFinder = UseLegalBasisFinder.Checked;
			}
		}

		private void RebuildLegalBasisWithoutFootnotesCount_EditValueChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				// Value is a decimal that the mask limits to whole numbers from 0 to 100. For
				// example, 12 in the editor is stored as 12.
				ConfigFileController.ConfigFile.EditorSettings.RebuildLegalBasisWithoutFootnotesCount = RebuildLegalBasisWithoutFootnotesCount.Value.ToInt();
			}
		}

		private void AppendLegalBasisChangesInfoText_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				// The combo items are the enum descriptions added in the constructor, so the
				// selected text maps back by description; renaming a description changes which
				// value is stored.
				ConfigFileController.ConfigFile.EditorSettings.AppendLegalBasisChangesInfoText = AppendLegalBasisChangesInfoText.Text.GetEnumByDescription<LegalBasisChangesInfoText>();
			}
		}

		/// <summary>
		/// Fires on every edit of the key box, including when btnGenerateKey sets Text. That is how
		/// a generated key is stored.
		/// </summary>
		private void MeltazaKey_EditValueChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.MeltazaKey = MeltazaKey.Text;
			}
		}

		private void OpenMeltazaInDefaultBrowser_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.OpenMeltazaInDefaultBrowser = OpenMeltazaInDefaultBrowser.Checked;
			}
		}

		private void btnGenerateKey_Click( object sender, EventArgs e )
		{
			// A cancelled login or an empty user name or password yields null, which leaves the
			// key box and the stored key as they were.
			MeltazaKeyInfo keyInfo = GenerateKey();

			if ( keyInfo.IsNotNull() )
				MeltazaKey.Text = keyInfo.Key;
		}

		/// <summary>
		/// Shows the login dialog and returns a new key, or null when the dialog is not confirmed
		/// or either field is empty.
		/// </summary>
		private MeltazaKeyInfo GenerateKey()
		{
			// The dialog's fields are read inside the using block, before the dialog is disposed.
			using ( MeltazaLoginFormDialog popupForm = new MeltazaLoginFormDialog() )
			{
				if ( popupForm.ShowDialog() == DialogResult.OK )
				{
					string userName = popupForm.UserName;
					string password = popupForm.Password;

					// Both the user name and the password must be non-empty; otherwise the method
					// falls through and returns null.
					if ( userName.IsNotNullOrEmpty() && password.IsNotNullOrEmpty() )
					{
						MeltazaKeyInfo keyInfo = new MeltazaKeyInfo();

						// The key is built from the login, the default institution's tax id and
						// today's date as a short date string, so the result depends on the
						// current culture's date format.
						keyInfo.GetKey(
						userName,
						password,
						ConfigFileController.ConfigFile.Institutions.GetDefault().TaxId,
						DateTime.Now.ToShortDateString() );

						// Only a key built from a confirmed dialog with both fields filled is
						// returned.
						return keyInfo;
					}
				}
			}
			// Reached when the dialog is cancelled or closed without OK, or when either field is
			// empty.
			return null;
		}

		private void DefaultLegalBasisFinishText_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.DefaultLegalBasisFinishText = ( Legislator.Configuration.Models.DefaultLegalBasisFinishText ) DefaultLegalBasisFinishText.SelectedIndex;
			}
		}

		private void OpenObservatoryInPopup_CheckedChanged( object sender, EventArgs e )
		{
			if ( IsShown )
			{
				//CONFIGURATION
				ConfigFileController.ConfigFile.EditorSettings.OpenObservatoryInPopup = OpenObservatoryInPopup.Checked;
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Dispose form.
		/// </summary>
		/// <param name="disposing">Dispose parameter.</param>
		protected override void Dispose( bool disposing )
		{
			// Releases designer components before the base control disposes the child editors.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Kod projektanta

		/// <summary>
		/// Dispose releases this container only when it is non-null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The header is one of the two children that stay visible when the service switch is off.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl lblHeader;
		private DevExpress.XtraEditors.CheckEdit OpenMeltazaInDefaultBrowser;
		private DevExpress.XtraEditors.CheckEdit IpMeltazaAccess;
		/// <summary>
		/// Drives the visibility of every other child through ShowMeltaza_CheckedChanged.
		/// </summary>
		private DevExpress.XtraEditors.CheckEdit ShowMeltaza;
		private DevExpress.XtraEditors.LabelControl labelControl12;
		private DevExpress.XtraEditors.CheckEdit AppendConsolidationInfoWhenRebuildLegalBasis;
		/// <summary>
		/// Disabled together with its label while RebuildLegalBasisWithoutFootnotes is checked.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit RebuildLegalBasisWithoutFootnotesCount;
		private DevExpress.XtraEditors.LabelControl lblRebuildLegalBasisWithoutFootnotesCount;
		private DevExpress.XtraEditors.CheckEdit RebuildLegalBasisWithoutFootnotes;
		private DevExpress.XtraEditors.SimpleButton btnGenerateKey;
		private DevExpress.XtraEditors.MemoEdit MeltazaKey;
		private DevExpress.XtraEditors.LabelControl labelControl1;
		private DevExpress.XtraEditors.CheckEdit UseLegalBasisFinder;
		/// <summary>
		/// TextEditStyle is DisableTextEditor, so its text can only be one of the description
		/// items, which keeps GetEnumByDescription mapping to a listed value.
		/// </summary>
		private DevExpress.XtraEditors.ComboBoxEdit AppendLegalBasisChangesInfoText;
		private DevExpress.XtraEditors.LabelControl labelControl5;
		/// <summary>
		/// Item values 0 and 1 must stay in enum order, because both LoadData and the handler use
		/// the index as the enum value.
		/// </summary>
		private DevExpress.XtraEditors.RadioGroup DefaultLegalBasisFinishText;
		private DevExpress.XtraEditors.LabelControl labelControl2;
		private DevExpress.XtraEditors.LabelControl labelControl3;
		private DevExpress.XtraEditors.LabelControl labelControl4;
		private DevExpress.XtraEditors.CheckEdit OpenObservatoryInPopup;

		/// <summary>
		/// Wires every change handler here, so handlers also fire when LoadData sets values; the
		/// IsShown check is what decides whether they write back. BeginInit and EndInit bracket the
		/// editor property setup.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblHeader = new DevExpress.XtraEditors.LabelControl();
			this.OpenMeltazaInDefaultBrowser = new DevExpress.XtraEditors.CheckEdit();
			this.IpMeltazaAccess = new DevExpress.XtraEditors.CheckEdit();
			this.ShowMeltaza = new DevExpress.XtraEditors.CheckEdit();
			this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
			this.AppendConsolidationInfoWhenRebuildLegalBasis = new DevExpress.XtraEditors.CheckEdit();
			this.RebuildLegalBasisWithoutFootnotesCount = new DevExpress.XtraEditors.SpinEdit();
			this.lblRebuildLegalBasisWithoutFootnotesCount = new DevExpress.XtraEditors.LabelControl();
			this.RebuildLegalBasisWithoutFootnotes = new DevExpress.XtraEditors.CheckEdit();
			this.btnGenerateKey = new DevExpress.XtraEditors.SimpleButton();
			this.MeltazaKey = new DevExpress.XtraEditors.MemoEdit();
			this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
			this.UseLegalBasisFinder = new DevExpress.XtraEditors.CheckEdit();
			this.AppendLegalBasisChangesInfoText = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
			this.DefaultLegalBasisFinishText = new DevExpress.XtraEditors.RadioGroup();
			this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
			this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
			this.OpenObservatoryInPopup = new DevExpress.XtraEditors.CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.OpenMeltazaInDefaultBrowser.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.IpMeltazaAccess.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowMeltaza.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RebuildLegalBasisWithoutFootnotesCount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.RebuildLegalBasisWithoutFootnotes.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MeltazaKey.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.UseLegalBasisFinder.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AppendLegalBasisChangesInfoText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultLegalBasisFinishText.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.OpenObservatoryInPopup.Properties)).BeginInit();
			this.SuspendLayout();

			this.lblHeader.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
			this.lblHeader.Appearance.Options.UseFont = true;
			this.lblHeader.Location = new System.Drawing.Point(23, 17);
			this.lblHeader.Name = "lblHeader";
			this.lblHeader.Size = new System.Drawing.Size(158, 19);
			this.lblHeader.TabIndex = 12;
			this.lblHeader.Text = "Ustawienia BELTETO Meltaza";

			this.OpenMeltazaInDefaultBrowser.Location = new System.Drawing.Point(23, 423);
			this.OpenMeltazaInDefaultBrowser.Name = "OpenMeltazaInDefaultBrowser";
			this.OpenMeltazaInDefaultBrowser.Properties.Caption = "Otwieraj BELTETO Meltaza w domyślnej przeglądarce internetowej";
			this.OpenMeltazaInDefaultBrowser.Size = new System.Drawing.Size(313, 19);
			this.OpenMeltazaInDefaultBrowser.TabIndex = 70;
			this.OpenMeltazaInDefaultBrowser.CheckedChanged += new System.EventHandler(this.OpenMeltazaInDefaultBrowser_CheckedChanged);

			this.IpMeltazaAccess.Location = new System.Drawing.Point(23, 398);
			this.IpMeltazaAccess.Name = "IpMeltazaAccess";
			this.IpMeltazaAccess.Properties.Caption = "Urząd posiada licencję open/IP";
			this.IpMeltazaAccess.Size = new System.Drawing.Size(193, 19);
			this.IpMeltazaAccess.TabIndex = 69;
			this.IpMeltazaAccess.CheckedChanged += new System.EventHandler(this.IpMeltazaAccess_CheckedChanged);

			this.ShowMeltaza.Location = new System.Drawing.Point(23, 58);
			this.ShowMeltaza.Name = "ShowMeltaza";
			this.ShowMeltaza.Properties.Caption = "Włącz funkcje BELTETO Meltaza JST";
			this.ShowMeltaza.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.ShowMeltaza.Size = new System.Drawing.Size(434, 19);
			this.ShowMeltaza.TabIndex = 68;
			this.ShowMeltaza.CheckedChanged += new System.EventHandler(this.ShowMeltaza_CheckedChanged);

			this.labelControl12.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl12.Location = new System.Drawing.Point(25, 216);
			this.labelControl12.Name = "labelControl12";
			this.labelControl12.Size = new System.Drawing.Size(357, 13);
			this.labelControl12.TabIndex = 66;
			this.labelControl12.Text = "Poprawiając podstawę prawną, dodaj tekst występujący przed przypisem:";

			this.AppendConsolidationInfoWhenRebuildLegalBasis.Location = new System.Drawing.Point(23, 176);
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Name = "AppendConsolidationInfoWhenRebuildLegalBasis";
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties.Appearance.Options.UseTextOptions = true;
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties.Caption = "Poprawiając podstawę prawną, dodaj \"t.j.\" w przywołaniu publikatora dla aktów posiadających tekst jednolity:";
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.AppendConsolidationInfoWhenRebuildLegalBasis.Size = new System.Drawing.Size(436, 30);
			this.AppendConsolidationInfoWhenRebuildLegalBasis.TabIndex = 65;
			this.AppendConsolidationInfoWhenRebuildLegalBasis.CheckedChanged += new System.EventHandler(this.AppendConsolidationInfoWhenRebuildLegalBasis_CheckedChanged);

			this.RebuildLegalBasisWithoutFootnotesCount.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
			this.RebuildLegalBasisWithoutFootnotesCount.Location = new System.Drawing.Point(440, 145);
			this.RebuildLegalBasisWithoutFootnotesCount.Name = "RebuildLegalBasisWithoutFootnotesCount";
			this.RebuildLegalBasisWithoutFootnotesCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()});
			this.RebuildLegalBasisWithoutFootnotesCount.Properties.IsFloatValue = false;
			this.RebuildLegalBasisWithoutFootnotesCount.Properties.Mask.EditMask = "N00";
			this.RebuildLegalBasisWithoutFootnotesCount.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
			this.RebuildLegalBasisWithoutFootnotesCount.Size = new System.Drawing.Size(46, 20);
			this.RebuildLegalBasisWithoutFootnotesCount.TabIndex = 60;
			this.RebuildLegalBasisWithoutFootnotesCount.EditValueChanged += new System.EventHandler(this.RebuildLegalBasisWithoutFootnotesCount_EditValueChanged);

			this.lblRebuildLegalBasisWithoutFootnotesCount.Appearance.Options.UseTextOptions = true;
			this.lblRebuildLegalBasisWithoutFootnotesCount.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.lblRebuildLegalBasisWithoutFootnotesCount.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lblRebuildLegalBasisWithoutFootnotesCount.Location = new System.Drawing.Point(25, 144);
			this.lblRebuildLegalBasisWithoutFootnotesCount.Name = "lblRebuildLegalBasisWithoutFootnotesCount";
			this.lblRebuildLegalBasisWithoutFootnotesCount.Size = new System.Drawing.Size(380, 26);
			this.lblRebuildLegalBasisWithoutFootnotesCount.TabIndex = 64;
			this.lblRebuildLegalBasisWithoutFootnotesCount.Text = "Poprawiając podstawę prawną, umieść listę wszystkich zmian w przypisie, jeżeli liczba zmian przekracza:";

			this.RebuildLegalBasisWithoutFootnotes.Location = new System.Drawing.Point(23, 108);
			this.RebuildLegalBasisWithoutFootnotes.Name = "RebuildLegalBasisWithoutFootnotes";
			this.RebuildLegalBasisWithoutFootnotes.Properties.Appearance.Options.UseTextOptions = true;
			this.RebuildLegalBasisWithoutFootnotes.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.RebuildLegalBasisWithoutFootnotes.Properties.Caption = "Poprawiając podstawę prawną, umieść listę wszystkich zmian za przywołaniem numeru publikacyjnego, zamiast w przypisie:";
			this.RebuildLegalBasisWithoutFootnotes.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.RebuildLegalBasisWithoutFootnotes.Size = new System.Drawing.Size(434, 30);
			this.RebuildLegalBasisWithoutFootnotes.TabIndex = 59;
			this.RebuildLegalBasisWithoutFootnotes.CheckedChanged += new System.EventHandler(this.RebuildLegalBasisWithoutFootnotes_CheckedChanged);

			this.btnGenerateKey.Location = new System.Drawing.Point(246, 349);
			this.btnGenerateKey.Name = "btnGenerateKey";
			this.btnGenerateKey.Size = new System.Drawing.Size(307, 23);
			this.btnGenerateKey.TabIndex = 62;
			this.btnGenerateKey.Text = "Wstaw klucz BELTETO Meltaza JST podając login i hasło do usługi";
			this.btnGenerateKey.Click += new System.EventHandler(this.btnGenerateKey_Click);

			this.MeltazaKey.Location = new System.Drawing.Point(23, 274);
			this.MeltazaKey.Name = "MeltazaKey";
			this.MeltazaKey.Size = new System.Drawing.Size(530, 69);
			this.MeltazaKey.TabIndex = 61;
			this.MeltazaKey.EditValueChanged += new System.EventHandler(this.MeltazaKey_EditValueChanged);

			this.labelControl1.Location = new System.Drawing.Point(25, 255);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(102, 13);
			this.labelControl1.TabIndex = 63;
			this.labelControl1.Text = "Klucz BELTETO Meltaza JST:";

			this.UseLegalBasisFinder.Location = new System.Drawing.Point(23, 83);
			this.UseLegalBasisFinder.Name = "UseLegalBasisFinder";
			this.UseLegalBasisFinder.Properties.Caption = "Używaj rozpoznawania podstawy prawnej:";
			this.UseLegalBasisFinder.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.UseLegalBasisFinder.Size = new System.Drawing.Size(434, 19);
			this.UseLegalBasisFinder.TabIndex = 57;
			this.UseLegalBasisFinder.CheckedChanged += new System.EventHandler(this.UseLegalBasisFinder_CheckedChanged);

			this.AppendLegalBasisChangesInfoText.Location = new System.Drawing.Point(440, 213);
			this.AppendLegalBasisChangesInfoText.Name = "AppendLegalBasisChangesInfoText";
			this.AppendLegalBasisChangesInfoText.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.AppendLegalBasisChangesInfoText.Properties.NullValuePrompt = "Wybierz logikę";
			this.AppendLegalBasisChangesInfoText.Properties.NullValuePromptShowForEmptyValue = true;
			this.AppendLegalBasisChangesInfoText.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.AppendLegalBasisChangesInfoText.Size = new System.Drawing.Size(113, 20);
			this.AppendLegalBasisChangesInfoText.TabIndex = 67;
			this.AppendLegalBasisChangesInfoText.SelectedIndexChanged += new System.EventHandler(this.AppendLegalBasisChangesInfoText_SelectedIndexChanged);

			this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelControl5.Appearance.Options.UseFont = true;
			this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.labelControl5.Location = new System.Drawing.Point(25, 475);
			this.labelControl5.Name = "labelControl5";
			this.labelControl5.Size = new System.Drawing.Size(326, 13);
			this.labelControl5.TabIndex = 75;
			this.labelControl5.Text = "Domyślny tekst podstawy prawnej kończy się zwrotem:";

			this.DefaultLegalBasisFinishText.Location = new System.Drawing.Point(23, 494);
			this.DefaultLegalBasisFinishText.Name = "DefaultLegalBasisFinishText";
			this.DefaultLegalBasisFinishText.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.DefaultLegalBasisFinishText.Properties.Appearance.Options.UseBackColor = true;
			this.DefaultLegalBasisFinishText.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.DefaultLegalBasisFinishText.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
			new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "{Organ wydający}, {uchwala / zarządza}, co następuje:"),
			new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "{uchwala / zarządza} się, co następuje:")});
			this.DefaultLegalBasisFinishText.Size = new System.Drawing.Size(328, 53);
			this.DefaultLegalBasisFinishText.TabIndex = 76;
			this.DefaultLegalBasisFinishText.SelectedIndexChanged += new System.EventHandler(this.DefaultLegalBasisFinishText_SelectedIndexChanged);

			this.labelControl2.Enabled = false;
			this.labelControl2.Location = new System.Drawing.Point(559, 216);
			this.labelControl2.Name = "labelControl2";
			this.labelControl2.Size = new System.Drawing.Size(135, 13);
			this.labelControl2.TabIndex = 77;
			this.labelControl2.Text = "Nie dotyczy Legislator Magic";

			this.labelControl3.Enabled = false;
			this.labelControl3.Location = new System.Drawing.Point(559, 184);
			this.labelControl3.Name = "labelControl3";
			this.labelControl3.Size = new System.Drawing.Size(135, 13);
			this.labelControl3.TabIndex = 78;
			this.labelControl3.Text = "Nie dotyczy Legislator Magic";

			this.labelControl4.Enabled = false;
			this.labelControl4.Location = new System.Drawing.Point(559, 149);
			this.labelControl4.Name = "labelControl4";
			this.labelControl4.Size = new System.Drawing.Size(135, 13);
			this.labelControl4.TabIndex = 79;
			this.labelControl4.Text = "Nie dotyczy Legislator Magic";

			this.OpenObservatoryInPopup.Location = new System.Drawing.Point(23, 448);
			this.OpenObservatoryInPopup.Name = "OpenObservatoryInPopup";
			this.OpenObservatoryInPopup.Properties.Caption = "Otwieraj treści z Obserwatorium Zmian Prawa w wyskakującym oknie (domyślnie w zakładce)";
			this.OpenObservatoryInPopup.Size = new System.Drawing.Size(530, 19);
			this.OpenObservatoryInPopup.TabIndex = 80;
			this.OpenObservatoryInPopup.CheckedChanged += new System.EventHandler(this.OpenObservatoryInPopup_CheckedChanged);

			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.OpenObservatoryInPopup);
			this.Controls.Add(this.labelControl4);
			this.Controls.Add(this.labelControl3);
			this.Controls.Add(this.labelControl2);
			this.Controls.Add(this.DefaultLegalBasisFinishText);
			this.Controls.Add(this.labelControl5);
			this.Controls.Add(this.AppendLegalBasisChangesInfoText);
			this.Controls.Add(this.OpenMeltazaInDefaultBrowser);
			this.Controls.Add(this.IpMeltazaAccess);
			this.Controls.Add(this.ShowMeltaza);
			this.Controls.Add(this.labelControl12);
			this.Controls.Add(this.AppendConsolidationInfoWhenRebuildLegalBasis);
			this.Controls.Add(this.RebuildLegalBasisWithoutFootnotesCount);
			this.Controls.Add(this.lblRebuildLegalBasisWithoutFootnotesCount);
			this.Controls.Add(this.RebuildLegalBasisWithoutFootnotes);
			this.Controls.Add(this.btnGenerateKey);
			this.Controls.Add(this.MeltazaKey);
			this.Controls.Add(this.labelControl1);
			this.Controls.Add(this.UseLegalBasisFinder);
			this.Controls.Add(this.lblHeader);
			this.Name = "BeltetoOptionsContainerControl";
			this.Size = new System.Drawing.Size(730, 586);
			((System.ComponentModel.ISupportInitialize)(this.OpenMeltazaInDefaultBrowser.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.IpMeltazaAccess.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ShowMeltaza.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AppendConsolidationInfoWhenRebuildLegalBasis.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RebuildLegalBasisWithoutFootnotesCount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.RebuildLegalBasisWithoutFootnotes.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MeltazaKey.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.UseLegalBasisFinder.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AppendLegalBasisChangesInfoText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.DefaultLegalBasisFinishText.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.OpenObservatoryInPopup.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		#region Właściwości

		/// <summary>
		/// Assigned only in the public constructor; the private setter keeps other code from
		/// replacing it.
		/// </summary>
		public IConfigFileControllerSingleton ConfigFileController { get; private set; }

		#endregion

		#endregion
	}
}
