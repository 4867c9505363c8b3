/*
 * Disposable lookup telling, from an institution tax id string, whether it is a government
 * department or central office.
 */
using Solmeren.Zipx;
using System;

namespace Solmeren.Zipx.Legislator.Magic.Government
{
    public interface IWhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice : IDisposable
    {
        bool GetWhetherCurrentInstitutionIsGovernmentDepartmentOrCentralOffice(string currentInstitutionTaxId);
    }
}
