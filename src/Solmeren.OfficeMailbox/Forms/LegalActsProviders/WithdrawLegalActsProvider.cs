/*
 * Legal-acts provider of the WithdrawLegalActs kind, built on NonZipxLegalActsProvider with the
 * same controller. SelectLegalActs opens the inherited edit form modally for a new
 * NonLapxLegalActInfo. It returns a list holding that one object when the dialog ends with OK, and
 * an empty list otherwise, never null.
 */
using Solmeren.OfficeMailbox.Forms.Presentation.Views;
using Solmeren.OfficeMailbox.Providers;
using Solmeren.OfficeMailbox.Providers.LegalActs.Interfaces;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Solmeren.OfficeMailbox.Forms.LegalActsProviders
{
    public class WithdrawLegalActsProvider : NonZipxLegalActsProvider, ILegalActsProvider
    {
        public override LegalActsProviderTypes Type
        {
            get
            {
                return LegalActsProviderTypes.WithdrawLegalActs;
            }
        }

        public WithdrawLegalActsProvider(IOfficeMailboxController controller)
            : base(controller)
        {
        }

        public override IEnumerable<ILegalActInfo> SelectLegalActs()
        {
            List<ILegalActInfo> actInfos = new List<ILegalActInfo>();

            Providers.LegalActs.NonLapxLegalActInfo legalActInfo = new Providers.LegalActs.NonLapxLegalActInfo();
            XtraForm editForm = GetEditForm(legalActInfo);
            DialogResult result = editForm.ShowDialog();
            // Any result other than OK, Cancel included, leaves the list empty.
            if (result == DialogResult.OK)
                actInfos.Add(legalActInfo);

            return actInfos;
        }
    }
}
