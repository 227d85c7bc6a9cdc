namespace BraraNia.ObjectMapper.Tools
{
    using System.Collections;
    using BraraNia.NPersist.Framework.Mapping;

    /// <summary>
    /// Builds the class maps of a domain from the table maps of its source map.
    /// </summary>
    public interface ITablesToClasses
    {
        bool PreventIntelliNaming
        {
            get;
            set;
        }

        void GenerateClassesForSources(IDomainMap sourceDomainMap, IDomainMap targetDomainMap, bool generateInverses, IList alreadyMappedManyManyTables);

        void MakeSureNamesAreLegal(IDomainMap domainMap);
    }
}
