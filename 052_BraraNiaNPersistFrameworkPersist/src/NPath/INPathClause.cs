/*
 * Declares the helpers the clause classes call: Tokenize produces the token list that Parse
 * consumes, and TraverseProperties takes a path token whose class map and column name callers read
 * back by ref.
 */
using System.Collections;
using Microsoft.VisualBasic;
using System.Xml.Serialization;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.NPersist.Framework.Persistence.NPath
{
    public interface INPathClause
    {
        ArrayList Tokenize(string str);
        IPropertyMap TraverseProperties(string token, IDomainMap domainMap, IClassMap mainClassMap, ref IClassMap classMap, ref string columnName, ref ArrayList additionalTables, ref ArrayList additionalConditions);
    }

}
