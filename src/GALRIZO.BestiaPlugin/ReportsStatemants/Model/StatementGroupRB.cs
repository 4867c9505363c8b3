/*
 * Holds one parsed statement group: its element name, optional Id, header (null when the XML has
 * no Naglowek) and the list of positions that the group parser appends to.
 */
using System.Collections.Generic;
using GALRIZO.BestiaPlugin.Enums;
using GALRIZO.BestiaPlugin.Utils;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Model
{
    public class StatementGroupRB
    {
        public const string GroupRB_Nds = "Rb-NDS";
        public const string GroupRB_27s = "Rb-27s";
        public const string GroupRB_28s = "Rb-28s";
        public const string GroupRB_50W = "Rb-50W";
        public const string GroupRB_50D = "Rb-50D";
        public string Name { get; set; }
        public string Id { get; set; }
        public StatementHeader Header { get; set; }
        private List<StatementPosition> positions;
        public List<StatementPosition> Positions
        {
            get { return positions; }
            set { positions = value; }
        }

        /// <summary>
        /// Starts with an empty list so the parser can Add to it without a null check.
        /// </summary>
        public StatementGroupRB()
        {
            positions = new List<StatementPosition>();
        }
    }
}
