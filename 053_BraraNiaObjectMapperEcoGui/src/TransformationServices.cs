/*
 * Generates classes for a domain map's tables and then makes the resulting names legal. Generation
 * reads from a deep clone while writing into the original map. Failures in either step are
 * swallowed unless WrapDbWizardForm.m_Debug is set, in which case they are rethrown.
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
	public class TransformationServices
	{
        public TransformationServices()
		{
		}

    #region GenerateClassModel()
        public static void GenerateClassModel(IDomainMap domainMap,bool adaptNames,
            IList alreadyMappedManyManyTables)
        {
            ITablesToClasses tablesToClasses = new TablesToClasses();
            // With adaptNames false, automatic name adjustment is turned off.
            tablesToClasses.PreventIntelliNaming = !adaptNames;
            try
            {
                IDomainMap domainMap2 = (IDomainMap)domainMap.DeepClone();
                tablesToClasses.GenerateClassesForSources(domainMap2, domainMap, true,
                    alreadyMappedManyManyTables);
            }
            catch (Exception ex)
            {
                if (WrapDbWizardForm.m_Debug)
                {
                    throw ex;
                }
            }
            Exception ex2;
            try
            {
                // Runs even when generation failed, on whatever the original map holds at that
                // point.
                tablesToClasses.MakeSureNamesAreLegal(domainMap);
            }
            catch (Exception ex3)
            {
                ex2 = ex3;
                if (WrapDbWizardForm.m_Debug)
                {
                    throw ex2;
                }
            }
        }
    #endregion

    }
}
