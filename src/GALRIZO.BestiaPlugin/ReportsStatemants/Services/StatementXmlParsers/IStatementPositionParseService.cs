/*
 * Parses one StatementPosition from XML. The caller supplies the owning StatementGroupRB and a
 * parent type string, so a position is always loaded in the context of a group.
 */
using GALRIZO.BestiaPlugin.ReportsStatemants.Model;
using System.Xml.Linq;

namespace GALRIZO.BestiaPlugin.ReportsStatemants.Services.StatementXmlParsers
{
    public interface IStatementPositionParseService
    {
        StatementPosition Load(XElement xml, StatementGroupRB statementGroupRB, string positionParentType);
    }
}
