/*
 * Contract for a parsed select statement: the flags hold the modifiers found in the select list,
 * the three sub-clauses hold the remaining sections, and ToSql renders the whole statement from a
 * domain map.
 */
using System.Collections;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public interface INPathSelectClause
    {
        bool Distinct
        {
            get;
            set;
        }
        bool HasTop
        {
            get;
            set;
        }
        long Top
        {
            get;
            set;
        }
        bool Percent
        {
            get;
            set;
        }
        bool WithTies
        {
            get;
            set;
        }
        INPathFromClause NPathFromClause
        {
            get;
            set;
        }
        INPathWhereClause NPathWhereClause
        {
            get;
            set;
        }
        INPathOrderByClause NPathOrderByClause
        {
            get;
            set;
        }
        ArrayList Tokens
        {
            get;
            set;
        }
        void Parse(ArrayList tokens);
        string ToSql(IDomainMap domainMap);
        /// <summary>
        /// The overload with propertyColumnMap also returns, keyed by property name, the column
        /// chosen for each selected property.
        /// </summary>
        string ToSql(IDomainMap domainMap, ref Hashtable propertyColumnMap);
    }

}
