/*
 * Builds an NPersist domain map from an Eco XML file and reports which tables were mapped as
 * many-to-many links. The file is first read into an Eco class list. The domain map is named after
 * the file, and the class list is converted into it. Afterwards the alias tables of the classes
 * the converter put in a side list are appended to the caller's list. Any exception is swallowed,
 * so callers get null when reading or conversion fails.
 */
using System;
using System.Windows.Forms;
using System.Collections;

using BraraNia.ObjectMapper.Tools;
using BraraNia.ObjectMapper.Tools.Db2Eco;
using BraraNia.ObjectMapper.Tools.Eco;

using BraraNia.NPersist.Framework;
using BraraNia.NPersist.Framework.Mapping;

namespace BraraNia.ObjectMapper.EcoGui
{
	public class DomainImporter
	{
        public DomainImporter()
		{
		}

        /// <summary>
        /// Returns null if the XML yields no class list or anything before Generate throws. The
        /// caller's list is appended to, not cleared; if it is null, the Add throws, the exception
        /// is swallowed and the map is still returned.
        /// </summary>
        public static IDomainMap ImportFromEcoXml(string fileNameXml,IList alreadyMappedManyManyTables)
        {
            IDomainMap domainMap = null;
            EcoClassList ecoClassList = null;
            string name = "";
            XmlToEco xmlToEco = new XmlToEco();
            EcoToNPersist etNPersist = new EcoToNPersist();
            IList manyManyClasses = new ArrayList();
            try
            {
                ecoClassList = xmlToEco.XmlDocToEco(fileNameXml);
                if (ecoClassList != null)
                {
                    // Let's get a name for the domain map that is not the entire path (i.e. fileNameXML after stripping off directory info and the file extension)
                    string[] fileNameParts = fileNameXml.Split("\\".ToCharArray());
                    // Only backslashes split the path: models\Shop.XML gives Shop.XML, which the
                    // case-insensitive check below trims to Shop, while a bare .xml of length 4 is
                    // kept as is.
                    name = fileNameParts[fileNameParts.GetUpperBound(0)];
                    if (name.Length > 4)
                        if (name.ToLower().Substring(name.Length - 4) == ".xml")
                            name = name.Substring(0, name.Length - 4);
                    // manyManyClasses is only read after this call, so Generate is what fills it.
                    domainMap = etNPersist.Generate(null,"", ecoClassList, name,manyManyClasses);
                    foreach (EcoClass ecoClass in manyManyClasses)
                    {
                        foreach (EcoAlias ecoAlias in ecoClass.EcoAliases)
                        {
                            alreadyMappedManyManyTables.Add(ecoAlias.Table);
                        }
                    }
                }
            }
            catch (Exception)
            {}
            return domainMap;
		}

    }
}
