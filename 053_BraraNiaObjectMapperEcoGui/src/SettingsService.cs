/*
 * Copies wizard settings into a domain map's source map, creating a source map if the domain has
 * none. The database and provider strings must match enum member names exactly, because Enum.Parse
 * throws otherwise. On an existing source map that throw leaves the name and connection string
 * already changed.
 */
using System;
using System.Windows.Forms;

using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using BraraNia.ObjectMapper.Tools.Eco;

using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;


namespace BraraNia.ObjectMapper.EcoGui
{
    public class SettingsService
    {
        public SettingsService()
        {}

        public static void ApplySettings(IDomainMap domainMap, WizardSettings wizardSettings)
        {
            ISourceMap sourceMap = null;
            if (domainMap.GetSourceMap() == null) sourceMap = new SourceMap();
            else sourceMap = domainMap.GetSourceMap();

            sourceMap.Name = domainMap.Name;
            sourceMap.ConnectionString = wizardSettings.ConnectionString;
            sourceMap.SourceType =
                (SourceTypeEnum)Enum.Parse(typeof(SourceTypeEnum), wizardSettings.Database);
            sourceMap.ProviderType =
                (ProviderTypeEnum)Enum.Parse(typeof(ProviderTypeEnum), wizardSettings.Provider);
            // Checked again so that only a newly created source map is attached; the domain then
            // refers to the source by its name.
            if (domainMap.GetSourceMap() == null) sourceMap.DomainMap = domainMap;
            domainMap.Source = sourceMap.Name;
        }
    }
}
