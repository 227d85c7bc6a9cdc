/*
 * Passes a domain map's source map, and the map itself, to the source-to-tables converter that
 * Db2EcoService picks for the source's type and provider. The domain map must already have a
 * source map. The column-id hashtable filled by reference stays local, so only changes made to the
 * maps remain.
 */
using System.Windows.Forms;
using System.Collections;

using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using BraraNia.ObjectMapper.Tools.Eco;

using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;


namespace BraraNia.ObjectMapper.EcoGui
{
	public class ExtractionServices
	{
        public ExtractionServices()
		{
		}

        public static void ExtractDatabaseSchema(IDomainMap domainMap)
        {
            Db2EcoService service = new Db2EcoService();
            Hashtable tablesForColumnIDs = new Hashtable();
            ISourceToTables sourceToTables = service.GetSourceToTables(domainMap.GetSourceMap().SourceType,
                domainMap.GetSourceMap().ProviderType);
            sourceToTables.SourceToTables(domainMap.GetSourceMap(), domainMap,
                ref tablesForColumnIDs);
        }

    }
}
