/*
 * Statement package metadata: period, organization unit, statement groups, and one flattened list
 * of all positions.
 */
using System.Collections.Generic;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public interface IStatementPackageMetric
    {
        Period Period { get; set; }

        OrganizationUnit OrganizationUnit { get; set; }

        List<StatementGroupRB> Statements { get; set; }

        List<StatementPosition> GetAllPositions();
    }
}
