/*
 * Bundles a period, an organisational unit and its statement groups. GetAllPositions flattens
 * every group's Positions into one new list, group by group in list order.
 */
using System.Collections.Generic;
using System.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class StatementPackage : IStatementPackageMetric
    {
        public Period Period { get; set; }

        public OrganizationUnit OrganizationUnit { get; set; }

        public List<StatementGroupRB> Statements { get; set; }

        public List<StatementPosition> GetAllPositions()
        {
            return this.Statements.SelectMany(pos => pos.Positions).ToList();
        }

        /// <summary>
        /// Starting with an empty list means GetAllPositions on a new package returns an empty list
        /// instead of failing.
        /// </summary>
        public StatementPackage()
        {
            this.Statements = new List<StatementGroupRB>();
        }
    }
}
