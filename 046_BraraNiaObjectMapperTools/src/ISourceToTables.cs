namespace BraraNia.ObjectMapper.Tools
{
    using System.Collections;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Reads the tables and columns of a database into the table and column maps of a source map.
    /// </summary>
    public interface ISourceToTables
    {
        void SourceToTables(ISourceMap sourceMap, IDomainMap domainMap, ref Hashtable tablesForColumnIDs);
    }
}
