/*
 * Provides legal acts that are entered by hand instead of picked from files. SelectLegalActs opens
 * LegalActInfoForm on a new NonLapxLegalActInfo and returns that object only when the user
 * confirms. The virtual Type is passed to the form, so derived providers can change it.
 */
using System;
using System.Collections.Generic;
using Solmeren.OfficeMailbox.Forms.LegalActsProviders.Extensions;
using Solmeren.OfficeMailbox.Providers.LegalActs.Serializers;
using Solmeren.OfficeMailbox.Providers.LegalActs;
using Solmeren.OfficeMailbox.Providers.LegalActs.Base;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using Solmeren.OfficeMailbox.Providers.LegalActs.Systems;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Solmeren.OfficeMailbox.Providers;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
	public class NonZipxLegalActsProvider : ILegalActsProvider
	{
		protected IOfficeMailboxController Controller { get; private set; }
		public virtual LegalActsProviderTypes Type => LegalActsProviderTypes.EdpGeneratorNonZipx;
		public NonZipxLegalActsProvider(IOfficeMailboxController controller)
		{
			Controller = controller;
		}

		public virtual IEnumerable<ILegalActInfo> SelectLegalActs()
		{
			var result = new List<ILegalActInfo>();
			// Every confirmed act gets this receiver symbol, with Text and Value both set to RDU.
			var legalActSymbol = new ReceiverSymbols()
			{
				Text = "RDU",
				Value = "RDU"
			};

			NonLapxLegalActInfo legalActInfo = new NonLapxLegalActInfo();
			XtraForm form = GetEditForm(legalActInfo);
			DialogResult dialogResult = form.ShowDialog();

			// Any result other than OK returns an empty list and discards what was entered.
			if(dialogResult == DialogResult.OK)
			{
				legalActInfo.ReceiverSymbol = legalActSymbol;
				result.Add(legalActInfo);
			}
			return result;
		}

		public void ShowLegalAct(ILegalActInfo legalAct)
		{
			XtraForm form = GetEditForm(legalAct);
			form.ShowDialog();
		}

		public void AddLegalActs(params string[] legalActFullPaths)
		{
			// File paths have no use here, so every call throws NotSupportedException.
			throw new NotSupportedException();
		}

		protected XtraForm GetEditForm(ILegalActInfo legalAct)
		{
			return new LegalActInfoForm(Controller, legalAct as NonLapxLegalActInfo, Type);
		}

	}
}
