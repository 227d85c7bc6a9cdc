/*
 * Contract for the from part: GetMainClassMap supplies the class the select builds on, and ToSql
 * renders the extra tables gathered by the other clauses.
 */
using System.Collections;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public interface INPathFromClause
    {
        ArrayList Tokens
        {
            get;
            set;
        }
        void Parse(ArrayList tokens);
        string ToSql(IDomainMap domainMap, IClassMap mainClassMap, ArrayList additionalTables);
        IClassMap GetMainClassMap(IDomainMap domainMap);
    }

}
