/*
 * Contract for the where part; ToSql gets additionalConditions by value, and NPathWhereClause adds
 * its entries to the rendered condition.
 */
using System.Collections;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public interface INPathWhereClause
    {
        ArrayList Tokens
        {
            get;
            set;
        }
        void Parse(ArrayList tokens);
        string ToSql(IDomainMap domainMap, IClassMap mainClassMap, ref ArrayList additionalTables, ArrayList additionalConditions);
    }

}
