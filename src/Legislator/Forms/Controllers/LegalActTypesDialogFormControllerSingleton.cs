using System.Collections.Generic;
using System.Windows.Forms;
using CommonShared.Enumerations;
using Legislator.Configuration.Models;

namespace Legislator.Forms.Controllers
{
    /// <summary>
    /// <see cref="ILegalActTypesDialogFormControllerSingleton"/>: the act types of a legislative body, and those that
    /// need no number, chosen in a list.
    /// </summary>
    public class LegalActTypesDialogFormControllerSingleton : ILegalActTypesDialogFormControllerSingleton
    {
        /// <summary>
        /// The body's act types as chosen; on Cancel the body comes back as it was.
        /// </summary>
        public LegislativeBodyData Edit(LegislativeBodyData legislativeBodyData)
        {
            using (var form = new LegalActTypesDialogForm("Typy aktów: " + legislativeBodyData.NameNominative, legislativeBodyData.GetLegalActTypes()))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    legislativeBodyData.LegalActTypes.Clear();
                    form.Selected.ForEach(x => legislativeBodyData.LegalActTypes.Add(new ItemData { Value = x.ToString() }));
                }
            }
            return legislativeBodyData;
        }

        /// <summary>
        /// The new choice; on Cancel the types given.
        /// </summary>
        public List<LegalActType> ShowLegalActTypesThatNotRequiredNumber(List<LegalActType> selectedTypes)
        {
            using (var form = new LegalActTypesDialogForm("Typy aktów, które nie wymagają numeru", selectedTypes))
            {
                return form.ShowDialog() == DialogResult.OK ? form.Selected : selectedTypes;
            }
        }
    }
}
